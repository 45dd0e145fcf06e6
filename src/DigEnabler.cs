/*
 * At Start, copies the destructible sprite's alpha texture, and the sprite material's alpha scale
 * and offset, into a child GroundTexture material so both use the same alpha values.
 */
using UnityEngine;

public class DigEnabler : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        D2D_DestructibleSprite ds = GetComponent<D2D_DestructibleSprite>();
        Material groundMaterial = GetComponentInChildren<GroundTexture>().material;
        Material spriteMaterial = this.GetComponent<SpriteRenderer>().material;
        
        groundMaterial.SetTexture("_AlphaTex", ds.AlphaTex);
        groundMaterial.SetVector("_AlphaScale", spriteMaterial.GetVector("_AlphaScale"));
        groundMaterial.SetVector("_AlphaOffset", spriteMaterial.GetVector("_AlphaOffset"));

	}
	
    void OnBecameVisible()    {   }
}
