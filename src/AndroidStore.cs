/// <summary>
/// The store the Android build is for. GooglePlay comes first, so it is the default.
/// </summary>
public enum AndroidStore
{
    GooglePlay,
    Amazon
}
