using UnityEngine;

public class EnemyAttack : MonoBehaviour
{
    float attackTimer;
    public bool isAttacking;
    EnergyBar energyBar;
    float attackInterval;
    

    void Start()
    {

        isAttacking=false;
        attackTimer=GetComponent<EnemyMovement>().enemyStats.attackSpeed;
        attackInterval=attackTimer;
        // Zeroed so the first hit lands immediately. The stat is kept in attackInterval as the
        // interval between hits.
        attackTimer=0;
        energyBar = GameObject.FindGameObjectWithTag("EnergyBar").GetComponent<EnergyBar>();

        
        
    }

    void Update()
    {
        if(isAttacking && attackTimer<=0f)
        {
            energyBar.LoseEnergy(10);
            attackTimer=attackInterval;
        }
        attackTimer-=Time.deltaTime;
    }



}
