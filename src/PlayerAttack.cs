/*
 * Left click spends 10 energy, plays a sound and fires an orb from the player's position with the
 * player's rotation, so the orb travels along the player's facing.
 */
using UnityEngine;

public class PlayerAttack : MonoBehaviour
{
    public GameObject orb;
    public AudioSource aSource;
    void Update()
    {
        
        if(Input.GetMouseButtonDown(0))
        {
            FindObjectOfType<EnergyBar>().LoseEnergy(10f);
             aSource.Play();
            Vector2 playerPoint=Camera.main.WorldToViewportPoint(transform.localPosition);
            Vector2 mousePoint=Camera.main.ScreenToViewportPoint(Input.mousePosition);

            Vector2 offset=mousePoint-playerPoint;

            GameObject newOrb=Instantiate(orb,transform.localPosition,transform.localRotation);
            newOrb.GetComponent<Orb>().Fire(offset);
            // The orb shares the player's parent, so both use the same local space and copying
            // localPosition places it on the player.
            newOrb.transform.parent = transform.parent;
            newOrb.transform.localPosition=transform.localPosition;
            newOrb.transform.localScale=new Vector3(1,1,1);
        }
    }
}
