/*
 * Instantiates a prefab under a parent, optionally overriding its world or local position.
 */
namespace MELVANIA {
    public class SpawnPrefab : UnityEngine.MonoBehaviour {
		
		#region fields
		
		[UnityEngine.SerializeField]
		private UnityEngine.GameObject prefabObject;
		
		[UnityEngine.SerializeField]
		private UnityEngine.Transform parentTransform;
		
		[UnityEngine.Space]
		[UnityEngine.SerializeField]
		private bool setPosition;
		
		[UnityEngine.SerializeField]
		private bool isWorldPosition;
		
		[UnityEngine.SerializeField]
		private UnityEngine.Vector3 position;

		#endregion

		public void Spawn () {
			if (setPosition) {
				var spawnedObject = UnityEngine.Object.Instantiate(prefabObject, parentTransform);
				// Example: with position (1,0,0) and an unrotated, unscaled parent at (5,0,0),
				// world mode lands at (1,0,0) and local mode at (6,0,0).
				if (isWorldPosition) {
					spawnedObject.transform.position = position;
				}
				else {
					spawnedObject.transform.localPosition = position;
				}
			}
			else {
				// Here the flag keeps the prefab's world transform when true; when false, its
				// transform is treated as local to the parent.
				UnityEngine.Object.Instantiate(prefabObject, parentTransform, isWorldPosition);
			}
		}
		
	}
}
