/// <summary>
/// Records one play in a trick: the card and its player's ID.
/// </summary>
public struct Move
{
    public int playerID;
    public CardValue cardValue;
    public Move(CardValue c, int pID)
    {
        playerID = pID;
        cardValue = c;
    }
}
