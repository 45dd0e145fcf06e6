/*
 * Runs a deferred global restart. Invoke waits one frame end, and keeps waiting while Block is in
 * effect. It then sends Restart to every GameObject holding a Restartable, reaching each component
 * there that has that method. Equipping a good unblocks it.
 */
using UnityEngine;
using System.Collections;

public class Restartable : MonoBehaviour {

	private const string METHOD = "Restart";

	private static bool block = false;

	public void Start() {
		Messenger.AddListener("Soomla:GoodEquipped", Unblock);
	}

	public static void Invoke() {
		GameObject.FindObjectOfType<Restartable>().TryToRestart();
	}

	public void TryToRestart() {
		StartCoroutine(DelayRestart());
	}

	public IEnumerator DelayRestart() {
		yield return new WaitForEndOfFrame();
		while (block) {
			yield return new WaitForEndOfFrame();
		}
		Restartable[] restartable = (Restartable[]) FindObjectsOfType(typeof(Restartable));
		foreach (Restartable r in restartable) {
			r.SendMessage(METHOD);
		}
	}
	
	public static void Block() {
		block = true;
	}
	
	public static void Unblock() {
		block = false;
	}
}
