/*
 * Plays scripted runs of the Game scene and checks what the scene holds afterwards. Each test
 * loads the scene, drives it with Run command strings or Frames, then finds objects by name.
 * Children and Dug turn a named parent into its child list and an earth chunk into a pixel count
 * that tests compare across steps.
 */
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class GameRunTests : SceneTest
{
	static Transform Camera => Find("MainCamera").transform;

	static Transform[] Children(string name)
	{
		Transform t = Find(name).transform;
		return Enumerable.Range(0, t.childCount).Select(t.GetChild).ToArray();
	}

	/// <summary>
	/// Counts the alpha-texture pixels below full alpha. A result of 0 means the chunk is
	/// untouched, and the count grows only when a cut removes more ground.
	/// </summary>
	static int Dug(GameObject chunk)
	{
		return chunk.GetComponent<D2D_Destructible>().AlphaTex.GetPixels().Count(p => p.a < 1f);
	}

	[Fact]
	public void RunDescendsFasterWithEarthBackgroundWallsAndWaterAroundTheView()
	{
		Load("Game");
		Assert.Equal(50, Find("Water Root").transform.childCount);
		// y0 to y1 and y1 to y2 are two 5-second spans, and the camera must fall further in the
		// second one.
		float y0 = Camera.position.y;
		Run("wait 5");
		float y1 = Camera.position.y;
		// Top is stored relative to the camera, so the last assert checks that it kept the same
		// offset through the next 5 seconds.
		float top = Find("Top").transform.position.y - y1;
		Run("wait 5");
		float y2 = Camera.position.y;
		Assert.True(y1 - y2 > y0 - y1 && y0 > y1);

		LimitBlock limit = LimitBlock.GetInstance();
		// The limit's upper edge sits 6.4 above the camera.
		Assert.Equal(y2 + 6.4f, limit.Up, 3);
		Transform[] earth = Children("Earth Root");
		// By now the first chunk is gone. The remaining chunks must reach from within 5 of the
		// upper edge to below the lower edge, counting the last chunk's bottom as its y minus 3.6.
		Assert.DoesNotContain(earth, e => e.name == "Earth: -4");
		Assert.True(earth[0].position.y <= limit.Up + 5f && earth.Last().position.y - 3.6f < limit.Down);
		Transform[] quads = Children("Background");
		Assert.Equal(5, quads.Length);
		Assert.All(quads, q => Assert.InRange(q.position.y, limit.Down - 12f, limit.Up + 3f + 3.6f));
		Assert.True(Find("Claw").transform.position.y > limit.Up - 1f && Find("Bottom").transform.position.y < limit.Down);
		Assert.Equal(3.6f + 0.5f, Find("Right").transform.position.x, 3);
		Assert.Equal(y2 + top, Find("Top").transform.position.y, 3);
		Assert.DoesNotContain(Engine.Logs, l => l.StartsWith("[error]"));
	}

	[Fact]
	public void HeldTouchCutsTheStampAtMostOncePerHalfUnitAndTheGroundShowsTheMask()
	{
		Load("Game");
		GameObject chunk = Find("Earth: -4");
		Assert.Equal(0, Dug(chunk));
		// The first frame of a held touch cuts 40 to 90 pixels. Three more frames add nothing, six
		// more add a second cut, and after release nothing more is cut.
		Run("touch 360 100", "frames 1");
		int first = Dug(chunk);
		Assert.InRange(first, 40, 90);
		Run("frames 3");
		Assert.Equal(first, Dug(chunk));
		Run("frames 6");
		int second = Dug(chunk);
		Assert.True(second > first);
		Run("release", "frames 10");
		Assert.Equal(second, Dug(chunk));
		Material ground = chunk.GetComponentInChildren<GroundTexture>().material;
		// The ground material holds the very alpha texture the destructible uses, with an alpha
		// scale of (1, 1, 0, 0).
		Assert.Same(chunk.GetComponent<D2D_Destructible>().AlphaTex, ground.GetTexture("_AlphaTex"));
		Assert.Equal(new Vector4(1, 1, 0, 0), ground.GetVector("_AlphaScale"));
	}

	[Fact]
	public void PointsAreTheDeepestUnitReachedShownInGameAndTheBubbleFollows()
	{
		Load("Game");
		// At y -30.5 the points read 30. Moving back up to -12 keeps them at 30, so points follow
		// the deepest point reached, and DistanceToPoints(0, 0.5) gives 0.
		Run("move Player 2 -30.5", "frames 1");
		Assert.Contains("text Points: 30", Run("show"));
		Assert.Equal(new Vector3(2, -30.5f, 0), Find("Bubble").transform.position);
		Run("move Player 0 -12", "frames 1");
		Assert.Equal(30, (int)PlayerController.Points);
		Assert.Equal(0, PlayerController.DistanceToPoints(0, 0.5f));
	}

	[Fact]
	public void WaterLiftsThePlayerAndOutOfWaterTheTimerEndsDigging()
	{
		Load("Game");
		Rigidbody2D body = Find("Player").GetComponent<Rigidbody2D>();
		body.force = Vector2.zero;
		Run("move Player 0 5", "frames 1");
		// At y 5 the player gets an upward force of 10/30 and a drag of 1.
		Assert.Equal(10f / 30f, body.force.y, 3);
		Assert.Equal(1f, body.drag);

		Run("collide Top Drop(Clone)", "frames 2");
		Assert.Equal(49, Find("Water").GetComponent<WaterController>().waterCount);

		GAMEInWaterController water = Find("Player").GetComponent<GAMEInWaterController>();
		// Out of water, digging still works after 4.5 seconds but is off by 5.5. At that point the
		// collider becomes a trigger, the bubble hides and drag drops back to 0.
		water.inWater = false;
		Run("wait 4.5");
		Assert.True(Object.FindObjectOfType<TouchDigging>().enabled);
		Run("wait 1");
		Assert.False(Object.FindObjectOfType<TouchDigging>().enabled);
		Assert.True(Find("Player").GetComponent<CircleCollider2D>().isTrigger);
		Assert.False(Find("Bubble").GetComponent<Renderer>().enabled);
		Assert.Equal(0f, body.drag);
	}

	[Fact]
	public void RestartStartsANewRunDressedAsTheEquippedCharacter()
	{
		Load("Game");
		Assert.NotNull(Find("DIGGERBody(Clone)"));
		Run("wait 3", "move Player 0 -20", "frames 1");
		// Setting current_char to 1 before the restart makes the new run use chars[1], whose body,
		// skeleton, amperage, icon and symbol the player then carries.
		StoreInventory.GiveItem("current_char", 1);
		Restartable.Invoke();
		Frames(1);
		// One frame after the restart, the camera, player, points, earth chunks and water are back
		// at their starting values.
		Assert.Equal(new Vector3(0, 5, -10), Camera.position);
		Assert.Equal(new Vector3(0, 10, 0), Find("Player").transform.position);
		Assert.Equal(0, (int)PlayerController.Points);
		Assert.Equal(new[] { "Earth: -4", "Earth: -11" }, Children("Earth Root").Select(e => e.name));
		Assert.Equal(50, Find("Water Root").transform.childCount);

		PlayerController player = Find("Player").GetComponent<PlayerController>();
		Character fish = Object.FindObjectOfType<CharacterStockController>().chars[1];
		Assert.Equal("FISHBody(Clone)", Children("Player").Single().name);
		Assert.Same(fish.skeleton, player.skeleton);
		Assert.Same(fish.amperage, player.amperage);
		Assert.Equal(fish.spriteInCollection, player.icon.GetComponent<tk2dSprite>().spriteId);
		Assert.Equal((int)fish.symbolType, player.symbol.GetComponent<tk2dSprite>().spriteId);
	}

	[Fact]
	public void PauseStopsTheRunSwitchesCamerasAndTheHintRepeatsUntilResumed()
	{
		Load("Game");
		// Pause toggles. The first call freezes the camera and shows the pause camera and shade;
		// the second call restores the main camera and lets the run move on.
		MainController.Pause();
		float y = Camera.position.y;
		Run("wait 3");
		Assert.Equal(y, Camera.position.y);
		Assert.False(Find("MainCamera").GetComponent<Camera>().enabled);
		Assert.True(Find("PauseCamera").GetComponent<Camera>().enabled);
		Assert.True(Find("PauseShade").activeSelf);
		Assert.True(Find("Hand").transform.position.y > -9.5f);

		MainController.Pause();
		Run("wait 3");
		Assert.True(Camera.position.y < y);
		Assert.True(Find("MainCamera").GetComponent<Camera>().enabled);
		Assert.False(Find("PauseCamera").GetComponent<Camera>().enabled);
		Assert.False(Find("PauseShade").activeSelf);
		Assert.Equal(-10f, Find("Hand").transform.position.y, 3);
	}

	[Fact]
	public void ImpactsAndTheClawPlayAtTheSavedVolume()
	{
		PlayerPrefs.SetFloat("VolumeSFX", 0.5f);
		Load("Game");
		AudioSource source = Find("Sfx").GetComponent<AudioSource>();
		Run("collide Player Bottom 6 8");
		Assert.Equal(("impact", 0.5f), (source.Played.Last().clip.name, source.Played.Last().volume));

		Run("collide Player Claw");
		Assert.Equal(("claw", 0.5f), (source.Played.Last().clip.name, source.Played.Last().volume));
		int played = source.Played.Count;
		// A further direct collision with the same vector must play no new sound.
		Engine.Collide(Find("Player"), Find("Bottom"), new Vector2(6, 8));
		Assert.Equal(played, source.Played.Count);
	}
}
