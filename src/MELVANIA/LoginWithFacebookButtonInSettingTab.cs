/*
 * Shows a Facebook login button in settings only while the SDK reports no login, and hides it once
 * the controller signals a successful login.
 */
namespace MELVANIA {
    public class LoginWithFacebookButtonInSettingTab : UnityEngine.MonoBehaviour {
		#region fields
		
		[UnityEngine.SerializeField]
		private UnityEngine.GameObject button;
		
		#endregion
		
		public void OnEnable () {
			// When already logged in, no handler is added; the unconditional removal in OnDisable
			// is then a harmless no-op.
			if (Facebook.Unity.FB.IsLoggedIn) {
				button.SetActiveExtend( false );
			}
			else {
				button.SetActiveExtend( true );
				SocialButtonController.OnLoggedIntoFacebook += SocialButtonController_OnLoggedIntoFacebook;
			}
		}
		
		public void OnDisable () {
			SocialButtonController.OnLoggedIntoFacebook -= SocialButtonController_OnLoggedIntoFacebook;
		}
		
		public void OnTapped () {
			// Not verbose: a failed login is not logged.
			SocialButtonController.TryLoginToFacebook( false );
		}
		
		private void SocialButtonController_OnLoggedIntoFacebook () {
			button.SetActiveExtend( false );
		}

	}
}
