using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//The main script which handles the core game logic
public class GameData : MonoBehaviour
{
    //the number of tricks each player is required to take
    public static int[] tricksRequired = new int[3];
    //whether this is the first round, important when computing score
    public static bool firstRound = true; 
    //the number of tricks each player has taken so far
    public static int[] tricksTaken = new int[3];

    [SerializeField] GameObject cardPrefab;
    [SerializeField] GameObject cardModel;
    [HideInInspector] public int trumpSuit;   //1 for diamonds, 2 for clubs, 3 for hearts, 4 for spades
    [HideInInspector] public int playerToMove;

    //the three cards placed in the centre of the screen at the end of each trick
    [SerializeField] public GameObject[] trickCards;
    //the three dummies cards on the side of each player's profile
    [SerializeField] public GameObject[] playerDummyCards;
    //the UI Text objects that display the number of tricks taken so far
    [SerializeField] Text[] scoreText;

    //this field tells whether the 7 card is considered high or low
    [HideInInspector] public int sevensAreHigh = 1;

    //the ranks of the cards already played, one list per suit
    public List<int>[] usedCards = new List<int>[4];
    //the ranks of the cards not yet played, one list per suit; as the game progresses this information is updated
    public List<int>[] remainingCards = new List<int>[4];

    //the tricks are played in a clockwise order. Each player who moves indicates the card played and their playerID
    //the three moves of the current trick are stored in currentTrick
     public List<Move> currentTrick;
    //the history of all tricks, useful for the heuristic
    public List<List<Move>> trickHistory = new List<List<Move>>();

    //the player prefabs containing the user and bot scripts
    [SerializeField] public GameObject[] playerManagers;

    //a list holding the suits that each player does not have
    //first index corresponds to player 1, second to player 2 and third to player3; note that player 3 is the user
    public List<int>[] noCards = new List<int>[3];

    //A message indicating the outcome, when the game is over
    public Text messageText;

    /// <summary>
    /// Index 0..3 is suit 1..4 for the card lists; index 0..2 is player 1..3 for noCards.
    /// </summary>
    void Awake()
    {
        //Initialise all lists, assume that no player has any information about the other players' cards initially
        for (int i = 0; i <= 3; i++)
        {
            usedCards[i] = new List<int>();
            remainingCards[i] = new List<int>();
            if (i <= 2)
                noCards[i] = new List<int>();
        }
        //Bot One is given PlayerID 1
        playerManagers[0].GetComponent<Bot>().playerID = 1;
        //Bot Two is given PlayerID 2
        playerManagers[1].GetComponent<Bot>().playerID = 2;
        // Read once here, so the Dealer's deck and the remaining-card lists agree only if both use
        // this value.
        sevensAreHigh = PlayerPrefs.GetInt("Sevens Are High", 0);
        hideTrickCards();
        hidePlayerDummyCards();
    }

    public void updateScoreRound()
    {
        // Adds the last stored round score to each player's tricks, so each round starts with the
        // previous result carried in.
        int len = ScoreCard.playerOneScores.Count;
        tricksTaken[0] += ScoreCard.playerOneScores[len - 1];
        tricksTaken[1] += ScoreCard.playerTwoScores[len - 1];
        tricksTaken[2] += ScoreCard.playerThreeScores[len - 1];
    }
   
    //Initially all tricks are hidden
    public void hidePlayerDummyCards()
    {
        foreach(GameObject g in playerDummyCards)
            g.GetComponent<Image>().enabled = false;
    }
    //Initially all cards of the deck are assumed to be remaining
    public void initRemainingCards()
    {
        for (int suit = 0; suit <= 3; suit++){
            if (suit >= 2){
                // Suit index 2 (hearts) gets 7 + 9 = 16 and index 3 (spades) 7 + 8 = 15 when
                // sevens are high, matching the Deck ranks.
                remainingCards[suit].Add(7 + sevensAreHigh * (11 - suit));
            }
            for (int rank = 8; rank <= 14; rank++)
            {
                remainingCards[suit].Add(rank);
            }
        }
    }

    void Start()
    {
        //At the start of the game set the number of tricks required and play a card
        StopCoroutine(gameProcess());
        StartCoroutine(gameProcess());
    }

    //PlayerIDs are 1 to 3, therefore use (pID % 3 + 1) twice to find the next PlayerID
    public int nextPlayer(int pID)
    {
        // Adding one twice steps backwards: 1 -> 3, 2 -> 1, 3 -> 2.
        pID = pID % 3 + 1;
        pID = pID % 3 + 1;
        return pID;
    }

    //Either play a card or handover control to the user
    public void turnHandler()
    {
        if (playerToMove == 1 || playerToMove == 2)
            StartCoroutine(playMove(playerManagers[playerToMove - 1].GetComponent<Bot>().Play(), playerToMove));
        else{
            playSound(8);
            playerManagers[playerToMove - 1].GetComponent<User>().playMove();
        }
    }

    //Performs left rotate of array by one
    void leftRotateByOne(int[] arr)
    {
        int temp = arr[0];
        for(int i=0; i<=arr.Length-2; i++) 
            arr[i]=arr[i+1];
        arr[arr.Length-1]=temp;
    }

    //Randomise the tricks required
    void randomize(){
        // The int overload of Random.Range excludes the upper bound, so this is 1, 2 or 3: the
        // player who needs 2. The next two need 3 and 5. The total is always 10.
        int playerID = Random.Range(1,4);
        int roundRobin1 = playerID % 3 + 1;
        int roundRobin2 = roundRobin1 % 3 + 1;
        tricksRequired[playerID - 1] = 2;
        tricksRequired[roundRobin1 - 1] = 3;
        tricksRequired[roundRobin2 - 1] = 5;
    }

    //Rotate the tricks required every round, update the computed score
    void setTricks(){
        // tricksRequired and firstRound are static, so they survive reloading the Game scene
        // between rounds.
        if (firstRound){
            firstRound = false;
            randomize();
        }else{
            // Rotates the quotas, e.g. {2,3,5} becomes {3,5,2}.
            leftRotateByOne(GameData.tricksRequired);
            updateScoreRound();
        }
    }

    IEnumerator gameProcess(){
        setTricks();
        updateScore();
        // Five cards each are dealt before trump selection; the other five follow in beginPlay.
        yield return GetComponent<SetupGame>().init();
        updateScore();
        initRemainingCards();
        yield return GetComponent<Dealer>().distributeToAll(5);
        GetComponent<TrumpSelection>().trumpSelection();
    }

    //Deal cards and play
    public IEnumerator beginPlay()
    {
        // After the first 15 cards the deck holds 15, so each player gets 5 more.
        int deckCount = GetComponent<Dealer>().deck.getDeckCount();
        yield return GetComponent<Dealer>().distributeToAll(deckCount / 3);
        // The player who must take 5 tricks leads the first trick.
        playerToMove = getPlayerID(5);
        currentTrick = new List<Move>();
        turnHandler();
    }

    public GameObject createCard()
    {
        GameObject g = Instantiate<GameObject>(cardPrefab);
        g.GetComponent<Image>().sprite = cardModel.GetComponent<CardModel>().getCardBack();
        g.transform.SetParent(GameObject.Find("Canvas").transform, false);
        g.transform.localPosition = new Vector3(0, 0, 0);
        return g;
    }

    //Given tricksrequired, gets the playerID of the player who needs this number
    public static int getPlayerID(int tricksRequired)
    {
        for (int i = 0; i < 3; i++){
            if (GameData.tricksRequired[i] == tricksRequired){
                return i + 1;
            }
        }
        // Returns 0 if no player holds that quota.
        return 0;
    }

    void hideTrickCards()
    {
        foreach(GameObject g in trickCards)
            g.GetComponent<Image>().enabled = false;
    }

    //Animate user's card
    public IEnumerator animateUserMove (CardValue c, Vector3 position)
    {
        if (playerToMove == 3){
            // Setting -1 blocks a second tap from playing another card while this one animates.
            playerToMove = -1;
            GameObject g = trickCards[2];
            g.GetComponent<Card>().cardValue = c;
            g.GetComponent<Card>().isFaceUp = true;  //Show the card play by user
            g.GetComponent<Card>().viewCard();      
            yield return StartCoroutine(MoveObject.use.Translation(g.transform, position, g.transform.position, 0.5f, MoveObject.MoveType.Time));
            StartCoroutine(playMove(c, 3));
        }
    }

    //Animate the card placed by the computers
    IEnumerator animateMove (CardValue c, int playerID)
    {
        // The user's card was already animated in animateUserMove, so only a short pause is needed
        // here.
        if (playerID == 3)
            yield return new WaitForSeconds(0.1f);//Human plays too fast, stop him/her a bit
        else{
            Vector3 startPos = playerDummyCards[playerID - 1].transform.position;
            GameObject g = trickCards[playerID - 1];
            g.GetComponent<Card>().cardValue = c;
            g.GetComponent<Card>().isFaceUp = true;
            g.GetComponent<Card>().viewCard();
            yield return StartCoroutine(MoveObject.use.Translation(g.transform, startPos, g.transform.position, 0.5f, MoveObject.MoveType.Time));
        }
    }

    public IEnumerator playMove(CardValue c, int playerID)
    {   
        playSound(1);   //the sound of card being placed
        yield return animateMove(c, playerID); //animate the card
        currentTrick.Add(new Move(c, playerID)); //creates a struct: <cardValue, playerID> and adds it to the trick
        
        //DECK TRACKING
        remainingCards[c.suit - 1].Remove(c.rank);
        usedCards[c.suit - 1].Add(c.rank);
        if (noCards[playerID - 1].Contains(c.suit)){
            noCards[playerID - 1].Remove(c.suit);
        }
        //PLAYER PROFILING
        //Case: played card but not the same suit as first card played in this trick
        if (currentTrick.Count == 2 && currentTrick[0].cardValue.suit != currentTrick[1].cardValue.suit){
            if (!noCards[playerID - 1].Contains(currentTrick[0].cardValue.suit)){
                noCards[playerID - 1].Add(currentTrick[0].cardValue.suit);
            }
        }
        //Case: Played card but neither the first card suit nor the suit of the third card
        if (currentTrick.Count == 3 && currentTrick[0].cardValue.suit != currentTrick[2].cardValue.suit){
            if (!noCards[playerID - 1].Contains(currentTrick[0].cardValue.suit)){
                noCards[playerID - 1].Add(currentTrick[0].cardValue.suit);
            }
            //Then, if they did not play the trump card suit
            if(currentTrick[2].cardValue.suit != trumpSuit && !noCards[playerID - 1].Contains(trumpSuit)){
                noCards[playerID - 1].Add(trumpSuit);
            }
        }

        if (currentTrick.Count == 3)
            StartCoroutine(evaluateTrick());
        else{
            playerToMove = nextPlayer(playerID);
            turnHandler();
        }
    }

    //Find who won the trick that just ended
    int getTrickWinner()
    {   
        // A rank 16 card beats everything, then rank 15, then the highest trump, then the highest
        // card of the lead suit.
        int winnerID = 0;
        for (int i = 0; i < 3; i++){
            if (currentTrick[i].cardValue.rank == 16)
                winnerID = currentTrick[i].playerID;
        }
        if (winnerID != 0)
            return winnerID;
        for (int i = 0; i < 3; i++){
            if (currentTrick[i].cardValue.rank == 15)
                winnerID = currentTrick[i].playerID;
        }
        if (winnerID != 0)
            return winnerID;
        // Ranks never reach 0, so maxRank 0 lets any trump win over the start value.
        int maxRank = 0, rank;
        //Otherwise the highest trump card wins
        for (int i = 0; i <= 2; i++){
            rank = currentTrick[i].cardValue.rank;
            if (currentTrick[i].cardValue.suit == trumpSuit && rank > maxRank){
                maxRank = rank;
                winnerID = currentTrick[i].playerID;
            }
        }
        if (winnerID != 0)
            return winnerID;
        //Else if neither of the cards is trump, look for card of the suit of first card played
        maxRank = currentTrick[0].cardValue.rank;
        winnerID = currentTrick[0].playerID;
        for (int i = 1; i <= 2; i++){
            rank = currentTrick[i].cardValue.rank;
            if (currentTrick[i].cardValue.suit == currentTrick[0].cardValue.suit && rank > maxRank){
                maxRank = currentTrick[i].cardValue.rank;
                winnerID = currentTrick[i].playerID;
            }
        }
        return winnerID;
    }

    //Perform actions to show, for how long to show, who won the trick, whether the game is over
    IEnumerator evaluateTrick()
    {
        int trickWinner = getTrickWinner();
        // getTrickWinner always returns 1..3 since the lead card wins if nothing beats it.
        tricksTaken[trickWinner - 1]++;
        trickHistory.Add(new List<Move>(currentTrick)); //add the trick to the history
        currentTrick.Clear();   //prepare for the next
        if (trickWinner == 3)
            playSound(3);   //win sound
        else
            playSound(4);   //lose sound
        yield return StartCoroutine(animateTrick(trickWinner));    //animate the trick
        updateScore();
        if (!isTerminal()) {
            // The trick winner leads the next trick.
            playerToMove = trickWinner;     //the player who won the trick is the first player of the next trick
            turnHandler();
        }
        else
            endGame();
    }
    void updateScore()
    {
        for (int i = 0; i < 3; i++)
        {
            scoreText[i].text = tricksTaken[i] + "/" + tricksRequired[i];
        }
    }
    //After end of trick, show previous cards for a second.
    //Then show animation of the three cards moving back to the player who won them
    //Repeat going clockwise
    IEnumerator animateTrick(int playerID)
    {
        yield return new WaitForSeconds(1f);
        hideTrickCards();
        GameObject g = createCard();
        Vector3 endPos = playerDummyCards[playerID - 1].transform.position;
        yield return StartCoroutine(MoveObject.use.TranslateTo(g.transform, endPos, 0.25f, MoveObject.MoveType.Time));
        Destroy(g);
    }

    bool isTerminal()
    {
        // A round ends after 10 tricks, the whole 30-card deck.
        if (tricksTaken.Sum() == 10)
            return true;
        return false;
    }
    void endGame()
    {
        int[] score = new int[3];
        int maxScore = 0;
        int maxScoreID = 0;
        for (int i = 0; i < 3; i++){
            // The score is tricks taken minus quota; scores sum to 0 since both totals are 10.
            score[i] = tricksTaken[i] - tricksRequired[i];
            // tricksTaken now sums to 0, so OnDestroy treats the round as unfinished and zeroes
            // it; the score is carried forward through ScoreCard instead.
            tricksTaken[i] = score[i];
            ScoreCard.addScore(score[i], i+1);
            // Only strictly positive scores count; all zeros gives maxScoreID 0, and a tie keeps
            // the lower player ID.
            if (score[i] > maxScore){
                maxScore = score[i];
                maxScoreID = i + 1;
            }
            scoreText[i].text = score[i].ToString();
        }
        if (maxScoreID == 0)
        {
            messageText.text = "Game Over! Perfect Play...";
            playSound(7);
        }
           
        else if (maxScoreID == 3)
        {
            messageText.text = "Game Over! You Win...";
            playSound(5);
        }
        else
        {
            messageText.text = "Game Over! You Lose...";
            playSound(6);
        }
        messageText.enabled = true;
        StartCoroutine(closeGame());
    }

    //Wait for 5 seconds and close the game
    public IEnumerator closeGame()
    {
        yield return new WaitForSeconds(5f);
        //End of game! Return to score card scene
        SceneManager.LoadScene("ScoreCard");
    }

    //Play the sound indicated by the index
    public void playSound(int index)
    {
        GameObject.Find("SoundsManager").GetComponent<SoundManager>().Play(index);
    }

    //At the end of game reset the tricks taken to zero
    private void OnDestroy()
    {
        // isTerminal is true only while tricksTaken sums to 10.
        if (!isTerminal())   //only do this if user quits in between an in-progress game
            tricksTaken = new int[3] {0,0,0};
    }
}
