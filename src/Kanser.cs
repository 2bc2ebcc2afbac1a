/*
 * Every 0.8 seconds, enables one of three images by the current energy: up to 50, up to 100 or up
 * to 500.
 */
using UnityEngine;
using UnityEngine.UI;

public class Kanser : MonoBehaviour
{

   public Image sabit1;
   public Image sabit2;
    public Image sabit3;
    EnergyBar energyBar;
    // Start is called before the first frame update
    void Start()
    {
        energyBar=FindObjectOfType<EnergyBar>();
        InvokeRepeating("Control",0f,0.8f);
    }

void Control ()
{
    // The bands share their edges and the first matching branch wins, so 50 shows the first image
    // and 100 the second. Above 500, the images stay as they were.
    if(energyBar.energy>=0 && energyBar.energy<=50)
     {
           sabit1.enabled=true;
           sabit2.enabled=false; 
           sabit3.enabled=false; 
     }
     else if(energyBar.energy>=50 && energyBar.energy<=100)
     {
           sabit1.enabled=false;
           sabit2.enabled=true; 
           sabit3.enabled=false; 
     }
     else if(energyBar.energy>=100 && energyBar.energy<=500)
     {
           sabit1.enabled=false;
           sabit2.enabled=false; 
           sabit3.enabled=true; 
     }
}
}
