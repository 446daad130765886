/*
 * Registers itself with Appodeal as the MREC callback listener when Init is called, but every
 * handler is empty, so loads, failures, clicks, shows and expiry change nothing here.
 */
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;

namespace FMod
{
    public class AppodealMREC : MonoBehaviour, IMrecAdListener
    {
        public void Init()
        {
            Appodeal.setMrecCallbacks(this);
        }

        public void onMrecClicked()
        {
        }

        public void onMrecExpired()
        {
        }

        public void onMrecFailedToLoad()
        {
        }

        public void onMrecLoaded(bool isPrecache)
        {
        }

        public void onMrecShown()
        {
        }
    }
}
