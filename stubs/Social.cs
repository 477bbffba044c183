// Stand-in for the Facebook and Twitter plugins: a post is printed, not sent, and on Android it
// raises the plugin's success event. The iOS events are declared; nothing here raises them.
using System;

public static class SocialNetworkingManager
{
#pragma warning disable 67
    public static event Action facebookDialogCompleted;
    public static event Action twitterPost;
#pragma warning restore 67
}

public static class FacebookAndroidManager
{
    public static event Action dialogDidSucceedEvent;

    internal static void dialogDidSucceed()
    {
        if (dialogDidSucceedEvent != null)
            dialogDidSucceedEvent();
    }
}

public static class TwitterAndroidManager
{
    public static event Action<object> requestSucceededEvent;

    internal static void requestSucceeded(object response)
    {
        if (requestSucceededEvent != null)
            requestSucceededEvent(response);
    }
}

public static class FacebookAndroid
{
    public static void showPostDialog(string title, string message, string image)
    {
        Console.WriteLine("[FacebookAndroid] post \"" + title + "\" \"" + message + "\"");
        FacebookAndroidManager.dialogDidSucceed();
    }
}

public static class TwitterAndroid
{
    public static void postUpdate(string status)
    {
        Console.WriteLine("[TwitterAndroid] post \"" + status + "\"");
        TwitterAndroidManager.requestSucceeded(status);
    }
}
