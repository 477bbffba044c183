// Stand-in for the ad service's banner: no ad is shown; it keeps whether the banner is still up.
using System;

public static class AdBanner
{
    public static bool visible = true;

    public static void destroyBanner()
    {
        visible = false;
        Console.WriteLine("[AdBanner] banner destroyed");
    }
}
