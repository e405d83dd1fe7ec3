using System.Collections;
using UnityEngine;
using UnityEngine.UI;

//Readies the table before the deal
public class SetupGame : MonoBehaviour
{
    //Show each player's dummy card with the card back and hide the game-over message
    public IEnumerator init()
    {
        GameData gameData = GetComponent<GameData>();
        Sprite cardBack = GameObject.Find("CardModel").GetComponent<CardModel>().getCardBack();
        foreach (GameObject g in gameData.playerDummyCards){
            g.GetComponent<Image>().sprite = cardBack;
            g.GetComponent<Image>().enabled = true;
        }
        gameData.messageText.enabled = false;
        yield return null;
    }
}
