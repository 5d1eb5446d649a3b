/// <summary>
/// One rotation of ad networks that ZalrefenSdk.ShowSequence steps through, with up to two
/// fallbacks for a network that has nothing to show.
/// </summary>
[System.Serializable]
public class AdSequence
{
    public AdNetwork[] adSequence;
    public AdNetwork failOver, failOver2;

    /// <summary>
    /// When set, the first call to show this sequence shows nothing.
    /// </summary>
    public bool skipFirst;

    /// <summary>
    /// Index in adSequence of the next network to show.
    /// </summary>
    public int Count;

    private bool read;

    /// <summary>
    /// True on its first read only.
    /// </summary>
    public bool IsFirst
    {
        get
        {
            bool first = !read;
            read = true;
            return first;
        }
    }
}
