/*
 * The player root. Awake checks that the required parts are assigned. The best depth reached is
 * kept as static anti-cheat points. Restart resets the position, children, collider and bubble.
 * SetBody attaches body prefabs with their joints bound to the player's Rigidbody2D, and
 * collisions play impact sounds.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerController : MonoBehaviour {

	public const string TAG = "Player";

	public Vector3 startPosition = new Vector3 (0, 10, 0);

	private Rigidbody2D rigidBody;
	
	public PlayerBody body;
	
	public PlayerIcon icon;

	public PlayerSkeleton skeleton;
	
	public PlayerAmperage amperage;
	
	public PlayerSymbol symbol;

	private static ObscuredInt points;

	private Bubble bubble;

	private Transform sprite;
	
	public GAMESfxMultiPlayer sfx;

	public static ObscuredInt Points {
		get { return points; }
	}
	
	public Transform transform;

	private void Awake() {
		transform = GetComponent<Transform>();
		if (body == null) {
			throw new Exception("Player need a body");
		}
		if (icon == null) {
			throw new Exception("Player need a icon");
		}
		if (skeleton == null) {
			throw new Exception("Player need a skeleton");
		}
		bubble = GameObject.FindObjectOfType<Bubble>();
		sfx = GetComponent<GAMESfxMultiPlayer>();
	}

	private void Start() {
		rigidBody = GetComponent<Rigidbody2D>();
		rigidBody.centerOfMass = Vector2.zero;
	}

	public void Restart() {
		enabled = true;
		points = 0;
		transform.position = startPosition;
		transform.eulerAngles = Vector3.zero;
		// Destroy takes effect only at frame end, so each child is detached first. Without that,
		// childCount would not drop and the loop would not end.
		while(transform.childCount > 0) {
			Transform child = transform.GetChild(0);
			child.parent = null;
			GameObject.Destroy(child.gameObject);
		}
		GetComponent<CircleCollider2D>().enabled = true;
		GetComponent<CircleCollider2D>().isTrigger = false;
		bubble.GetComponent<Renderer>().enabled = true;
		bubble.transform.GetChild(0).gameObject.SetActive(true);
		bubble.gameObject.SetActive(true);
	}

	public void SetBody(PlayerBody prefab, int order = -1) {
		PlayerBody body = Instantiate(prefab);
		body.transform.parent = transform;
		body.transform.localPosition = new Vector3();
		body.transform.eulerAngles = Vector3.zero;
		// A body without its own Rigidbody2D is connected by binding every unbound joint under the
		// player to the player's Rigidbody2D.
		if (body.GetComponent<Rigidbody2D>() == null) {
			AnchoredJoint2D[] joints = GetComponentsInChildren<AnchoredJoint2D>();
			foreach (AnchoredJoint2D joint in joints) {
				if (joint.connectedBody == null) {
					joint.connectedBody = rigidBody;
				}
			}
		} else {
			body.GetComponent<AnchoredJoint2D>().connectedBody = rigidBody;
		}
		if (order != -1) {
			body.GetComponent<tk2dSprite>().SortingOrder = order;
			tk2dSprite[] sprites = GetComponentsInChildren<tk2dSprite>();
			foreach(tk2dSprite sprite in sprites) {
				sprite.SortingOrder = order;
			}
		}
	}
	
	private void Update() {
		points = DistanceToPoints(points, transform.position.y);
	}
	
	public static int DistanceToPoints(int previous, float distance) {
		// Points are depth, -y, in whole units: y = -12.37 gives floor(123.7)/10 = 12. Points
		// never fall below previous.
		return Mathf.Max(Mathf.FloorToInt(-distance * 10) / 10, previous);
	}
	
	/// <summary>
	/// This is the inverse of DistanceToPoints apart from the dropped fraction: 12 points map to y
	/// = -12.
	/// </summary>
	public static int PointsToDistance(int points) {
		return -points;
	}

	void OnCollisionEnter2D (Collision2D c) {
        if (MainController.isDead) {
            return;
        }
		// Passes the squared relative speed scaled down, so a speed of 5 passes 0.25.
		sfx.Play(c.relativeVelocity.sqrMagnitude * 0.01f);
    }
}
