using UnityEngine;

public class PlayField : MonoBehaviour
{
    /// <summary>
    /// The safe area is shorter than the screen.
    /// </summary>
    public bool HasNotch => Screen.safeArea.height < Screen.height;
}
