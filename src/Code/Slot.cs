/*
 * Builds a one-quad mesh for a slot from a SpriteManager image, sized in the image's pixels with
 * its origin at the bottom-left corner, and lets the material texture be swapped afterwards.
 */
using UnityEngine;

public class Slot : BaseObjectClass
{
	public int slotNumber;
	
	public void StartNow(int image)
	{
		Mesh m = new Mesh();
		Vector3[] vertices = new Vector3[4];
		Vector2[] uvs = new Vector2[4];
		int[] triangles = new int[6];
		
		SpriteManager.Sprite_And_XY spr;
		
		
		// A negative image reports an error to the Gui two parents up and leaves the slot without
		// a mesh; zero is accepted.
		if(image >= 0)
		{
			spr = SpriteManager.getTexture(image);
		}
		else
		{
			transform.parent.parent.GetComponent<Gui>().addGUIError("Slot templateItem image not set");
			return;
		}
		
        vertices[0] = new Vector3(0     , spr._y);
        vertices[1] = new Vector3(spr._x, spr._y);
        vertices[2] = new Vector3(spr._x, 0);
        vertices[3] = new Vector3(0     , 0);
		
		m.vertices = vertices;
		

		// UVs crop the sprite's region from the texture's bottom-left: a 40x20 sprite in a 128x64
		// texture gives u = 0.3125, v = 0.3125.
		float u = (float)spr._x / (float)spr._tex.width;
		
		float v = (float)spr._y / (float)spr._tex.height;
		
		uvs[0] = new Vector2(0, v);
        uvs[1] = new Vector2(u, v);
        uvs[2] = new Vector2(u, 0);
        uvs[3] = new Vector2(0, 0);

        m.uv = uvs;
		
		triangles[0] = 0;
        triangles[1] = 2;
        triangles[2] = 1;
        triangles[3] = 0;
        triangles[4] = 3;
        triangles[5] = 2;
		
		m.triangles = triangles;
		
		GetComponent<MeshFilter>().mesh = m;
		
		gameObject.AddComponent<BoxCollider>();
	}
	/// <summary>
	/// Changes only the material texture; the UVs stay sized for the original texture.
	/// </summary>
	public void swapTexture(Texture2D texture)
	{
		gameObject.renderer.material.mainTexture = texture;
	}
}
