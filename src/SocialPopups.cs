using System;
using GetSocialSdk.Ui;

public static class SocialPopups
{
    /// <summary>
    /// Lets each GetSocial UI action go on.
    /// </summary>
    public static void UiActionListener(UiAction action, Action pendingAction)
    {
        pendingAction();
    }
}
