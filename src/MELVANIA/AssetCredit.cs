namespace MELVANIA {
	
	/// <summary>
	/// One credited asset and its author.
	/// </summary>
	[System.Serializable]
	public class AssetCredit {
		public string asset;
		public string author;
	}
	
}
