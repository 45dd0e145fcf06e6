/*
 * A pooled worm that slides across the screen at seed speed and wraps from edge to edge. Touching
 * something starts the death sequence once per Reset.
 */
using UnityEngine;

public class WormObstacle : DynamicObstacle {

	private Transform me;

	private float speed;

	private float distanceLength;

	private float side;

	private float distance;
	
	public int[] faces;
	
	public tk2dSprite face;
	
	private bool restart;

	public override void Reset() {
		base.Reset();
		me = transform;
		face = transform.GetChild(0).GetComponent<tk2dSprite>();
		face.SetSprite(faces[Random.Range(0, faces.Length)]);
		// The float's sign gives -1 or 1 (Sign(0) is 1) and sets the direction.
		side = Mathf.Sign(Random.Range(-1f, 1f));
		speed = seed * side;
		distanceLength = ScreenUtil.Width;
		restart = true;
		Wrap();
	}

	protected override void OnUpdate() {
		if (limit.Up < me.position.y) {
			Remove();
		}
		me.Translate(new Vector3(speed, 0, 0) * Time.deltaTime);
		distance -= Mathf.Abs(speed * Time.deltaTime);
		if (distance < -2) {
			Wrap();
		}
	}	
	
	private void Wrap() {		
		if (!restart) {
			Remove();
		}
		// The worm starts 1.25 screen widths out on the side it moves away from and wraps after
		// travelling 2.5 widths plus 2. For a width of 5, it runs from x=-6.25 to about 8.25. Once
		// DeadSeq has run, the next wrap removes it.
		me.position = new Vector3(-distanceLength * side * 1.25f, me.position.y, 0);
		distance = distanceLength * 2.5f;
	}
	
	protected override void OnTrigger(Collider2D other) {
		SendMessage("DeadSeq");
	}

	protected override void OnCollision(Collision2D other) {
		SendMessage("DeadSeq");
	}
	
	private void DeadSeq() {
		if (restart) {
			restart = false;
			MainController.SetDead();
			new GameObject().AddComponent<AnimationAmperage>().Play(GameObject.FindObjectOfType<PlayerController>(), this);
			GooglePlayManager.AddCatched("achievement_death_from_light", 1);
			SendMessage("PlaySFX");
		}
	}
}
