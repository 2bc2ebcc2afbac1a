/*
 * Holds the player's energy, which starts at 150 and drains by a third of a unit per second; other
 * scripts call GainEnergy and LoseEnergy. At zero it shows the game-over object and freezes time.
 */
using System;
using UnityEngine.UI;
using UnityEngine;


public class EnergyBar : MonoBehaviour
{

   public GameObject gameOverObj;


   
    public Image image;

    
    public Text text;

    
    public float energy;


    ParticleSystem particle;

   
    public AudioSource aSource;


    // Start is called before the first frame update
    void Start()
    {
       // Resets the time scale, since an earlier game over in this run leaves it at 0.
       Time.timeScale=1;
        energy=150f;
        particle=GameObject.FindGameObjectWithTag("Particle").GetComponent<ParticleSystem>();
       
    }

    // Update is called once per frame
    void Update()
    {
        image.fillAmount=(energy/150f);
        energy-=Time.deltaTime/3;
        text.text=Convert.ToInt32(energy)+string.Empty;
        if(energy<=0)
        {
          gameOverObj.SetActive(true);
          energy=0;
      // With time scale at 0, deltaTime is 0, so the drain stops and energy stays at 0.
      Time.timeScale=0;
        }
    }

    public void GainEnergy(float _energy){
        energy+=_energy;
        Debug.Log("Energy: "+ energy);
    }
    public void LoseEnergy(float _energy){
        aSource.Play();
        energy-=_energy;
       particle.Play();
         Debug.Log("Energy: "+ energy);        
    }
}
