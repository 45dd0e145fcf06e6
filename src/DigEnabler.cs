using UnityEngine;

public class DigEnabler : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        D2D_DestructibleSprite ds = GetComponent<D2D_DestructibleSprite>();
        // Passes the destructible sprite's alpha mask and its scale and offset to the ground
        // texture, so dug areas show through it as well.
        Material m1 = GetComponentInChildren<GroundTexture>().material;
        Material m2 = this.GetComponent<SpriteRenderer>().material;
        
        m1.SetTexture("_AlphaTex", ds.AlphaTex);
        m1.SetVector("_AlphaScale", m2.GetVector("_AlphaScale"));
        m1.SetVector("_AlphaOffset", m2.GetVector("_AlphaOffset"));

	}
	
    void OnBecameVisible()    {   }
}
