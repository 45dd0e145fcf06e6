/*
 * Builds box-collider boundaries around the screen area, sized from ScreenUtil and parented to
 * this object. They are a Claw strip near the top carrying DeathClawObstacle, a Top wall above it
 * with UpWall, a Bottom floor, and tall Left and Right walls.
 */
using UnityEngine;

public class WallController : MonoBehaviour
{
    public void Awake()
    {
        // ScreenUtil must be initialized before this Awake runs, or every value read here is zero.
        Rect screen = ScreenUtil.Screen;

        // Walls are twice screen.width wide and centred on x = 0, so with screen.width 5 the strip
        // covers x from -5 to 5.
        GameObject claw = Create("Claw", new Vector3(0.0f, screen.height - 0.5f, 0), new Vector3(screen.width * 2.0f, 1, 1));
        claw.AddComponent<DeathClawObstacle>();

        Create("Top", new Vector3(0.0f, screen.height * 1.5f), new Vector3(screen.width * 2.0f, 1, 1)).AddComponent<UpWall>();
        Create("Bottom", new Vector3(0, screen.y - 0.5f, 0), new Vector3(screen.width * 2f, 1, 1));
                        // Side walls are three screen heights tall and centred on y = 0, so they
                        // reach up to the Top wall's height at 1.5 screen heights.
                        Create("Left", new Vector3(screen.x - 0.5f, screen.height * 0.0f), new Vector3(1, screen.height * 3.0f, 1));
                        Create("Right", new Vector3(screen.width + 0.5f, screen.height * 0.0f), new Vector3(1, screen.height * 3.0f, 1));
    }

    private GameObject Create(string name, Vector3 position, Vector3 scale)
    {
        GameObject wall = new GameObject();
        wall.name = name;
        wall.AddComponent<BoxCollider2D>();
        wall.transform.SetParent(this.transform);
        wall.transform.position = position;
        wall.transform.localScale = scale;

        return wall;
    }
}
