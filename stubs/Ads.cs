// Stand-ins for the game's ad plug-ins (AdMob banner, rewarded video, popup ad): no ad is shown; each prints what it is
// asked to do. A rewarded video is always ready, and DisplayAd plays it through to videoCompleted.
using System;

public static class TPAdmobManager
{
    public static void HideBanner()
    {
        Console.WriteLine("Ads: banner hidden");
    }
}

public static class TPVideoManager
{
    public static event Action videoCompleted;

    public static bool IsVideoAvailable()
    {
        return true;
    }

    public static void DisplayAd()
    {
        Console.WriteLine("Ads: rewarded video played");
        videoCompleted?.Invoke();
    }
}

public static class PopupAdManager
{
    public static void ShowPopupAd()
    {
        Console.WriteLine("Ads: popup ad shown");
    }
}
