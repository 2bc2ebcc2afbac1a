/*
 * Button handlers: start loads the scene at build index 1, and exit quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MenuManager : MonoBehaviour
{
  
    public void start()
    {
        SceneManager.LoadScene(1);
    }
    public void exit()
    {
        Application.Quit();   
    }
}
