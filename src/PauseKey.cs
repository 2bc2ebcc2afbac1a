/*
 * P toggles pause by showing or hiding the pause UI and setting the time scale to 0 or 1. While
 * paused, M loads the scene at build index 0.
 */
using UnityEngine.SceneManagement;
using UnityEngine;


public class PauseKey : MonoBehaviour
{
       public bool GameIsPaused;
       public GameObject PauseKeyUI;

    // Update is called once per frame
    void Update()
    {
        if(GameIsPaused)
        {
              if(Input.GetKeyDown(KeyCode.M))
              {
                     // The time scale is restored first because it carries into the loaded scene,
                     // which would otherwise start frozen.
                     Time.timeScale=1;
                     SceneManager.LoadScene(0);
              }
        }
        if(Input.GetKeyDown(KeyCode.P))
            {
            if(GameIsPaused)
            Resume();
            else 
            Pause();
            }
        
    }

     void Resume()
    {
         PauseKeyUI.SetActive(false);
         Time.timeScale=1;
         GameIsPaused=false;

    }
     void Pause()
    {
         PauseKeyUI.SetActive(true);
         Time.timeScale=0;
         GameIsPaused=true;

    }
}
