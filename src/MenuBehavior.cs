/*
 * Handles the main menu. onClick routes a button's number to a scene load, a slide show, the
 * settings panel, app exit or an Android share or store action. The settings panel slides in or
 * out through a coroutine. The Android calls go through Unity's Java bridge to the current
 * activity.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuBehavior : MonoBehaviour 
{
    [SerializeField] GameObject settingsPanel;
    Vector3 tempPosition;

    private void Awake()
    {
        settingsPanel.SetActive(false);

    }

    public void onClick(int choice)
    {
        switch(choice)
        {
            // Any choice not listed below, including 0, starts the game scene.
            default:
                SceneManager.LoadScene("Game");
                break;
            case 1:
                // Choice 1 sets slide show 2 and choice 2 sets slide show 1 before loading the
                // same scene.
                SlideShowContents.slideShowNumber = 2;
                SceneManager.LoadScene("SlideShow");
                break;
            case 2:
                SlideShowContents.slideShowNumber = 1;
                SceneManager.LoadScene("SlideShow");
                break;
            case 3:
                shareAppDownloadLink();
                break;
            case 4:
                Application.Quit();
                break;
            case 5:
                toggleSettingsPanel(true);
                break;
            case 6:
				share78CardGame();
                break;
            case 7:
				googlePlay78();
                break;
            case 8:
				otherApps();
                break;
        }
    }

	public void toggleSettingsPanel(bool state)
    {
        StartCoroutine(animateSettingsPanel(state));
    }

    public IEnumerator animateSettingsPanel(bool state)
    {
		tempPosition = settingsPanel.transform.position;
        // Activated first so the panel is visible while it slides, even when closing.
        settingsPanel.SetActive(true);
        var count = 1;
        int change;
        if (state)
            change = -10;
        else
            change = 10;
        // count starts at 1, so the loop runs 15 times: 15 × 10 = 150 local units left when
        // opening, right when closing.
        while (count++ <= 15)
        {
            settingsPanel.transform.localPosition = new Vector3(settingsPanel.transform.localPosition.x + change, 
                                                                settingsPanel.transform.localPosition.y, 
                                                                settingsPanel.transform.localPosition.z);
            // Each step waits at least 0.01 seconds, so the slide takes about 0.15 seconds or
            // longer.
            yield return new WaitForSeconds(0.01f);
        }
        // Only now is the panel hidden when closing, after it has slid out.
        settingsPanel.SetActive(state);
    }

    private void shareAppDownloadLink()
    {
        string subject = "2-3-5 Card Game by Talsadex Software Solutions";
        string message = "The popular childhood card game 2-3-5 is now available as an app.\nPlay this engaging game against the computer and win as many tricks as possible.\nDownload the app now!\n https://play.google.com/store/apps/details?id=com.Talsadex.TwoThreeFive";
        // Builds an ACTION_SEND intent of type text/plain with subject and message, which Android
        // offers to any app that can share text.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

	void share78CardGame()
	{
		// Nothing happens on other platforms.
		if (Application.platform == RuntimePlatform.Android)
		{
			bool notInstalled = false;
			string package = "com.Talsadex.SevenEightCardGame";
			AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaObject pm =  activity.Call<AndroidJavaObject>("getPackageManager");
			AndroidJavaObject appObject = null;           
			try {  
				// A null intent means no installed app has that package; it and any thrown
				// exception both lead to the store page.
				appObject =  pm.Call<AndroidJavaObject>("getLaunchIntentForPackage", package );
				notInstalled = appObject == null;
			} catch (System.Exception) {
				// Opens the store page when the launch-intent lookup finds no app or throws.
				notInstalled = true;
			}          
			if (notInstalled) {
				Application.OpenURL("market://details?id=com.Talsadex.SevenEightCardGame");                  
			} else {
				activity.Call("startActivity", appObject);
			}
			// Releases the Java references created above; appObject is null when no app was found.
			javaClass.Dispose ();
			activity.Dispose ();
			pm.Dispose ();
			if (appObject != null)
				appObject.Dispose ();
		}
	}
	public void googlePlay78()
	{
		// Opens the store listing for the same package through the market URL scheme.
		Application.OpenURL("market://details?id=com.Talsadex.SevenEightCardGame");
	}
	public void otherApps()
	{
		// Opens the developer's store page in a browser.
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Talsadex%20Software%20Solutions"); 
	}
}
