using UnityEngine;

public static class SetActiveExtension
{
    /// <summary>
    /// Sets the state only when it differs.
    /// </summary>
    public static void SetActiveExtend(this GameObject gameObject, bool active)
    {
        if (gameObject.activeSelf != active)
        {
            gameObject.SetActive(active);
        }
    }
}
