using UnityEngine;

public class EnemyAttack : MonoBehaviour
{
    float attackSpeed;
    public bool isAttacking;
    EnergyBar energyBar;
    float currentSpeed;
    

    void Start()
    {

        isAttacking=false;
        attackSpeed=GetComponent<EnemyMovement>().enemyStats.attackSpeed;
        currentSpeed=attackSpeed;
        // Zeroed so the first hit lands immediately. The stat is kept in currentSpeed as the
        // interval between hits.
        attackSpeed=0;
        energyBar = GameObject.FindGameObjectWithTag("EnergyBar").GetComponent<EnergyBar>();

        
        
    }

    void Update()
    {
        if(isAttacking && attackSpeed<=0f)
        {
            energyBar.LoseEnergy(10);
            attackSpeed=currentSpeed;
        }
        attackSpeed-=Time.deltaTime;
    }



}
