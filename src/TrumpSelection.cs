using UnityEngine;
using UnityEngine.UI;

//The player who must take 5 tricks chooses the trump suit, then the play begins
public class TrumpSelection : MonoBehaviour
{
    [SerializeField] GameObject trumpPanel;
    [SerializeField] Text trumpText;

    //The user chooses through the trump panel, a bot by its own choice
    public void trumpSelection()
    {
        int playerID = GameData.getPlayerID(5);
        if (playerID == 3)
            trumpPanel.SetActive(true);
        else
            onClick(GetComponent<GameData>().playerManagers[playerID - 1].GetComponent<Bot>().chooseTrump());
    }

    //The trump panel's buttons hand in suit 1 to 4
    public void onClick(int suit)
    {
        string[] suitNames = { "Diamonds", "Clubs", "Hearts", "Spades" };
        GetComponent<GameData>().trumpSuit = suit;
        trumpText.text = "Trump: " + suitNames[suit - 1];
        trumpPanel.SetActive(false);
        StartCoroutine(GetComponent<GameData>().beginPlay());
    }
}
