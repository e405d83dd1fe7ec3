using System.Collections.Generic;
using System.Linq;
using UnityEngine;

//A computer player: keeps the cards dealt to it and plays a legal card
public class Bot : MonoBehaviour
{
    [HideInInspector] public int playerID;
    List<CardValue> hand = new List<CardValue>();
    GameData gameData;

    void Awake()
    {
        gameData = GameObject.Find("GameManager").GetComponent<GameData>();
    }

    public void add(CardValue cardValue)
    {
        hand.Add(cardValue);
    }

    //Removes and returns the card played: one of the lead suit when the bot holds that suit, else any
    public CardValue Play()
    {
        List<Move> trick = gameData.currentTrick;
        List<CardValue> legal = hand.FindAll(c => trick.Count > 0 && c.suit == trick[0].cardValue.suit);
        if (legal.Count == 0)
            legal = new List<CardValue>(hand);
        legal.Sort((a, b) => a.rank - b.rank);
        CardValue card = legal[0];
        //Short of its quota, the bot leads its highest card or takes the trick with its lowest winning card
        if (GameData.tricksTaken[playerID - 1] < GameData.tricksRequired[playerID - 1]){
            if (trick.Count == 0)
                card = legal[legal.Count - 1];
            else{
                int best = trick.Max(m => strength(m.cardValue));
                int winning = legal.FindIndex(c => strength(c) > best);
                if (winning >= 0)
                    card = legal[winning];
            }
        }
        hand.Remove(card);
        return card;
    }

    //How a card ranks in the trick by GameData's rules: rank 16, then 15, then trump, then the lead suit
    int strength(CardValue c)
    {
        if (c.rank >= 15)
            return c.rank + 100;
        if (c.suit == gameData.trumpSuit)
            return c.rank + 50;
        return (c.suit == gameData.currentTrick[0].cardValue.suit) ? c.rank : 0;
    }

    //The suit the bot holds most of; a tie goes to the suit of higher ranks
    public int chooseTrump()
    {
        int[] weight = new int[5];
        foreach (CardValue c in hand)
            weight[c.suit] += 100 + c.rank;
        return System.Array.IndexOf(weight, weight.Max());
    }
}
