using System;
using GetSocialSdk.Core;
using UnityEngine;

public static class SocialActionHandler
{
    /// <summary>
    /// The game has no action type of its own: the action is logged and the callback called.
    /// </summary>
    public static void Handle(GetSocialAction action, Action callback)
    {
        Debug.LogFormat("GetSocial action: {0}", action.Type);
        callback?.Invoke();
    }
}
