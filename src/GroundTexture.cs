/*
 * Exposes the SpriteRenderer's material, fetched anew on every read.
 */
using UnityEngine;

public class GroundTexture : MonoBehaviour {
	public Material material {
		get {
			return gameObject.GetComponent <SpriteRenderer> ().material;
		}
	}
}
