// Stand-in for the destructible-sprite library's core: each destructible keeps its own alpha mask, and stamps really cut their shape out of it.
using System;
using UnityEngine;

public class D2D_Destructible : MonoBehaviour
{
	/// <summary>Size of the sprite in local units (world units at scale 1), centred on the transform: the mask spans it.</summary>
	public Vector2 spriteSize = Vector2.one;

	private Texture2D alpha;

	/// <summary>This destructible's own mask (alpha 0 = dug away): 64 x 64 and fully opaque until dug (the art is blank).</summary>
	public Texture2D AlphaTex
	{
		get
		{
			if (this.alpha == null)
			{
				this.alpha = Opaque(64, 64);
			}
			return this.alpha;
		}
	}

	/// <summary>Cuts the stamp (the stamp texture's alpha, or a filled ellipse when it is missing or blank) of the world
	/// size given, centred at the world position and turned by angle degrees, out of the mask of every enabled
	/// destructible in the scene whose object's layer is in layerMask. Hardness scales how much alpha a stamp removes.</summary>
	public static void StampAll(Vector2 position, Vector2 size, float angle, Texture2D stampTex, float hardness, int layerMask)
	{
		Texture2D shape = Blank(stampTex) ? null : stampTex;
		foreach (D2D_Destructible destructible in FindObjectsOfType<D2D_Destructible>())
		{
			if (destructible.enabled && (layerMask & (1 << destructible.gameObject.layer)) != 0)
			{
				destructible.Stamp(position, size, angle, shape, hardness);
			}
		}
	}

	private void Stamp(Vector2 position, Vector2 size, float angle, Texture2D shape, float hardness)
	{
		Texture2D mask = this.AlphaTex;
		Vector3 scale = this.transform.lossyScale;
		if (scale.x == 0f || scale.y == 0f || this.spriteSize.x <= 0f || this.spriteSize.y <= 0f)
		{
			return;
		}
		// The stamp in the sprite's local units: centre, half sizes and its turn relative to the sprite.
		Vector3 centre = this.transform.InverseTransformPoint(new Vector3(position.x, position.y, this.transform.position.z));
		float halfX = Math.Abs(size.x / scale.x) / 2f;
		float halfY = Math.Abs(size.y / scale.y) / 2f;
		if (halfX <= 0f || halfY <= 0f)
		{
			return;
		}
		double turn = (angle - this.transform.eulerAngles.z) * Math.PI / 180.0;
		float cos = (float)Math.Cos(turn);
		float sin = (float)Math.Sin(turn);
		float extentX = Math.Abs(halfX * cos) + Math.Abs(halfY * sin);
		float extentY = Math.Abs(halfX * sin) + Math.Abs(halfY * cos);

		D2D_Rect rect = this.PixelRect(mask, centre, extentX, extentY);
		bool changed = false;
		for (int y = rect.YMin; y < rect.YMax; y++)
		{
			for (int x = rect.XMin; x < rect.XMax; x++)
			{
				// Pixel centre in local units, then in the stamp's own frame (0..1 across it).
				float dx = ((x + 0.5f) / mask.width - 0.5f) * this.spriteSize.x - centre.x;
				float dy = ((y + 0.5f) / mask.height - 0.5f) * this.spriteSize.y - centre.y;
				float u = (dx * cos + dy * sin) / (2f * halfX) + 0.5f;
				float v = (-dx * sin + dy * cos) / (2f * halfY) + 0.5f;
				if (u < 0f || u >= 1f || v < 0f || v >= 1f)
				{
					continue;
				}
				float cut = Shape(shape, u, v) * hardness;
				if (cut <= 0f)
				{
					continue;
				}
				Color pixel = mask.GetPixel(x, y);
				if (pixel.a <= 0f)
				{
					continue;
				}
				pixel.a = Math.Max(0f, pixel.a - cut);
				mask.SetPixel(x, y, pixel);
				changed = true;
			}
		}
		if (changed)
		{
			mask.Apply();
		}
	}

	/// <summary>The mask pixels the stamp may touch: minimum inclusive, maximum exclusive, clamped to the mask.</summary>
	private D2D_Rect PixelRect(Texture2D mask, Vector3 centre, float extentX, float extentY)
	{
		D2D_Rect rect;
		rect.XMin = Pixel(centre.x - extentX, this.spriteSize.x, mask.width, false);
		rect.XMax = Pixel(centre.x + extentX, this.spriteSize.x, mask.width, true);
		rect.YMin = Pixel(centre.y - extentY, this.spriteSize.y, mask.height, false);
		rect.YMax = Pixel(centre.y + extentY, this.spriteSize.y, mask.height, true);
		return rect;
	}

	private static int Pixel(float local, float span, int pixels, bool up)
	{
		double p = (local / span + 0.5) * pixels;
		p = up ? Math.Ceiling(p) : Math.Floor(p);
		return (int)Math.Max(0.0, Math.Min(pixels, p));
	}

	/// <summary>How much the stamp covers at (u, v) in 0..1: its texture's alpha, or 1 inside the ellipse.</summary>
	private static float Shape(Texture2D shape, float u, float v)
	{
		if (shape == null)
		{
			float du = u - 0.5f;
			float dv = v - 0.5f;
			return du * du + dv * dv <= 0.25f ? 1f : 0f;
		}
		int x = Math.Min(shape.width - 1, (int)(u * shape.width));
		int y = Math.Min(shape.height - 1, (int)(v * shape.height));
		return shape.GetPixel(x, y).a;
	}

	/// <summary>A stamp texture that is missing, empty or fully transparent (a blank placeholder) has no shape of its own.</summary>
	private static bool Blank(Texture2D texture)
	{
		return texture == null || !Array.Exists(texture.GetPixels(), pixel => pixel.a > 0f);
	}

	private static Texture2D Opaque(int width, int height)
	{
		Texture2D mask = new Texture2D(width, height);
		Color[] opaque = new Color[width * height];
		Array.Fill(opaque, new Color(1f, 1f, 1f, 1f));
		mask.SetPixels(opaque);
		mask.Apply();
		return mask;
	}
}
