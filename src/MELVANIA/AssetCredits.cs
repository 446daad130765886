/*
 * Asset holding a serialized list of credit entries, created from the editor's asset menu.
 */
namespace MELVANIA {
		
	[UnityEngine.CreateAssetMenu( fileName = "AssetCredits", menuName = "Idle Balls/AssetCredits" )]
	public class AssetCredits : UnityEngine.ScriptableObject {
		[UnityEngine.SerializeField]
		public System.Collections.Generic.List<AssetCredit> assets;
	}
	
}
