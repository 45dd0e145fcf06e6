/*
 * Tiles the background with a fixed pool of quads stacked downward. Awake makes one material per
 * texture plus one for the insertion texture, then places count quads. When the top child rises
 * past Up by 3 × Multiplier, Refresh sends it to the bottom through Move. Move alternates
 * full-size quads with random textures and quarter-height insertion strips.
 */
using UnityEngine;

public class BackgroundController : MonoBehaviour
{
	[SerializeField] private Texture[] textures = null;
	[SerializeField] private Texture insertion = null;
	[SerializeField] private GameObject prefabQuad = null;

	private LimitBlock limit = null;
	private Vector3 scale = Vector3.zero;

	
	private Vector3 POSITION_START
	{
		get
		{
			// Placing the centre half a quad above Up puts the first quad's bottom edge on Up.
			return new Vector3(0f, this.limit.Up + this.scale.y * 0.5f, 2f);
		}
	}
	
	private int count = 5; // Total quantidade

	private Vector3 position = Vector3.zero;
	private Transform last = null;
	private Transform cachedTransform = null;

	private int swap;
	private Vector3 insertionScale;
	private Material[] materials;
	private Material insertionMaterial;
	
	void Awake()
	{
		this.cachedTransform = this.transform;
		this.limit = LimitBlock.GetInstance();
		
		materials = new Material[textures.Length];
		for(int i = 0; i < textures.Length; i++)
		{
			materials[i] = new Material(prefabQuad.GetComponent<MeshRenderer>().sharedMaterial);
			materials[i].mainTexture = textures[i];
		}
		insertionMaterial = new Material(prefabQuad.GetComponent<MeshRenderer>().sharedMaterial);
		insertionMaterial.mainTexture = insertion;
		if(this.limit.Multiplier > 1f)
		{
			this.count++;
		}

		Rect screen = ScreenUtil.Screen;
		// Quads are square with a side of twice the screen width, and strips keep that width at a
		// quarter of the height. For a width of 10, that gives 20 × 20 quads and 20 × 5 strips.
		this.scale = new Vector3(1f, 1f, 1f) * (screen.size.x * 2f);
		this.insertionScale = new Vector3(scale.x, scale.y * 0.25f, scale.z);
		this.position = this.POSITION_START;
		
		for(int i = 0; i < this.count; i++)
		{
			this.Add();
		}
	}

	private void Restart()
	{
		this.last = null;
		this.swap = 0;
		this.position = this.POSITION_START;
		if(this.cachedTransform.childCount > 0)
		{
			for(int i = 0; i < this.count; i++)
			{
				this.Move(this.cachedTransform.GetChild(0));
			}
		}
	}
	
	public void Refresh(float deltaTime)
	{
		Transform top = this.cachedTransform.GetChild(0);
		if(top.position.y > this.limit.Up + 3f * this.limit.Multiplier)
		{
			this.Move(top);
		}
	}
	
	private void Move(Transform child)
	{
		child.parent = null;

		if(swap % 2 == 1)
		{
			child.GetComponent<MeshRenderer>().material = insertionMaterial;
			child.transform.localScale = insertionScale;
		}
		else
		{
			child.GetComponent<MeshRenderer>().material = materials[Random.Range(0, materials.Length)];
			child.transform.localScale = scale;
		}

		// position.y marks the bottom of the last quad placed. The first half-height step puts
		// this child's centre below that mark, and the second moves the mark to its bottom. With
		// the mark at 0 and a height of 20, the centre lands at -10 and the mark moves to -20.
		this.position.y -= child.transform.localScale.y * 0.5f;
		child.position = 1f * this.position;
		this.position.y -= child.transform.localScale.y * 0.5f;
		last = child;
		// Reparenting makes the moved quad the last child, so index 0 stays the highest one for
		// Refresh and Restart.
		child.parent = transform;

		last = child;

		swap++;
	}

	private void Add()
	{
		GameObject child = GameObject.Instantiate(this.prefabQuad);
		child.name = "Background 0" + this.cachedTransform.childCount;
		this.Move(child.transform);
	}
}
