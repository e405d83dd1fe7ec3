/*
 * Shows a card on its UI Image, using the back sprite while face down or the face sprite for
 * cardValue from the CardModel object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Card : MonoBehaviour
{
	public CardValue cardValue;
	public bool isFaceUp;
	GameObject modelObject;

	void Awake()
	{
		// Looked up by name once, so an object named CardModel must already exist in the scene
		// when this card wakes.
		modelObject = GameObject.Find("CardModel");
	}

	Sprite getCardSprite()
	{
		if (!isFaceUp){
			return modelObject.GetComponent<CardModel>().getCardBack();
		}
		else{
            return modelObject.GetComponent<CardModel>().getCardFace (cardValue);
		}	
	}

	public void viewCard()
	{
		GetComponent<Image>().sprite = getCardSprite();
		GetComponent<Image>().enabled = true;
	}
}
