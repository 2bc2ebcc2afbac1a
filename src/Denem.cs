/*
 * Moves the object from the horizontal and vertical input axes at 4 units per second and keeps it
 * inside the camera view. It also sets four animator booleans so that one direction, or none when
 * idle, is true at a time.
 */
using UnityEngine;

public class Denem : MonoBehaviour
{
    private float speed;
     private Animator animator;
 
    // Start is called before the first frame update
    void Start()
    {
        speed=4;
        animator=GetComponent<Animator>();
    }


    void FixedUpdate()
    {
        float xKey = Input.GetAxis("Horizontal");
        float yKey = Input.GetAxis("Vertical");
        // Inside FixedUpdate, Time.deltaTime equals the fixed step, so speed is in units per
        // second; with the axis at 1 and a 0.02 s step, the move is 0.08.
        float xMove = xKey * Time.deltaTime * speed;
        float yMove = yKey * Time.deltaTime * speed;
        transform.Translate(xMove,yMove,0);

      Vector3 pos = Camera.main.WorldToViewportPoint (transform.position);
      // Clamping the viewport point to 0..1 and converting it back pins the object at the screen
      // edge.
      pos.x = Mathf.Clamp01 (pos.x);
      pos.y = Mathf.Clamp01 (pos.y);
      transform.position = Camera.main.ViewportToWorldPoint (pos);

// Vertical input is checked first, so a diagonal move shows the up or down animation.
if (yKey > 0){
            animator.SetBool("w", true);
            animator.SetBool("a", false); 
            animator.SetBool("s", false);
            animator.SetBool("d", false);
        }

        else if (yKey < 0){
            animator.SetBool("s", true); 
            animator.SetBool("a", false); 
            animator.SetBool("w", false);
            animator.SetBool("d", false);
        }

        else if (xKey < 0){
            animator.SetBool("a", true);
            animator.SetBool("w", false);
            animator.SetBool("s", false);
            animator.SetBool("d", false);
        }

        else if (xKey > 0){
            animator.SetBool("d", true);
            animator.SetBool("a", false);
            animator.SetBool("s", false);
            animator.SetBool("w", false);
        }


       
        else{
              animator.SetBool("d", false);
              animator.SetBool("a", false);
              animator.SetBool("s", false);
              animator.SetBool("w", false);




        }





    }
}
