/*
 * Ties a UI Toggle to the saved "Sevens Are High" preference, storing 1 when on and 0 when off.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
	int sevensAreHigh;
	void Start () 
	{
		sevensAreHigh = PlayerPrefs.GetInt ("Sevens Are High", 0);
		// Any value other than 0 or 1, or a missing key, is reset and saved as 0.
		if ((sevensAreHigh != 0 && sevensAreHigh != 1)||!PlayerPrefs.HasKey("Sevens Are High"))
		{
			PlayerPrefs.SetInt ("Sevens Are High", 0);
			sevensAreHigh = 0;
		}
		GetComponent<Toggle>().isOn = (sevensAreHigh == 1);
	}

	public void toggleSettings()
    {
		if(GetComponent<Toggle>().isOn)
			PlayerPrefs.SetInt ("Sevens Are High", 1);
        else
            PlayerPrefs.SetInt("Sevens Are High", 0);
	}
}
