// Stand-in for the 2D toolkit's text mesh: the text it shows.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {
	[SerializeField]
	private string _text = string.Empty;

	public string text {
		get { return this._text; }
		set { this._text = value ?? string.Empty; }
	}

	// Nothing is drawn here, so there is no mesh to bring up to date.
	public void Commit() {
	}
}
