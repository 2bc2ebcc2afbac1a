/*
 * Keyboard shortcuts: R loads the scene at build index 1 and M loads the scene at index 0;
 * GetKeyDown still works when the time scale is 0.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class GameOverMenu : MonoBehaviour
{
    
   
    bool gameOver=false;
   
    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.R))
        {
          
                SceneManager.LoadScene(1);
           

        }
         if(Input.GetKeyDown(KeyCode.M))
        {
          
                SceneManager.LoadScene(0);
           

        }
    }
}
