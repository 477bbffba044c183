// Stand-in for the Etcetera plugin (native alerts, web view, mail, review and progress dialogs on
// Android and iOS): nothing is opened; each request is printed, and the open alert is kept until
// one of its buttons is pressed (by the host or a test).
using System;

public static class EtceteraAndroid
{
    /// <summary>The open alert's buttons, or null when no alert is open.</summary>
    public static string[] alertButtons;
    public static bool isProgressDialogShown;

    public static void showAlert(string title, string message, string positiveButton, string negativeButton)
    {
        alertButtons = new string[] { positiveButton, negativeButton };
        Console.WriteLine("[EtceteraAndroid] alert \"" + title + "\" \"" + message + "\" [" + positiveButton + "] [" + negativeButton + "]");
    }

    /// <summary>Presses a button of the open alert, which raises alertButtonClickedEvent with its text.</summary>
    public static void pressAlertButton(string button)
    {
        if (alertButtons == null || Array.IndexOf(alertButtons, button) < 0)
        {
            Console.WriteLine("[EtceteraAndroid] no open alert has the button " + button);
            return;
        }
        alertButtons = null;
        EtceteraAndroidManager.alertButtonClicked(button);
    }

    public static void showWebView(string title, string url)
    {
        Console.WriteLine("[EtceteraAndroid] showWebView " + title + " " + url);
    }

    public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML)
    {
        Console.WriteLine("[EtceteraAndroid] showEmailComposer " + toAddress + " " + subject);
    }

    public static void resetAskForReview()
    {
        Console.WriteLine("[EtceteraAndroid] resetAskForReview");
    }

    public static void askForReviewNow(string title, string message, string packageName)
    {
        Console.WriteLine("[EtceteraAndroid] askForReviewNow " + title + " " + packageName);
    }

    public static void showProgressDialog(string title, string message)
    {
        isProgressDialogShown = true;
    }

    public static void hideProgressDialog()
    {
        isProgressDialogShown = false;
    }
}

public static class EtceteraAndroidManager
{
    public static event Action<string> alertButtonClickedEvent;

    internal static void alertButtonClicked(string button)
    {
        if (alertButtonClickedEvent != null)
            alertButtonClickedEvent(button);
    }
}

/// <summary>The iOS side: the alert is printed.</summary>
public static class EtceteraBinding
{
    public static void showAlertWithTitleMessageAndButtons(string title, string message, string positiveButton, string negativeButton)
    {
        Console.WriteLine("[EtceteraBinding] alert \"" + title + "\" \"" + message + "\" [" + positiveButton + "] [" + negativeButton + "]");
    }
}
