/*
 * Animates and performs the deal. distributeToAll deals n cards to each player in order of tricks
 * required (5, then 3, then 2), finishing one player before the next. Each card is taken from the
 * front of the shuffled deck and given to the User or a Bot, then animated before the next card.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Dealer : MonoBehaviour
{
    public Deck deck;
    GameObject deckObject;

    [SerializeField]
    void Awake()
    {
        deck = new Deck(GetComponent<GameData>().sevensAreHigh);
    }

    public IEnumerator distributeToAll(int n)
    {
        deckObject = GetComponent<GameData>().createCard();
        // getPlayerID returns 0 if no player needs this count, so tricksRequired must be set
        // before dealing.
        yield return dealToPlayer(GameData.getPlayerID(5), n);
        yield return dealToPlayer(GameData.getPlayerID(3), n);
        yield return dealToPlayer(GameData.getPlayerID(2), n);
        Destroy(deckObject);
    }

    IEnumerator dealToPlayer(int playerID, int count)
    {
        for (int i = 1; i <= count; i++){
            // Player 3 is the human, whose manager carries User; players 1 and 2 carry Bot.
            if (playerID == 3){
                GetComponent<GameData>().playerManagers[playerID - 1].
                GetComponent<User>().add(deck.dealCardValue());
            }
            else{
                GetComponent<GameData>().playerManagers[playerID - 1].
                GetComponent<Bot>().add(deck.dealCardValue());
            }
            GetComponent<GameData>().playSound(0);
            yield return showAnimation(playerID);
        }
    }

    IEnumerator showAnimation(int playerID)
    {
        // A temporary face-down card flies from the centre to the player's dummy card over 0.15
        // seconds and is then destroyed.
        GameObject g = GetComponent<GameData>().createCard();
        Vector3 pos = GetComponent<GameData>().playerDummyCards[playerID - 1].transform.position;
        if (playerID == 1)
            g.transform.Rotate(new Vector3(0f, 0f, 45f));
        else if (playerID == 2)
            g.transform.Rotate(new Vector3(0f, 0f, -45f));
        yield return StartCoroutine(MoveObject.use.TranslateTo(g.transform, pos, 0.15f, MoveObject.MoveType.Time));
        Destroy(g);
    }
}
