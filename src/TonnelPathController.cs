/*
 * Place positions and enables the path. Its life timer counts down only while isLife is false and
 * the game is unpaused.
 */
using UnityEngine;

public class TonnelPathController : MonoBehaviour {
	
	private bool isLife;
	
	private float life = 10f;
	
	public void Place(Vector3 poz){
		isLife = true;
		transform.position = poz;
		enabled = true;
	    }
   void Start(){
   }
    
	void Update () {
		
		if(MainController.isPause){
			return;
		}
		if(isLife){
			return;
		}
		life-=Time.deltaTime;
		
	}
}
