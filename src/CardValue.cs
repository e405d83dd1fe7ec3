/// <summary>
/// Only hearts and spades have a seven, so the deck is 30 cards.
/// </summary>
public struct CardValue
{
    //There are four suits:
    //1 = diamonds, 2 = clubs, 3 = hearts, 4 = spades
    //Rank 7 is 7 (if sevens are low); if sevens are high the 7 of hearts is 16 and the 7 of spades is 15
    //Rank 8 is 8, 9 is 9, 10 is 10, 11 is J, 12 is Q, 13 is K, 14 is A
    public int suit;
    public int rank;

    /// <summary>
    /// No range check; callers must pass a suit of 1..4 and a rank the sprite table maps.
    /// </summary>
    public CardValue(int s, int r)
    {
        suit = s;
        rank = r;
    }
}
