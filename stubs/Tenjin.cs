// Stand-in for the Tenjin attribution SDK: logs each event it is sent.
using UnityEngine;

public static class Tenjin
{
    public static BaseTenjin getInstance(string apiKey) => new BaseTenjin();
}

public class BaseTenjin
{
    public void Connect() => Debug.Log("Tenjin: connected");

    public void SendEvent(string eventName) => Debug.Log("Tenjin event: " + eventName);

    public void SendEvent(string eventName, string eventValue) => Debug.Log($"Tenjin event: {eventName} {eventValue}");
}
