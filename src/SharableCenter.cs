using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Contents waiting to be shared.
/// </summary>
public static class SharableCenter
{
    private static List<SharableContent> waitingContents = new List<SharableContent>();

    /// <summary>
    /// False for a content equal to one already waiting.
    /// </summary>
    public static bool TryAddSharableContent(SharableContent content)
    {
        if (waitingContents.Exists(waiting => waiting.Message == content.Message))
        {
            return false;
        }

        waitingContents.Add(content);
        Debug.LogFormat("Sharable content added: {0}", content.Message);
        return true;
    }
}
