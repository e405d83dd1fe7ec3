using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//Stores the scores throughout the game; that is, for each round
//There should be the same number of elements in each list
public class ScoreCard : MonoBehaviour
{
    /// <summary>
    /// Static, so the lists survive scene loads; endGame adds one entry per player each round,
    /// keeping the three lists the same length.
    /// </summary>
    public static List<int> playerOneScores = new List<int>();
    public static List<int> playerTwoScores = new List<int>();
    public static List<int> playerThreeScores = new List<int>();

    [SerializeField] Text displayText;

    //Add this score at the end of this round to the list
    public static void addScore(int score, int playerID)
    {
        // IDs other than 1..3 are ignored, which would leave the lists out of step.
        if (playerID == 1)
            playerOneScores.Add(score);
        else if (playerID == 2)
            playerTwoScores.Add(score);
        else if (playerID == 3)
            playerThreeScores.Add(score);
    }

    //Display the score for the last round
    void Start()
    {
        int len = playerOneScores.Count;
        string displayContent;
        int[] scores = new int[3] {0, 0, 0};
        // With no rounds played all three scores show 0.
        if (len > 0)
        {
            scores[0] = playerOneScores[len - 1];
            scores[1] = playerTwoScores[len - 1];
            scores[2] = playerThreeScores[len - 1];
        }
        displayContent = "Number Of Rounds Played: " + len;
        displayContent += "\n\nYour Score: " + scores[2];
        displayContent += "\n\nBot One's Score: " + scores[0];
        displayContent += "\n\nBot Two's Score: " + scores[1];
        displayText.text = displayContent;
    }

    //Respond to user pressing the Play Again or End Game button
    public void onClick(int choice){
        // 0 returns to the menu; any other choice plays another round.
        if (choice == 0)
        {
            SceneManager.LoadScene("Menu");
        }else
        {
            SceneManager.LoadScene("Game"); 
        }
    }
}
