using System;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

public static class SocialButtonController
{
    public static event Action OnLoggedIntoFacebook;

    /// <summary>
    /// Logs in unless logged in; when verbose, says a failed login.
    /// </summary>
    public static void TryLoginToFacebook(bool verbose)
    {
        if (FB.IsLoggedIn)
        {
            OnLoggedIntoFacebook?.Invoke();
            return;
        }

        FB.LogInWithReadPermissions(new List<string> { "public_profile" }, result =>
        {
            if (FB.IsLoggedIn)
            {
                OnLoggedIntoFacebook?.Invoke();
            }
            else if (verbose)
            {
                Debug.LogWarning("Facebook login failed: " + result.Error);
            }
        });
    }
}
