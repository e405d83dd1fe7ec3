/*
 * Supplies card sprites: it turns a card value into an index in the serialized face array, and
 * reads the chosen card back from player preferences.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardModel : MonoBehaviour 
{	
	[SerializeField] Sprite[] cardFaces;
	[SerializeField] Sprite[] cardBacks;
 
    public Sprite getCardFace(CardValue cardValue) 
    {
        // Example: suit 1 ranks 8–14 map to 0–6 and suit 2 ranks 8–14 to 7–13; a low seven of
        // hearts (suit 3, rank 7) maps to 14, the same as rank 16.
        if (cardValue.rank == 15){
            return cardFaces[22];
        }
        else if (cardValue.rank == 16){
            return cardFaces [14];
        }
        else if (cardValue.suit == 1){
            return cardFaces [cardValue.rank - 8];
        }
        else if (cardValue.suit == 2){
            return cardFaces[cardValue.rank - 1];
        }
        else if (cardValue.suit == 3){
            return cardFaces [cardValue.rank + 7];
        }
        else{
            return cardFaces [cardValue.rank + 15];
        }
    }

	public Sprite getCardBack()
	{
		int cardBackIndex = PlayerPrefs.GetInt("Card Back Index", 0);
        // Any stored index below 1 or past the array, or a missing key, is saved back as 0.
        if (cardBackIndex < 1 || cardBackIndex >= cardBacks.Length || !PlayerPrefs.HasKey("Card Back Index"))
        {
            PlayerPrefs.SetInt("Card Back Index", 0);
            cardBackIndex = 0;
        }
		return cardBacks[cardBackIndex];
	}

}
