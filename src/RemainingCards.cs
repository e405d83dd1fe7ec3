/*
 * Shows a sliding panel listing the cards still left in each of four suits, read from the GameData
 * component on the game manager. togglePanel flips the visibility flag and starts animatePanel,
 * which fills the text rows through showContent when showing. It then slides the panel sideways in
 * 15 timed steps and finally sets the panel active only if it should stay visible.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

class RemainingCards : MonoBehaviour {

	[SerializeField]
	private GameObject panel;

	private Vector3 initPosition;

	[SerializeField]
	private GameObject gameManager;

	[SerializeField]
	private Text[] textObjects;

	private bool isVisible;


	private void Awake() {

		// Start the game with the panel hidden.

		panel.SetActive(false);

	}


	private void showContent() {

		// Display the remaining cards.

		string line1, line2;

		for(int type = 0; type < 4; type++) {

			line1 = line2 = string.Empty;

			// The sort is in place, so it also reorders GameData's own list.
			gameManager.GetComponent<GameData>().remainingCards[type].Sort();

			switch(type) {

                case 0:
					line1 = "Diamonds: ";
					break;
				case 1:
					line1 = "Clubs: ";
					break;
				case 2:
					line1 = "Hearts: ";
					break;
				case 3:
					line1 = "Spades: ";
					break;

			}

			// For example, a list of 14, 2 and 11 sorts to 2, 11, 14 and prints as "Diamonds:
			// 2-J-A", while an empty list leaves just "Diamonds: ".
			for(int card = 0; card < gameManager.GetComponent<GameData>().remainingCards[type].Count; card++) {

				switch(gameManager.GetComponent<GameData>().remainingCards[type][card]) {

					case 11:
					line2 += "J";
					break;
					case 12:
					line2 += "Q";
					break;
					case 13:
					line2 += "K";
					break;
					case 14:
					line2 += "A";
					break;
					case 15:
					line2 += "7";
					break;
					case 16:
					line2 += "7";
					break;
					default:
					line2 += gameManager.GetComponent<GameData>().remainingCards[type][card].ToString();
					break;

				}

				if(card != gameManager.GetComponent<GameData>().remainingCards[type].Count - 1) {

					line2 += "-";

				}

				}

				line1 = line1 + line2;

				textObjects[type].text = line1;
                isVisible = true;
                panel.SetActive(true);

			}

		}


	public void togglePanel() {

		// Show/hide the panel.

		panel.SetActive(true);

		isVisible = !isVisible;

		StartCoroutine(animatePanel());

	}


	private IEnumerator animatePanel() {

		// Use a coroutine to make the panel show/hide in an animated manner.

		int change = 35;

		if(isVisible) {

			showContent();

			initPosition = panel.transform.position;

			// Showing moves the panel 15 × 35 = 525 units left in local x, and hiding moves it the
			// same distance right.
			change = change * -1;

		}

		for(int i = 1; i <= 15; i++) {

			panel.transform.localPosition = new Vector3(panel.transform.localPosition.x + change, panel.transform.localPosition.y, panel.transform.localPosition.z);

			yield return new WaitForSeconds(0.01f);

		}

		// The panel is deactivated only once the hiding slide has finished.
		panel.SetActive(isVisible);

	}

}
