using System.Collections.Generic;
using UnityEngine;

public class Deck
{
    //There are four suits:
    //1 = diamonds, 2 = clubs, 3 = hearts, 4 = spades
    //Rank 7 is 7 (if sevens are low); if sevens are high the 7 of hearts is 16 and the 7 of spades is 15
    //Rank 8 is 8, 9 is 9, 10 is 10, J is 11, Q is 12, K is 13, A is 14
    List<CardValue> cardValuesList = new List<CardValue>();

    /// <summary>
    /// sevensAreHigh must be 0 or 1; other values give ranks the sprite table cannot map.
    /// </summary>
    public Deck(int sevensAreHigh)
    {
        createDeck(sevensAreHigh);
    }

    public bool hasCardValues()
    {
        return (cardValuesList != null && cardValuesList.Count > 0);
    }

    public int getDeckCount()
    {
        if (cardValuesList == null)
            return 0;
        return cardValuesList.Count;
    }

    void createDeck(int sevensAreHigh)
    {
        cardValuesList.Clear();
        for (int i = 1; i <= 4; i++){
            if (i >= 3){
                // Only suits 3 and 4 get a seven: with sevensAreHigh = 1 hearts gives 7 + 9 = 16
                // and spades 7 + 8 = 15; with 0 both stay 7.
                cardValuesList.Add (new CardValue (i, 7 + sevensAreHigh * (12 - i)));
            }
            for (int j = 8; j <= 14; j++){
                cardValuesList.Add (new CardValue (i, j));
            }
        }
        // 2 sevens + 4 suits x 7 ranks = 30 cards, so 10 per player and 10 tricks per round.
        shuffleDeck();
    }

    void shuffleDeck()
    {
        // Fisher-Yates shuffle; the upper bound of Random.Range for ints is exclusive, hence i +
        // 1.
        for (int i = getDeckCount() - 1; i > 0; i--){
            int r = Random.Range(0, i + 1);
            CardValue tempObject = cardValuesList[i];
            cardValuesList[i] = cardValuesList[r];
            cardValuesList[r] = tempObject;
        }
    }

    /// <summary>
    /// Throws on an empty deck; callers deal exactly the count the deck holds.
    /// </summary>
    public CardValue dealCardValue()
    {
        CardValue cardValue = cardValuesList[0];
        // Card values are unique, so Remove takes the card at index 0.
        cardValuesList.Remove(cardValue);
        return cardValue;
    }

    public CardValue showCardValue(int index)
    {
        if (index >= 0 && index <= getDeckCount() - 1){
            return cardValuesList[index];
        }
        else{
            // Out-of-range index returns suit 0, rank 0, which no real card uses.
            CardValue cardValue;
            cardValue.rank = 0;
            cardValue.suit = 0;
            return cardValue;
        }

    }
}
