/*
 * Starts the child's audio and keeps the first instance alive across scene loads; any later copy
 * destroys its own object.
 */
using UnityEngine;

public class Music : MonoBehaviour
{

   AudioSource aSource;
   void Awake() {
       aSource=transform.GetChild(0).GetComponent<AudioSource>();
       if(!aSource.isPlaying) 
     {
         aSource.Play();
     }
        if(instance==null){
            instance=this;
            DontDestroyOnLoad(this);
        }
        else if(instance!=this)
           Destroy(gameObject); 
    }

    static object instance=null;
   
}
