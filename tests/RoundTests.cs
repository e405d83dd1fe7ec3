using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RoundTests
{
    [Fact]
    public void aRoundPlaysFromPlayToTheScoreCard()
    {
        Scene.load("Menu");
        Scene.click("Play");
        GameData data = Scene.round();
        Assert.Equal("ScoreCard", Player.scene);
        // The round's tricks hold 30 distinct cards, the same count the deck test below finds in a
        // full deck.
        Assert.Equal(30, data.trickHistory.SelectMany(t => t).Select(m => m.cardValue).Distinct().Count());
        int last = ScoreCard.playerOneScores.Count - 1;
        Assert.Equal(0, ScoreCard.playerOneScores[last] + ScoreCard.playerTwoScores[last] + ScoreCard.playerThreeScores[last]);
        Assert.Contains("Message: Game Over!", Scene.output.ToString());
        Assert.Contains("Your Score: " + ScoreCard.playerThreeScores[last], Scene.text("ScoreText"));
        foreach (string sound in new[] { "Deal", "CardPlayed", "YourTurn" })
            Assert.Contains("Sound: " + sound, Scene.output.ToString());
    }

    [Fact]
    public void everyPlayerFollowsTheLeadSuitWhenAble()
    {
        Scene.load("Game");
        List<List<Move>> tricks = Scene.round().trickHistory;
        for (int t = 0; t < tricks.Count; t++){
            // The first move of a trick sets the lead suit for the whole trick.
            int lead = tricks[t][0].cardValue.suit;
            // a player who did not follow holds no card of the lead suit, so plays none later
            foreach (Move m in tricks[t].Where(m => m.cardValue.suit != lead))
                Assert.DoesNotContain(tricks.Skip(t + 1).SelectMany(x => x), later => later.playerID == m.playerID && later.cardValue.suit == lead);
        }
    }

    // Cards are suit * 100 + rank, played by players 1, 2 and 3
    [Theory]
    [InlineData(1, 108, 415, 316, 3)]   // the high heart seven beats the high spade seven and trump
    [InlineData(1, 214, 415, 109, 2)]   // the high spade seven beats trump
    [InlineData(1, 214, 108, 109, 3)]   // the highest trump
    [InlineData(1, 209, 314, 213, 3)]   // the highest card of the lead suit; another suit's ace loses
    public void theTrickWinnerFollowsTheRules(int trump, int first, int second, int third, int winner)
    {
        GameData data = new GameObject("Trick").AddComponent<GameData>();
        data.trumpSuit = trump;
        data.currentTrick = new List<Move>();
        // Worked case: 415 splits into suit 4 and rank 15, and each move's player ID is the
        // trick's count plus one, so the first, second and third cards belong to players 1, 2 and
        // 3, and the expected winner is a card's position.
        foreach (int card in new[] { first, second, third })
            data.currentTrick.Add(new Move(new CardValue(card / 100, card % 100), data.currentTrick.Count + 1));
        // getTrickWinner is private and takes no arguments, so it is reached by reflection; a bare
        // GameObject is enough here because no scene load is needed to fill trumpSuit and
        // currentTrick.
        Assert.Equal(winner, typeof(GameData).GetMethod("getTrickWinner", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(data, null));
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void theDeckHolds30CardsEachWithItsFace(int sevensAreHigh)
    {
        Scene.load("Game");
        CardModel model = GameObject.Find("CardModel").GetComponent<CardModel>();
        Deck deck = new Deck(sevensAreHigh);
        List<CardValue> cards = new List<CardValue>();
        while (deck.hasCardValues()){
            CardValue top = deck.showCardValue(0);
            Assert.Equal(top, deck.dealCardValue());
            cards.Add(top);
            // Ranks 11 to 14 are named J, Q, K and A; 15 and 16 are named 7, so with sevens high
            // the heart seven of rank 16 must show the face "Hearts 7".
            string rank = (top.rank > 14 || top.rank < 11) ? (top.rank > 14 ? 7 : top.rank).ToString() : "JQKA"[top.rank - 11].ToString();
            Assert.Equal(new[] { "Diamonds", "Clubs", "Hearts", "Spades" }[top.suit - 1] + " " + rank, model.getCardFace(top).name);
        }
        Assert.Equal(30, cards.Distinct().Count());
        // With sevensAreHigh 1 the heart seven has rank 7 + 9 = 16 and the spade seven 7 + 8 = 15;
        // with 0 both keep rank 7.
        Assert.Contains(new CardValue(3, 7 + 9 * sevensAreHigh), cards);
        Assert.Contains(new CardValue(4, 7 + 8 * sevensAreHigh), cards);
        // After the last deal, showCardValue(0) gives the card (0, 0), as asserted here.
        Assert.Equal(new CardValue(0, 0), deck.showCardValue(0));
        // This scene holds a single back sprite, so index 5 is out of range; the assertions expect
        // that one back and the stored index reset to 0.
        PlayerPrefs.SetInt("Card Back Index", 5);
        Assert.Equal("Card Back", model.getCardBack().name);
        Assert.Equal(0, PlayerPrefs.GetInt("Card Back Index", -1));
    }

    [Fact]
    public void theNextRoundRotatesTheQuotasAndCarriesTheScores()
    {
        Scene.load("Game");
        Scene.round();
        int[] quotas = (int[])GameData.tricksRequired.Clone();
        int last = ScoreCard.playerOneScores.Count - 1;
        Scene.click("PlayAgain");
        // Quotas shift one place: for example [5, 3, 2] becomes [3, 2, 5], so player 1 takes
        // player 2's old quota.
        Assert.Equal(new[] { quotas[1], quotas[2], quotas[0] }, GameData.tricksRequired);
        // Tricks taken start the new round from the last round's scores, not from zero.
        Assert.Equal(new[] { ScoreCard.playerOneScores[last], ScoreCard.playerTwoScores[last], ScoreCard.playerThreeScores[last] }, GameData.tricksTaken);
        // Player 1's score text reads taken/required, for example 2/3 for a score of 2 against a
        // quota of 3.
        Assert.Equal(GameData.tricksTaken[0] + "/" + quotas[1], Scene.text("ScoreText1"));
    }

    [Fact]
    public void moveObjectTranslatesAndRotates()
    {
        Scene.load("Game");
        Transform t = GameObject.Find("DummyCard1").transform;
        MoveObject.use.StartCoroutine(MoveObject.use.TranslateTo(t, new Vector3(3, 4, 0), 0.5f, MoveObject.MoveType.Time));
        // Player.run runs virtual frames until no routine is left, so the first move has ended at
        // (3, 4, 0) before the next two start.
        Player.run();
        MoveObject.use.StartCoroutine(MoveObject.use.Translation(t, new Vector3(1, 0, 0), 2f, MoveObject.MoveType.Speed));
        MoveObject.use.StartCoroutine(MoveObject.use.Rotation(t, new Vector3(0, 0, 90), 0.5f));
        // The translation by (1, 0, 0) and the rotation run side by side; after the translation
        // ends, the card sits at (3, 4, 0) + (1, 0, 0) = (4, 4, 0).
        Player.run();
        Assert.Equal(new Vector3(4, 4, 0), t.position);
        Assert.NotEqual(Quaternion.identity, t.rotation);
    }
}
