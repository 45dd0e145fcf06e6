/*
 * Animates a mesh by pushing either its vertices or its UVs away from randomly chosen pole
 * vertices whose strength oscillates over time. Awake caches the original vertices and copies the
 * UVs into uv2 as a rest reference. Reset picks morphPoints poles and gives each one a random
 * shift, time offset, period and amplitude in shifts. Each Update runs either VertexMorph, which
 * moves vertices and rebuilds uv2 from their x/z position, or UvMorph, which moves uv. Both
 * methods spring values back toward rest and advance each pole's oscillation through AnimateShift.
 */
using UnityEngine;

public class MeshWaveDeform : MonoBehaviour {

	private Mesh mesh;
	private MeshFilter meshFilter;
	private Vector3[] origins;
	private Vector3[] verticles;
	private Vector2[] uv;
	private Vector2[] uv2;
	private Color[] colors;
	private Vector4[] shifts;  // x - shift, y - timeshift, z - period, w - amplitude
	private bool isVerticleMorphing;

	public bool isVertexMorphing;

	//параметры по умолчанию включают в себя все параметры
	public VertexInspector initialVal;

	public bool isResetPoints;
	public int morphPoints;
	public int[] poles;
	public float scale;
	[Range(0.0f,1.0f)]public float forceY;

	public VertexInspector check;
	public bool isNotRenew;
	public bool isWriteVertex;

    void Awake()
    {
        meshFilter = GetComponent<MeshFilter>();
        mesh = meshFilter.mesh;
        origins = mesh.vertices;
        // Copies the original UVs into the second channel so that UvMorph has a rest position to
        // spring back toward.
        mesh.uv2 = mesh.uv;
        uv = mesh.uv;
        uv2 = mesh.uv2;
        for (int i = 0; i < uv2.Length; i++) uv2[i] = new Vector2(uv2[i].x, -uv2[i].y); //Reflects uv2 vertical
        // One entry per vertex, all zero at first; a zero x marks a vertex that is not a pole, and
        // AnimateShift skips it.
        shifts = new Vector4[mesh.vertexCount];
        isVerticleMorphing = isVertexMorphing;
    }

  	void Start () {
		Reset ();
	}
	

	private void Reset()
	{
		poles = new int[morphPoints];
		morphPoints = Mathf.Clamp (morphPoints, 0, mesh.vertexCount);
        // Poles are drawn with replacement, so the same vertex can be picked twice; it then keeps
        // only the last random values but appears twice in poles.
        for (int i = 0, element; i < morphPoints; i++)
        {
            element = Random.Range(0, mesh.vertexCount);
            // Abs keeps the range symmetric even when dimension is negative.
            float dim = Mathf.Abs(initialVal.dimension);

            shifts[element].x = Random.Range(-dim, dim);
            shifts[element].y = Random.Range(0.0f, initialVal.timeShift);
            // Only pole vertices get shifts; the 0.01 floor keeps the period, a divisor in
            // AnimateShift, above zero.
            shifts[element].z = Random.Range(0.01f, initialVal.period);
            shifts[element].w = Random.Range(0.01f, initialVal.amplitude);
            poles[i] = element;
        }
        // Clearing the flag means a reset requested from the Inspector runs only once.
        isResetPoints = false;
	}
	
	
	void Update () {

		// The mode captured in Awake wins: any later change to isVertexMorphing is overwritten
		// here every frame.
		isVertexMorphing = isVerticleMorphing;

        if (isResetPoints)
            Reset();
        
        // Fresh copies of the current mesh arrays are taken each frame; the morph methods edit
        // these copies and write them back.
        verticles = mesh.vertices;
        uv2 = mesh.uv2;
        float dist = 0;
		
		if(isVertexMorphing)
			VertexMorph (ref dist);
		else
			UvMorph (ref dist);
		
	}

	private void VertexMorph (ref float dist)
	{
		
		for (int v = 0; v < verticles.Length; v++)
		{
			Vector3 sum = Vector3.zero;
			for (int c = 0; c < morphPoints; c++)
			{
				// When forceY is zero, distance is measured in 3D; otherwise it is measured in the
				// x/z plane and a vertical push is added below.
				if(forceY == 0)
					dist = Vector3.Distance(origins[poles[c]],verticles[v]);
				else
					dist = Vector2.Distance(new Vector2(origins[poles[c]].x, origins[poles[c]].z), new Vector2(verticles[v].x, verticles[v].z));
				
				// Guards the divisions below when a vertex sits exactly on a pole's rest position.
				if(dist == 0)
					dist = 0.01f;
				
				// Each pole pushes the vertex away from the pole's rest position. In the 3D case,
				// dividing by the distance gives a unit direction, so each pole adds a length
				// equal to its current shift.
				sum += (verticles[v]-origins[poles[c]]) / dist * shifts[poles[c]].x;
				// The vertical push falls off with the square root of distance: a pole 4 units
				// away with shift 0.2 and forceY 0.5 adds 0.2 / 2 × 0.5 = 0.05 before scaling.
				if(forceY != 0) sum.y += shifts[poles[c]].x / Mathf.Sqrt(dist) * forceY;
				
			}
			
			// Example: scale 2 at 60 fps multiplies the sum by 2 × 0.1 / 60, about 0.0033.
			sum *= scale * 0.1f * Time.deltaTime;
			
			dist = Vector3.Distance(verticles[v],origins[v]);
			// The push applies only while the vertex is less than scale away from its own origin,
			// which limits how far it drifts; the spring step below always runs.
			if(dist < scale)
				verticles[v] += sum;
			// Spring back: at 60 fps, each frame removes about 1/30 of the offset from the origin.
			verticles[v] -= (verticles[v]-origins[v]) * Time.deltaTime * 2;
			
			// Maps the x/z position into uv2: x = 0, z = 0 gives (0.5, 0.5), and each unit of x or
			// z shifts the coordinate by -0.1.
			uv2[v] = new Vector2((verticles[v].x * -1)+5,(verticles[v].z * -1)+5)/10;

            // Advances the oscillation for vertex v; vertices that are not poles have a zero x and
            // stay unchanged.
            AnimateShift(v);
		}
		mesh.vertices = verticles;
		mesh.uv2 = uv2;
	}

	private void UvMorph (ref float dist)
	{
		
		float mul = scale * 0.1f * Time.deltaTime;
		
		for (int v = 0; v < verticles.Length; v++)
		{
			Vector2 sum = Vector2.zero;
			for (int c = 0; c < morphPoints; c++)
			{
				// UV mode divides by the squared distance, so each pole's push falls off as one
				// over the distance instead of being a unit direction.
				dist = SqrDistance(uv2[poles[c]],uv[v]);
				if(dist == 0) dist = 0.01f;
				sum += (uv[v]-uv2[poles[c]]) / dist * shifts[poles[c]].x;
			}
			
			sum *= mul;
			
			dist =SqrDistance(uv[v],uv2[v]);
			// The squared UV distance from the rest copy gates the push, as the distance does in
			// vertex mode.
			if(dist < scale)
				uv[v] += sum;
			uv[v] -= (uv[v]-uv2[v]) * Time.deltaTime * 2;
			
			
			AnimateShift(v);
			
		}
		// Only uv is written back in this mode; the vertex positions stay as loaded.
		mesh.uv = uv;
	}
	
	
	
	float SqrDistance(Vector2 _A, Vector2 _B)
	{
		return (_A.x-_B.x) * (_A.x-_B.x) + (_A.y-_B.y) * (_A.y-_B.y);
	}

	private void AnimateShift(int v)
	{
        if (shifts[v].x != 0)
        {
            // Takes the sine of time plus the pole's offset over its period, multiplies it by the
            // amplitude, folds it with PingPong into 0 to amplitude, then centres it. For example,
            // amplitude 0.4 gives shifts between -0.2 and 0.2.
            shifts[v].x = Mathf.PingPong(Mathf.Sin((Time.time + shifts[v].y) / shifts[v].z) * shifts[v].w, shifts[v].w) - shifts[v].w / 2;
            // A result of exactly zero is bumped to 0.01 so the vertex still counts as a pole in
            // the check above.
            if (shifts[v].x == 0) shifts[v].x = 0.01f;
        }
        
	}
	

}

/// <summary>
/// Limits for the random pole values: dimension bounds the initial shift (its sign is ignored), and
/// the other three are the upper limits for time offset, period and amplitude.
/// </summary>
[System.Serializable]
public class VertexInspector {
	public float dimension;
	public float timeShift;
	public float period;
	public float amplitude;
}
