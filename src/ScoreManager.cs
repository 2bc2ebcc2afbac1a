/*
 * Running score: AddScore adds points and updates the text. Leaderboard reads score directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
   public Text scoreText;
    public int score;

    public void AddScore(int _score){
        score+=_score;
        scoreText.text=score+string.Empty;

    }
    
}
