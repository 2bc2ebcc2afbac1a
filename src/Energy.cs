/*
 * Energy pickup: while the Player is inside its trigger, a prompt text is shown, and pressing E
 * adds 10 energy and destroys the pickup.
 */
using UnityEngine;
using UnityEngine.UI;

public class Energy : MonoBehaviour
{
    Text clickE;
    bool drainEnergy;
    GameObject playerInReach;
        EnergyBar energyBar;

     
    // Start is called before the first frame update
    void Start()
    {
        energyBar=FindObjectOfType<EnergyBar>();
        clickE=GameObject.FindGameObjectWithTag("clickE").GetComponent<Text>();
    }
    void Update()
   {
       
        // playerInReach is set on enter and cleared on exit, so E does nothing unless the player
        // is touching this pickup right now.
        if(Input.GetKeyDown(KeyCode.E) && playerInReach!=null )
        {

            Debug.Log("Pressing E");

         energyBar.GainEnergy(10);
         Destroy(gameObject);

        }
    }
    private void OnTriggerEnter2D(Collider2D other) {
         Debug.Log("ENTER");
        if(other.gameObject.tag=="Player")
        {
            clickE.enabled=true;
            playerInReach=other.gameObject;
           

        }

        
    }
    void OnTriggerExit2D(Collider2D other){
        Debug.Log("Exit");
        if(other.gameObject.tag=="Player")
        {
      clickE.enabled=false;
       
      playerInReach=null;
        }
    }
}
