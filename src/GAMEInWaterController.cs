/*
 * Keeps a body alive while it is in water and counts down a survival timer while it is out. Each
 * frame Update adds drag and an upward force while inWater is set, and refills the timer up to
 * maxLifeWithoutWater. Out of water it removes the drag and drains the timer toward zero. At zero,
 * Die hides the bubble, turns the collider into a trigger and disables digging input. Start calls
 * Restart to fill the timer, so maxLifeWithoutWater must be set before then.
 */
using UnityEngine;

public class GAMEInWaterController : MonoBehaviour
{
	private Rigidbody2D rigidBody;
	private WaterController waterControl;
	private Vector3 waterForce;
	private Bubble bubble;
	
	//Global
	public bool isPlayerOnCenter;
	public bool inWater;
	public float forceToPoint;
	public float maxLifeWithoutWater; //Максимальное время без воды
	public float remainToDieWithoutWater; //Осталось времени выжить без воды
	
	// Use this for initialization
	private void Start ()
	{
		rigidBody = GetComponent<Rigidbody2D> ();
		waterControl = FindObjectOfType<WaterController> ();
		bubble = FindObjectOfType<Bubble> ();
		Restart ();
	}

	public void Restart()
	{
		remainToDieWithoutWater = maxLifeWithoutWater;
	}
		
	private void Update ()
	{
		InWaterPhysicCorrection ();	
	}
	
	private void InWaterPhysicCorrection ()
	{
		if (inWater) {
			rigidBody.drag = 1;
			// With isPlayerOnCenter set, the push grows with depth below waterCenterY and is zero
			// at or above that line: 2 units below with forceToPoint 5 gives 10. Otherwise the
			// push is a constant forceToPoint.
			float force = isPlayerOnCenter ? Mathf.Max (waterControl.waterCenterY - transform.position.y, 0) * forceToPoint : forceToPoint;
			waterForce = new Vector3 (0, force, 0);
			Debug.DrawLine (transform.position, transform.position + waterForce, Color.green);
			// Multiplied by deltaTime so the push added each frame follows the frame's length.
			rigidBody.AddForce (waterForce * Time.deltaTime);
			remainToDieWithoutWater = Mathf.Min (remainToDieWithoutWater + Time.deltaTime, maxLifeWithoutWater);
		}
				else {
						rigidBody.drag = 0;
			remainToDieWithoutWater = Mathf.Max (remainToDieWithoutWater - Time.deltaTime, 0);
				}
		// The exact comparison holds because the Max clamp above lands the timer on zero. Die runs
		// again on every frame while the timer stays there.
		if (remainToDieWithoutWater == 0) {
						Die ();
				}
		}
		
		private void Die ()
		{
		bubble.GetComponent<Renderer>().enabled = false;
		bubble.transform.GetChild(0).gameObject.SetActive(false);
		GetComponent<CircleCollider2D>().isTrigger = true;
		FindObjectOfType<TouchDigging>().enabled = false;
	}
	
}
