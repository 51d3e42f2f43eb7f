/// <summary>
/// Ad settings: the state AdManager acts on, the banner flag, the store links and the coins a
/// watched video gives.
/// </summary>
public class AdConstants
{
    public enum States
    {
        OnBecomeActive,
        OnMainMenu,
        OnPlaying,
        OnRewarded
    }

    public static States currentState = States.OnBecomeActive;

    /// <summary>
    /// The banner shows only while this is 1.
    /// </summary>
    public static int shouldBannerShowInMatch = 1;

    public static string packageName = "com.example.tagfighter";
    public static string developerAccountLink = "https://play.google.com/store/apps/developer?id=Example+Studio";

    public static int rewardedVideoCoins = 100;
}
