// The Tools scene: the editor tools and effects, each on an object holding what it reads.
using UnityEngine;

public static partial class Scenes
{
	static partial void Tools()
	{
		// Tools builds its own stock and camera instead of calling Services, so this scene has no
		// Store, UICamera or error pop-up.
		CharacterStockController stock = Stock();
		Obj("AssetNames").AddComponent<AssetNameGenerator>().CSC = stock;

		GameObject main = Obj("MainCamera");
		// Unlike the camera in Services, this one sets no orthographicSize, and it sits at z -10.
		main.tag = "MainCamera";
		main.AddComponent<Camera>();
		main.transform.position = new Vector3(0, 0, -10);
		CameraMove pivot = Obj("CameraPivot").AddComponent<CameraMove>();
		pivot.isAutoAttachCam = true;
		// Obj places the target at the root at (3, -2).
		pivot.target = Obj("CameraTarget", null, 3, -2).transform;

		// Of the three tasks, two are shown (Shop and Mole), and Ads is hidden.
		Obj("TodoList").AddComponent<tool_TodoList>().tasks = new[]
		{
			new task { setName = "Shop", text = "Prices", isShow = true },
			new task { setName = "Ads", text = "Video", isShow = false },
			new task { setName = "Mole", text = "Tunnel", isShow = true },
		};

		Obj("AnimationTest").AddComponent<AnimationTest>();
		// The player gets DIGGER's body and humanSkeleton, which is the same skeleton that
		// chars[0] holds, and unlike Game's player it has no collider.
		GameObject player = Obj("Player", null, 0, -3);
		player.AddComponent<Rigidbody2D>();
		PlayerController controller = player.AddComponent<PlayerController>();
		controller.body = stock.chars[0].body;
		controller.skeleton = stock.humanSkeleton;
		controller.icon = Prefab<PlayerIcon>("Icon");
		Obj("Head", player).AddComponent<PlayerBody>();
		GameObject ghost = Obj("Ghost", null, 2, -6);
		ghost.AddComponent<CircleCollider2D>();
		ghost.AddComponent<tk2dSprite>();
		ghost.AddComponent<DynamicObstacle>();

		Wave("WaveVertex", true);
		Wave("WaveUv", false);
		GameObject drip = Meshed("Drip");
		drip.AddComponent<Rigidbody2D>().velocity = new Vector2(1, -3);
		DribController drib = drip.AddComponent<DribController>();
		drib.isAutoVelocity = true;
		drib.mul = 0.5f;
		drib.chosen = 1;
		Obj("Drops", drip).AddComponent<ParticleSystem>();

		Obj("Rotor").AddComponent<RotateMe>();
		Obj("Pulse").AddComponent<tk2dSprite>().gameObject.AddComponent<GUIButtonPulse>();
		Obj("Beam").AddComponent<PrizeBeamSpinController>().spinSpeed = 90;
		GameObject character = Obj("CharAnim");
		// CharacterClips makes the three clips Idle, Blink and Wave, each with four frames at 8
		// fps that play once.
		CharacterClips(character, "Idle", "Blink", "Wave");
		Obj("MachineLine").AddComponent<MachineLine>();
		Obj("CutRadius").AddComponent<CutRadiusChecker>();
	}

	/// <summary>An object with a 3x3 grid mesh in the x-z plane, uv 0..1.</summary>
	static GameObject Meshed(string name)
	{
		Vector3[] v = new Vector3[9];
		Vector2[] uv = new Vector2[9];
		for (int i = 0; i < 9; i++)
		{
			// For example, i = 5 gives x = 5 % 3 - 1 = 1 and z = 5 / 3 - 1 = 0, with uv (1, 0.5).
			v[i] = new Vector3(i % 3 - 1, 0, i / 3 - 1);
			uv[i] = new Vector2(i % 3 / 2f, i / 3 / 2f);
		}
		Mesh mesh = new Mesh();
		mesh.vertices = v;
		mesh.uv = uv;
		GameObject go = Obj(name);
		go.AddComponent<MeshFilter>().sharedMesh = mesh;
		return go;
	}

	static void Wave(string name, bool vertex)
	{
		MeshWaveDeform wave = Meshed(name).AddComponent<MeshWaveDeform>();
		wave.isVertexMorphing = vertex;
		// The VertexInspector's dimension, time shift, period and amplitude are all set to 1.
		wave.initialVal = new VertexInspector { dimension = 1, timeShift = 1, period = 1, amplitude = 1 };
		wave.morphPoints = 3;
		wave.scale = 1;
	}
}
