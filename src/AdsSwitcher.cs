/*
 * Toggles the global FMod.Ads.EnableInterAndBanner flag from a button and relabels the button with
 * the new state.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdsSwitcher : MonoBehaviour
{
    [SerializeField]
    private Text buttonText;

    public void OnEnable()
    {
        UpdateText();
    }

    public void Switch()
    {
        FMod.Ads.EnableInterAndBanner = !FMod.Ads.EnableInterAndBanner;
        UpdateText();
    }

    private void UpdateText()
    {
        // Concatenating a bool gives "Ads: True" or "Ads: False".
        buttonText.text = "Ads: " + FMod.Ads.EnableInterAndBanner;
    }
}
