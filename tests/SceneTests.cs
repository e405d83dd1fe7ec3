/*
 * These tests drive the Menu, SlideShow, ScoreCard and Game scenes through Scene's click helpers,
 * then check the printed output, Player.screen() or the current scene name. Some tests set or
 * reset static state that outlives a test, such as PlayerPrefs, ScoreCard's score lists and the
 * installed-package list, so each test sets what it relies on first.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests
{
    [Theory]
    [InlineData("Play", "== Game ==", "ScoreText3: 0/")]
    [InlineData("SlideShow2", "== SlideShow ==", "Slide: [SlideShow2 Slide1]")]
    [InlineData("SlideShow1", "== SlideShow ==", "Slide: [SlideShow1 Slide1]")]
    [InlineData("Share", "Android: android.content.Intent.setAction(ACTION_SEND)", "putExtra(EXTRA_TEXT, The popular", "Android: currentActivity.startActivity(android.content.Intent)")]
    [InlineData("Share78", "getLaunchIntentForPackage(com.Talsadex.SevenEightCardGame)", "URL: market://details?id=com.Talsadex.SevenEightCardGame")]
    [InlineData("Store78", "URL: market://details?id=com.Talsadex.SevenEightCardGame")]
    [InlineData("OtherApps", "URL: https://play.google.com/store/apps/developer?id=Talsadex%20Software%20Solutions")]
    [InlineData("Settings", "SevensAreHigh: [")]
    public void theMenuChoicesDoTheirWork(string button, params string[] printed)
    {
        Scene.load("Menu");
        Scene.click(button);
        foreach (string line in printed)
            Assert.Contains(line, Scene.output.ToString());
    }

    [Fact]
    public void quitEndsAndTheInstalledGameIsLaunched()
    {
        Scene.load("Menu");
        AndroidJavaObject.installedPackages.Add("com.Talsadex.SevenEightCardGame");
        Scene.click("Share78");
        // The list is cleared straight after the click so that later tests see no installed
        // package.
        AndroidJavaObject.installedPackages.Clear();
        Assert.Contains("Android: currentActivity.startActivity(getLaunchIntentForPackage)", Scene.output.ToString());
        // When the package is found, the installed game is launched and no store URL is printed.
        Assert.DoesNotContain("URL:", Scene.output.ToString());
        Scene.click("Quit");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void theSevensSettingIsSavedAndDealtByTheNextGame()
    {
        // Starting from 0 means one click on the toggle must turn it to 1.
        PlayerPrefs.SetInt("Sevens Are High", 0);
        Scene.load("Menu");
        Scene.click("Settings", "SevensAreHigh", "CloseSettings");
        Assert.Equal(1, PlayerPrefs.GetInt("Sevens Are High", 0));
        // CloseSettings removes the toggle from the scene, so Find returns null.
        Assert.Null(GameObject.Find("SevensAreHigh"));
        Scene.load("Menu");
        Scene.click("Settings");
        Assert.EndsWith("SevensAreHigh: [x]", Player.screen());
        Scene.click("Play");
        GameData data = Scene.round();
        // The preference is reset before the asserts, so a failing assert cannot leave it on for
        // later tests.
        PlayerPrefs.SetInt("Sevens Are High", 0);
        List<CardValue> played = data.trickHistory.SelectMany(t => t).Select(m => m.cardValue).ToList();
        Assert.Contains(new CardValue(3, 16), played);
        Assert.Contains(new CardValue(4, 15), played);
        // After a whole round is played, no card of any suit remains.
        Assert.All(data.remainingCards, suit => Assert.Empty(suit));
    }

    [Fact]
    public void theSlideShowStepsBackToTheMenu()
    {
        Scene.load("Menu");
        Scene.click("SlideShow1", "Next");
        Assert.Contains("Slide: [SlideShow1 Slide2]", Player.screen());
        // Stepping past the last slide leaves the SlideShow and returns to the Menu.
        Scene.click("Next", "Next");
        Assert.Equal("Menu", Player.scene);
        Scene.click("SlideShow2", "Back");
        Assert.Equal("Menu", Player.scene);
    }

    [Fact]
    public void theScoreCardShowsTheLastRoundAndItsButtonsWork()
    {
        ScoreCard.addScore(2, 1);
        ScoreCard.addScore(-1, 2);
        ScoreCard.addScore(-1, 3);
        Scene.load("ScoreCard");
        // The round count uses Count because earlier tests may have added scores, while the shown
        // scores are the last ones added.
        Assert.Equal("Number Of Rounds Played: " + ScoreCard.playerOneScores.Count + "\n\nYour Score: -1\n\nBot One's Score: 2\n\nBot Two's Score: -1", Scene.text("ScoreText"));
        Scene.click("Menu");
        Assert.Equal("Menu", Player.scene);
        Scene.load("ScoreCard");
        Scene.click("PlayAgain");
        Assert.Equal("Game", Player.scene);
    }

    [Fact]
    public void remainingCardsListsTheRanksNotPlayed()
    {
        // With the setting off, the rank ranges below hold.
        PlayerPrefs.SetInt("Sevens Are High", 0);
        Scene.load("Game");
        Scene.playOne();
        GameData data = GameObject.Find("GameManager").GetComponent<GameData>();
        // The current trick is included because playOne can stop partway through a trick.
        List<CardValue> played = data.trickHistory.SelectMany(t => t).Concat(data.currentTrick).Select(m => m.cardValue).ToList();
        Assert.NotEmpty(played);
        Scene.click("RemainingCards");
        string[] suits = { "Diamonds", "Clubs", "Hearts", "Spades" };
        for (int suit = 1; suit <= 4; suit++){
            // Suits 3 and 4 give Range(7, 8), which is 7 to 14, and suits 1 and 2 give 8 to 14.
            // Ranks over 10 become letters, so 12 maps to "JQKA"[1], which is Q. If only 8, 9 and
            // 12 were unplayed, the text would read "Diamonds: 8-9-Q".
            IEnumerable<int> ranks = Enumerable.Range(suit >= 3 ? 7 : 8, suit >= 3 ? 8 : 7).Where(r => !played.Contains(new CardValue(suit, r)));
            Assert.Equal(suits[suit - 1] + ": " + string.Join("-", ranks.Select(r => r > 10 ? "JQKA"[r - 11].ToString() : r.ToString())), Scene.text("RemainingText" + suit));
        }
        // A second click toggles the panel closed again.
        Scene.click("RemainingCards");
        Assert.Null(GameObject.Find("RemainingPanel"));
    }
}
