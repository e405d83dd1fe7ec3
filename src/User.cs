using UnityEngine;
using UnityEngine.UI;

//The user's hand: each dealt card is shown face up in the next free slot and played by a tap
public class User : MonoBehaviour
{
    //HandCard0..9; a slot whose image is hidden holds no card
    [SerializeField] GameObject[] handCards;
    GameData gameData;
    bool isTurn;

    void Awake()
    {
        gameData = GameObject.Find("GameManager").GetComponent<GameData>();
        foreach (GameObject g in handCards)
            g.GetComponent<Image>().enabled = false;
    }

    public void add(CardValue cardValue)
    {
        GameObject slot = System.Array.Find(handCards, g => !g.GetComponent<Image>().enabled);
        slot.GetComponent<Card>().cardValue = cardValue;
        slot.GetComponent<Card>().isFaceUp = true;
        slot.GetComponent<Card>().viewCard();
    }

    //Hand the turn to the user
    public void playMove()
    {
        isTurn = true;
    }

    //A tap on a slot plays its card on the user's turn, following the lead suit when the user can
    public void onClick(int slot)
    {
        CardValue c = handCards[slot].GetComponent<Card>().cardValue;
        if (!isTurn || !handCards[slot].GetComponent<Image>().enabled || !isLegal(c))
            return;
        isTurn = false;
        handCards[slot].GetComponent<Image>().enabled = false;
        StartCoroutine(gameData.animateUserMove(c, handCards[slot].transform.position));
    }

    bool isLegal(CardValue c)
    {
        if (gameData.currentTrick.Count == 0)
            return true;
        int leadSuit = gameData.currentTrick[0].cardValue.suit;
        return c.suit == leadSuit || !System.Array.Exists(handCards, g =>
            g.GetComponent<Image>().enabled && g.GetComponent<Card>().cardValue.suit == leadSuit);
    }
}
