namespace TELRANOR {
	public class FormatedText : UnityEngine.MonoBehaviour {
		#region fields
		
		[UnityEngine.SerializeField]
		private UnityEngine.UI.Text text;
		
		[UnityEngine.SerializeField]
		private string format = "{0}";
		
		#endregion
		
		public void SetText ( string value ) {
			text.text = string.Format( format, value );
		}
		
	}
}
