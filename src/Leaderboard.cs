/*
 * Keeps a top-five table in PlayerPrefs under the keys best1 to best5 and name1 to name5. Save
 * takes the typed name, inserts the current score if it beats an entry, and redraws the table.
 */
using UnityEngine;
using UnityEngine.UI;

public class Leaderboard : MonoBehaviour
{
    public Text n1;
    public Text n2;
    public Text n3;
    public Text n4;
    public Text n5;
    public Text s1;
    public Text s2;
    public Text s3;
    public Text s4;
    public Text s5;
    string inputName;
    public Text input;
    ScoreManager scoreManager;
    public Text best;

    void Awake() {
        scoreManager=GameObject.FindGameObjectWithTag("scripts").GetComponent<ScoreManager>();
        // A key that was never saved reads as 0, so a fresh install shows BEST: 0.
        best.text="BEST: " + PlayerPrefs.GetInt("best1");
        

     
    }
    public void Save()
    {
        inputName=input.text;
       Control();
    }
    void Control()
    {
         // The score takes its place in the five: each lower name and score moves down one, and
         // the fifth drops out. The full table is refreshed after.
         int place=5;
         // With bests 90, 70, 50, 30, 10 and a score of 60, slots 5 and 4 take 30 and 50, the loop
         // stops at 70, and slot 3 gets 60.
         while(place>1 && scoreManager.score>PlayerPrefs.GetInt("best"+(place-1)))
        {
        PlayerPrefs.SetInt("best"+place,PlayerPrefs.GetInt("best"+(place-1)));
        PlayerPrefs.SetString("name"+place,PlayerPrefs.GetString("name"+(place-1)));
        place--;
        }
         // The test is strictly greater, so a score equal to the fifth entry, or a score of 0 on
         // an empty table, is not recorded.
         if(scoreManager.score>PlayerPrefs.GetInt("best"+place))
        {
        PlayerPrefs.SetInt("best"+place,scoreManager.score);
        PlayerPrefs.SetString("name"+place,inputName);
        
        }
            Printer();
    }
    void Printer(){

        best.text="BEST: " + PlayerPrefs.GetInt("best1");
        n1.text=PlayerPrefs.GetString("name1");
        n2.text=PlayerPrefs.GetString("name2");
        n3.text=PlayerPrefs.GetString("name3");
        n4.text=PlayerPrefs.GetString("name4");
        n5.text=PlayerPrefs.GetString("name5");
        s1.text=PlayerPrefs.GetInt("best1") + string.Empty;
        s2.text=PlayerPrefs.GetInt("best2") + string.Empty;
        s3.text=PlayerPrefs.GetInt("best3") + string.Empty;
        s4.text=PlayerPrefs.GetInt("best4") + string.Empty;
        s5.text=PlayerPrefs.GetInt("best5") + string.Empty;
    }
}
