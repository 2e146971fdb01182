/// <summary>
/// One beat's rank kept in a round's rank list.
/// </summary>
public class WrappedInt
{
    public int nRank;
}
