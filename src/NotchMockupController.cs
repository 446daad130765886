/*
 * At Start, shows the notch mockup object only when the play field reports a notch.
 */
using UnityEngine;

public class NotchMockupController : MonoBehaviour
{
    [SerializeField]
    private GameObject notch;

    /************************************/

    public void Start()
    {
        notch.SetActiveExtend(Entry.Instance.playField.HasNotch);
    }
}
