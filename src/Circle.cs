/*
 * On Space, turns the trigger collider on, plays the open animation and spends 70 energy. A
 * coroutine then closes it after 1.2 seconds. Each enemy that enters the collider while it is on
 * takes 100 damage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Circle : MonoBehaviour
{
    CircleCollider2D col;
    public Animator animator;

    void Awake()
    {
        col=GetComponent<CircleCollider2D>();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            col.enabled=true;
           animator.SetBool("Open", true);
           // Stopping before starting restarts the 1.2-second timer, so pressing Space again while
           // open extends it instead of running two closers.
           StopCoroutine("Closee");
           StartCoroutine("Closee");
            FindObjectOfType<EnergyBar>().LoseEnergy(70f);

        }
    }

     private void OnTriggerEnter2D(Collider2D other) {
        Debug.Log("Enemyy");
        if(other.gameObject.tag=="Enemy"){
            other.GetComponent<TakeDamage>()._TakeDamage(100);
           
        }
    }

    IEnumerator Closee()
    {
       
            
                yield return new WaitForSeconds(1.2f);
                transform.localScale = new Vector3(0f, 0f, 0f);
                     animator.SetBool("Open", false);
                     col.enabled=false;

                
           

    }
}
