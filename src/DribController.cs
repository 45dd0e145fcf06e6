/*
 * Each frame, moves one chosen mesh vertex to the negated velocity. The velocity is either set by
 * hand or read from the Rigidbody2D and scaled by mul, so the mesh stretches against the direction
 * of motion.
 */
using UnityEngine;

public class DribController : MonoBehaviour {

	public Mesh mesh;
	public MeshFilter mf;
	private Rigidbody2D rb;
	public Vector2 vel;
	public bool isAutoVelocity;
	[Range(0.0f,1.0f)] public float mul;

	Vector3[] vertex;
	public int chosen = 0;

	void Start ()
	{
		mf = GetComponent<MeshFilter> ();
		mesh = mf.mesh;
		rb = GetComponent<Rigidbody2D> ();
		// Randomizes the first child's particle delay and emission rate so that copies do not emit
		// in step.
		transform.GetChild (0).GetComponent<ParticleSystem> ().startDelay = Random.Range (0, 10) ;
		transform.GetChild (0).GetComponent<ParticleSystem> ().emissionRate = Random.Range (0.01f, 0.1f);
	}
	
	void Update ()
	{
		if(isAutoVelocity)
		{
			vel = rb.velocity * mul;
		}
		vertex = mesh.vertices;

		//поворот(позиция) спрайта(подчеркнутый центр)
		vertex[chosen] = new Vector3 (-vel.x, -vel.y, vertex [chosen].z);
		
		mesh.vertices = vertex;
	}
}
