/*
 * Shows the player's ad coin count as text, refreshing on enable and whenever the player data
 * raises its ad coins change event while enabled.
 */
namespace MELVANIA {
    public class CurrentAdCoinsDisplayer : UnityEngine.MonoBehaviour {
		#region fields
		
		[UnityEngine.SerializeField]
		private TELRANOR.FormatedText formatedText;
		
		#endregion
		
		public void OnEnable () {
			// Refreshes before subscribing, so changes made while disabled show at once.
			UpdateView();
			PlayerData.OnAdCoinsChanged += PlayerData_OnAdCoinsChanged;
		}

		public void OnDisable () {
			PlayerData.OnAdCoinsChanged -= PlayerData_OnAdCoinsChanged;
		}
		
		private void PlayerData_OnAdCoinsChanged () {
			UpdateView();
		}
		
		private void UpdateView () {
			var playerData = Entry.Instance.playerDataObject.Data;
			var count = playerData.AdCoins;
			formatedText.SetText( count.ToString() );
		}
		
	}
}
