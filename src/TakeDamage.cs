/*
 * Enemy health, taken from its stats. Hits subtract from it, and at zero or below a coroutine
 * swaps in the death sprite, awards score and 1 energy, then removes the enemy after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TakeDamage : MonoBehaviour
{
 
    float health;
    Sprite deathSprite;
    EnemyMovement enemyMovement;
    int scoreValue;
    ScoreManager scoreManager;

      void Start()
    {
        scoreManager=GameObject.FindGameObjectWithTag("scripts").GetComponent<ScoreManager>();
       health=GetComponent<EnemyMovement>().enemyStats.enemyMaxHealt;
       enemyMovement=GetComponent<EnemyMovement>();
       deathSprite=GetComponent<EnemyMovement>().enemyStats.deathSprite;
       scoreValue=GetComponent<EnemyMovement>().enemyStats.scoreValue;
    }

    
    public void _TakeDamage(int _damage)
    {
     health=health-_damage;       
     if(health<=0)
     {
        StartCoroutine("Destroy");
     }
    }

    IEnumerator Destroy()
          {

      GetComponent<Animator>().enabled=false;
        // Disabling the collider stops further trigger hits during the one-second delay.
        GetComponent<BoxCollider2D>().enabled=false;
       GetComponent<Image>().sprite=deathSprite;
       enemyMovement.enabled=false;
                scoreManager.AddScore(scoreValue);
      
           FindObjectOfType<EnergyBar>().GainEnergy(1f);
                yield return new WaitForSeconds(1f);
                // With one argument, this call resolves to Object.Destroy, not to the
                // parameterless coroutine of the same name.
                Destroy(gameObject);

                
           

    }
   
}
