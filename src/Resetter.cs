using System;
using UnityEngine;

/// <summary>
/// A button that starts the game's counters again.
/// </summary>
public class Resetter : MonoBehaviour
{
    public static event Action OnReset;
    public static event Action OnAfterReset;

    public void ResetGame()
    {
        OnReset?.Invoke();
        OnAfterReset?.Invoke();
    }
}
