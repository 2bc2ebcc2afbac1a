/*
 * Chases the object tagged Player at the speed from its stats. Within 1.2 units it stops, tells
 * EnemyAttack to attack and sets the Attack animation.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
   
    Transform playerTransform;
    float speed;


    EnemyAttack enemyAttack;

    Animator animator;

    public EnemyStats enemyStats;

    // Start is called before the first frame update
    void Start()
    {
        animator=GetComponent<Animator>();
        enemyAttack=GetComponent<EnemyAttack>();
        speed=enemyStats.enemySpeed;
        playerTransform=GameObject.FindGameObjectWithTag("Player").transform;
    }

    void FixedUpdate()
    {
        float playerDistance=Vector2.Distance(transform.position,playerTransform.position);
        if(playerDistance<=1.2f)
         {
            enemyAttack.isAttacking=true;
            animator.SetBool("Attack",true);
            // Returning here skips the flip and the move, so an attacking enemy holds its position
            // and facing.
            return;
     }
     float xDistance=transform.localPosition.x-playerTransform.localPosition.x;
     // Positive means the enemy is right of the player; otherwise x scale -1 mirrors it, so an
     // enemy at 3 with the player at 5 gets -2 and flips.
     if(xDistance>0)
     {
          transform.localScale=new Vector3(1,1,1);

     }
     else
     {
          transform.localScale=new Vector3(-1,1,1);
     }
     enemyAttack.isAttacking=false;
     transform.position=Vector2.MoveTowards(transform.position,playerTransform.position,speed*Time.deltaTime);
     animator.SetBool("Attack",false);
    }
}
