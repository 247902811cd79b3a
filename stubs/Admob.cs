// Stand-in for the AdMob ad plugin: it shows no ads and prints what it would show.
using UnityEngine;

public class Admob
{
    public static void showBanner() { Engine.Print("ad: show banner"); }

    public static void hideBanner() { Engine.Print("ad: hide banner"); }

    public static void showInterBanner() { Engine.Print("ad: show interstitial"); }
}
