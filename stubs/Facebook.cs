// Stand-in for the Facebook sign-in SDK: logs in at once and calls back without error.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public interface ILoginResult
    {
        string Error { get; }
    }

    public static class FB
    {
        private class LoginResult : ILoginResult
        {
            public string Error => null;
        }

        public static bool IsLoggedIn { get; private set; }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, Action<ILoginResult> callback)
        {
            IsLoggedIn = true;
            UnityEngine.Debug.Log("Facebook: logged in");
            callback(new LoginResult());
        }
    }
}
