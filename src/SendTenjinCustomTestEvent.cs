/*
 * When SendTestEvent is called, sends a custom "Test" event through InitTenjin.TenjinInstance.
 */
using UnityEngine;

public class SendTenjinCustomTestEvent : MonoBehaviour
{
	public void SendTestEvent()
    {
        InitTenjin.TenjinInstance.SendEvent("Test");
    }
}
