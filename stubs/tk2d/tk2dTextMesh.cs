// Stand-in for the 2D toolkit's text mesh: the text set, and the text committed to the mesh (what is shown).
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {
	[SerializeField]
	private string _text = string.Empty;
	[SerializeField]
	private string committedText = string.Empty;

	// Setting the text does not show it yet: Commit does, or the next frame's Update.
	public string text {
		get { return this._text; }
		set { this._text = value ?? string.Empty; }
	}

	// The text the mesh shows.
	public string CommittedText {
		get { return this.committedText; }
	}

	public void Commit() {
		this.committedText = this._text;
	}

	// A text changed and not committed is committed in the next frame, as the toolkit does.
	private void Update() {
		if (this.committedText != this._text) {
			this.Commit();
		}
	}
}
