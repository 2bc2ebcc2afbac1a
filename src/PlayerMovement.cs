/*
 * Each physics step places the object at wp's local position and turns it so its right axis points
 * at the mouse in world space.
 */
using UnityEngine;
public class PlayerMovement : MonoBehaviour
{
    float rotateSpeed;

    PlayerAttack playerAttack;

    public Transform wp;



    // Start is called before the first frame update
    void Start()
    {
         rotateSpeed=4;
        
    }
    void FixedUpdate()
   {
       transform.localPosition=wp.localPosition;

    Vector2 mousePos=Input.mousePosition;
    mousePos=Camera.main.ScreenToWorldPoint(mousePos);
    Vector2 dir=new Vector2(mousePos.x-transform.position.x,mousePos.y-transform.position.y);
    // Assigning a 2D direction to transform.right rotates the object about z.
    transform.right=dir;
   }
   float AngleBetweenTwoPoints(Vector3 a , Vector3 b){
    return Mathf.Atan2(a.y - b.y, a.x - b.x)*Mathf.Rad2Deg;
   }
}
