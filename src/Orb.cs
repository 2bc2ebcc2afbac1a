/*
 * Projectile: after Fire, it moves at 12 units per second along its right axis. On touching an
 * Enemy it deals 50 damage and destroys itself.
 */
using UnityEngine;

public class Orb : MonoBehaviour
{
    bool fire;
    Vector2 dir;
    Rigidbody2D rigid;
    EnergyBar energyBar;

    void Awake() {
         rigid=GetComponent<Rigidbody2D>();
         energyBar=FindObjectOfType<EnergyBar>();
    }

    // Update is called once per frame
    void Update()
    {
        if(fire)
        {
            // The velocity is reapplied every frame, so it stays constant.
            rigid.velocity=transform.right*12;

        }
    }
    public void Fire(Vector2 _dir)
    {
        dir=_dir;
        fire=true;
    }

     void OnTriggerEnter2D(Collider2D col) {
        if(col.gameObject.tag=="Enemy")
        {
        col.GetComponent<TakeDamage>()._TakeDamage(50);
        
    
        
        
        Destroy(gameObject);
        }
        
    }
}
