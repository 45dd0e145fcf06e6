/*
 * Loads the Tools scene and checks its helper components: the store asset generator, the camera
 * pivot, the task list, the ghost restart chain, mesh and particle effects, turning and pulsing
 * effects with an animator, and the cut-radius contact flag. Tests act through frames, simulated
 * touches, commands and direct field changes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ToolTests : SceneTest
{
	/// <summary>
	/// The load runs three frames, so each test begins after every Start.
	/// </summary>
	public ToolTests()
	{
		Load("Tools");
	}

	static T Get<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	[Fact]
	public void RegenerateWritesTheStoreAssetsOnce()
	{
		AssetNameGenerator gen = Get<AssetNameGenerator>("AssetNames");
		Assert.Null(gen.outputAll);
		// Raising the flag writes the source on the next frame and lowers the flag again, with one
		// constant and one good per character.
		gen.regenerate = true;
		Frames(1);
		Assert.False(gen.regenerate);
		Assert.StartsWith("using UnityEngine;", gen.outputAll);
		Assert.EndsWith("}}", gen.outputAll);
		foreach (Character c in Get<CharacterStockController>("CharacterStock").chars)
		{
			Assert.Contains("public const string " + c.name + "_ITEM_ID = \"" + c.id + "\";", gen.outputAll);
			Assert.Contains(c.name + "_GOOD = new EquippableVG(", gen.outputAll);
		}
		// Two more frames leave the cleared output empty, so nothing is written without the flag.
		gen.outputAll = string.Empty;
		Frames(2);
		Assert.Empty(gen.outputAll);

		// A generator with no character stock disables itself and logs its object name.
		AssetNameGenerator bare = new GameObject("Bare").AddComponent<AssetNameGenerator>();
		bare.regenerate = true;
		Frames(1);
		Assert.False(bare.enabled);
		Assert.True(Logged("Bare: character stock not set!"));
	}

	[Fact]
	public void CameraPivotRotatesMovesAttachesAndFrees()
	{
		CameraMove move = Get<CameraMove>("CameraPivot");
		Transform pivot = move.transform, cam = Find("MainCamera").transform;
		Assert.Same(pivot, cam.parent);
		Assert.True(move.isFree);

		// A 30 pixel horizontal drag turns the pivot 30 degrees about y.
		Engine.Touch(100, 100, 1);
		Frames(1);
		Engine.Touch(130, 100, 1);
		Frames(1);
		Engine.Release();
		Frames(1);
		Assert.Equal(30, pivot.eulerAngles.y, 3);

		Vector3 before = pivot.position;
		// One W step moves the pivot 1/30 of a unit, toward positive x here.
		Run("key W");
		Assert.Equal(1 / 30f, Vector3.Distance(before, pivot.position), 4);
		Assert.True(pivot.position.x > before.x);

		Transform target = move.target;
		// Home parents the pivot to the target and snaps it onto the target's position.
		Run("key Home");
		Assert.Same(target, pivot.parent);
		Assert.True(target.position == pivot.position);
		Assert.False(move.isFree);

		// Tab frees the pivot and clears the target, and the camera stays its child.
		Run("key Tab");
		Assert.True(move.isFree);
		Assert.Null(move.target);
		Assert.Same(pivot, cam.parent);
	}

	[Fact]
	public void TodoListBoxesEachShownTask()
	{
		Frames(1);
		Assert.Equal(new[] { "Shop\nPrices", "Mole\nTunnel" }, Engine.Gui);
	}

	[Fact]
	public void GhostChainPlaysThroughAndLogsRestart()
	{
		PlayerController player = Get<PlayerController>("Player");
		DynamicObstacle ghost = Get<DynamicObstacle>("Ghost");
		Get<AnimationTest>("Animation Test").PlayGhost(player, ghost);
		Frames(1);
		Assert.False(player.gameObject.activeSelf);
		Assert.Null(Find("Head"));
		Assert.False(ghost.GetComponent<Collider2D>().enabled);
		Assert.False(Logged("Restart"));

		Frames(65);
		Assert.True(Logged("Restart"));
		Assert.True(player.gameObject.activeSelf);
		Assert.NotNull(player.GetComponentInChildren<PlayerSkeleton>());
		Assert.True(ghost.transform.position == new Vector3(0, 9, 0));
		Assert.True(Object.FindObjectOfType<PlayerIcon>().transform.position == new Vector3(0, 9, 0));
	}

	[Fact]
	public void MeshEffectsMorphVerticesAndUvs()
	{
		Mesh vertex = Get<MeshFilter>("WaveVertex").mesh, uv = Get<MeshFilter>("WaveUv").mesh;
		// The arrays are crossed on purpose: the vertex mesh's uvs and the uv mesh's vertices stay
		// at rest, so each mesh serves as the other's reference.
		Vector3[] rest = uv.vertices, early = vertex.vertices;
		Vector2[] restUv = vertex.uv, earlyUv = uv.uv;
		Assert.NotEqual(rest, early);
		Assert.NotEqual(restUv, earlyUv);
		Frames(10);
		Assert.NotEqual(early, vertex.vertices);
		Assert.NotEqual(earlyUv, uv.uv);
		Assert.Equal(rest, uv.vertices);
		Assert.Equal(restUv, vertex.uv);

		Mesh drip = Get<MeshFilter>("Drip").mesh;
		// Vertex 1 rests at (-0.5, 1.5, -1), and a velocity of (2, 0) moves it to (-1, 0, -1) on
		// the next frame.
		Assert.True(drip.vertices[1] == new Vector3(-0.5f, 1.5f, -1));
		Get<Rigidbody2D>("Drip").velocity = new Vector2(2, 0);
		Frames(1);
		Assert.True(drip.vertices[1] == new Vector3(-1, 0, -1));
		ParticleSystem drops = Get<ParticleSystem>("Drops");
		drops.startDelay = -1;
		// Rerunning Start picks a new start delay in 0 to 9 and an emission rate in 0.01 to 0.1.
		Find("Drip").SendMessage("Start");
		Assert.InRange(drops.startDelay, 0, 9);
		Assert.InRange(drops.emissionRate, 0.01f, 0.1f);
	}

	[Fact]
	public void EffectsTurnPulseAndAlternate()
	{
		Transform rotor = Find("Rotor").transform, beam = Find("Beam").transform;
		MachineLine line = Get<MachineLine>("MachineLine");
		tk2dSprite pulse = Get<tk2dSprite>("Pulse");
		tk2dSpriteAnimator anim = Get<tk2dSpriteAnimator>("CharAnim");
		float turned = rotor.eulerAngles.y;
		// After the three load frames the rotor has turned 6 to 12 degrees. Fifteen frames give
		// five times that, so the turn is steady per frame.
		Assert.InRange(turned, 2 * 3, 4 * 3);
		Assert.InRange(pulse.scale.x, 1.81f, 2.09f);
		Assert.True(anim.Playing && anim.Paused);
		line.Prize = 3;
		Frames(12);
		Assert.Equal(turned * 5, rotor.eulerAngles.y, 2);
		// With Prize 3 the beam stands at 3 × 15 = 45 degrees and the pulse at 2.1 while the line
		// runs. The line then stops at current 3 and the pulse returns to 1.8.
		Assert.Equal(3 * 15, beam.eulerAngles.z, 2);
		Assert.Equal(2.1f, pulse.scale.x, 2);
		Assert.True(line.IsRunning);
		Frames(15);
		Assert.False(line.IsRunning);
		Assert.Equal(3, line.current);
		Assert.Equal(1.8f, pulse.scale.x, 2);

		Frames(65);
		Assert.False(anim.Paused);
		// Each once-clip ends after its frames (0.5 s); the next is held 3 s, then plays.
		Run("wait 0.5");
		Assert.True(anim.Playing && anim.Paused);
		// Six 3.5 second waits each record the clip, and more than one name shows that the choice
		// varies.
		var played = Enumerable.Range(0, 6).Select(i => { Run("wait 3.5"); return anim.CurrentClip.name; }).ToList();
		Assert.True(played.Distinct().Count() > 1);
	}

	[Fact]
	public void CutRadiusFlagFollowsContacts()
	{
		CutRadiusChecker cut = Get<CutRadiusChecker>("CutRadius");
		Run("collide CutRadius Beam");
		Assert.True(cut.isCollide);
		Run("part CutRadius Beam");
		Assert.False(cut.isCollide);
		Run("collide CutRadius Beam");
		// Deactivating the object clears the flag without a separating contact.
		cut.gameObject.SetActive(false);
		Assert.False(cut.isCollide);
	}
}
