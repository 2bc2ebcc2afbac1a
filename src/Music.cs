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
        // The first instance survives scene loads. Copies from reloaded scenes destroy themselves.
        if(_object==null){
            _object=this;
            DontDestroyOnLoad(this);
        }
        else if(_object!=this)
           Destroy(gameObject); 
    }

    static object _object=null;
   
}
