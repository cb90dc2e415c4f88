/*
 * Builds a single-quad mesh for a sprite and anchors it by render layer. Its size comes either
 * from a SpriteManager image or from the assigned texture, which a per-room size list can crop.
 * DirtyStart must run after _image, _tex and the render layer are set. It moves the object to the
 * camera's x and y, and background and walk-behind layers are then moved to (0, -100).
 */
using UnityEngine;

public class Sprite : BaseObjectClass
{
	public Texture2D _tex;
    /// <summary>
    /// Room size list: the loaded text is split on spaces into triples of texture name, width and
    /// height.
    /// </summary>
    TextAsset t;
    string[] strCheck;
    public int _RealWidth ;
    public int _RealHeight;
	public int _image = 0;
	
	SpriteManager.Sprite_And_XY _sprTex;
	
	public void DirtyStart()
	{
        transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y,transform.position.z);
        
        Vector3[] vertices = new Vector3[4];
        Vector2[] uvs = new Vector2[4];
        int[] triangles = new int[6];
        
        int realWidth = 0 ;
        int realHeight = 0;
		
		float l= 0.0f, r = 0.0f, t = 0.0f, b = 0.0f;
		float u, v;
		
		// SpriteManager image path. A texture named alphacolor leaves vertices and UVs at zero, so
		// the quad has no area, and so does any layer other than the four named below.
		if(_image > 0)
		{
			_sprTex = SpriteManager.getTexture(_image);
			
			if(_sprTex._tex.name != "alphacolor")
			{
	            _RealWidth = _sprTex._x;
	            _RealHeight = _sprTex._y;
				_tex = _sprTex._tex;
				
				// Background and walk-behind quads start at x = 0 and are centred vertically; GUI
				// menus sit on their bottom edge; cursors are centred on both axes.
				if(_renderLayer == RenderLayer.BACKGROUND || _renderLayer == RenderLayer.WALKBEHIND)
				{
					l = 0;
					r = _RealWidth;
					b = _RealHeight * 0.5f * -1;
					t = _RealHeight * 0.5f;
					transform.position = new Vector3(0f, -100f, transform.position.z);
				}
				else if(_renderLayer == RenderLayer.GUIMENU)
				{
					b = 0;
					t = _RealHeight;
					l = _RealWidth * 0.5f * -1;
					r = _RealWidth * 0.5f;
				}
				else if(_renderLayer == RenderLayer.CURSOR)
	            {
					l = _RealWidth * 0.5f * -1;
					r = _RealWidth * 0.5f;
					b = _RealHeight * 0.5f * -1;
					t = _RealHeight * 0.5f;
				}
				
				vertices[0] = new Vector3(l, b);
		        vertices[1] = new Vector3(r, b);
		        vertices[2] = new Vector3(r, t);
		        vertices[3] = new Vector3(l, t);
				
		        // Crops to the used region: a 100x50 image in a 128x64 texture gives u = 0.78125,
		        // v = 0.78125.
		        u = (float)_RealWidth / (float)_tex.width;
		        v = (float)_RealHeight / (float)_tex.height;
		
		        uvs[0] = new Vector2(0, 0);
		        uvs[1] = new Vector2(u, 0);
		        uvs[2] = new Vector2(u, v);
		        uvs[3] = new Vector2(0, v);
			}
		}
		else
        {
            // With no image, _tex must already be assigned. The float local t shadows the
            // TextAsset field, hence this.t.
            if(transform.parent != null && transform.parent.GetComponent<Room>() != null)
            {
                this.t = Resources.Load("room" + transform.parent.GetComponent<Room>().Number) as TextAsset;
                if (this.t != null)
                    strCheck = this.t.text.Split(' ');
            }
            l = _tex.width * 0.5f * -1;
            r = _tex.width * 0.5f;
            b = _tex.height * 0.5f * -1;
            t = _tex.height * 0.5f;

            vertices[0] = new Vector3(l, b);
            vertices[1] = new Vector3(r, b);
            vertices[2] = new Vector3(r, t);
            vertices[3] = new Vector3(l, t);

            _RealHeight = _tex.height;
            _RealWidth = _tex.width;

            if (_renderLayer == RenderLayer.GUIMENU)
            {
                b = 0;
                t = _tex.height;

                vertices[0] = new Vector3(l, b, 0);
                vertices[1] = new Vector3(r, b, 0);
                vertices[2] = new Vector3(r, t, 0);
                vertices[3] = new Vector3(l, t, 0);
                // GUI menus are also raised to twice the camera's y.
                transform.position = new Vector3(transform.position.x, Camera.main.transform.position.y * 2, transform.position.z);
            }
            else if (_renderLayer == RenderLayer.BACKGROUND || _renderLayer == RenderLayer.WALKBEHIND)
            {
                l = 0;
                r = _tex.width;
                b = _tex.height * 0.5f * -1;
                t = _tex.height * 0.5f;
                vertices[0] = new Vector3(l, b, 0);
                vertices[1] = new Vector3(r, b, 0);
                vertices[2] = new Vector3(r, t, 0);
                vertices[3] = new Vector3(l, t, 0);
                transform.position = new Vector3(0f, -100f, transform.position.z);
            }

            uvs[0] = new Vector2(0, 0);
            uvs[1] = new Vector2(1, 0);
            uvs[2] = new Vector2(1, 1);
            uvs[3] = new Vector2(0, 1);


            // Example: tokens "bg 320 200 door 40 80" with _tex named door match at index 3,
            // giving 40x80, which in a 64x128 texture is u = 0.625, v = 0.625. Both sizes must
            // parse as integers. Here only background and walk-behind keep the left-edge anchor;
            // every other layer, GUI menus included, is centred on both axes.
            if (strCheck != null)
            {
                bool vFound = false;
                for (int x = 0; x < strCheck.Length; x += 3)
                {
                    if (_tex.name.Equals(strCheck[x]))
                    {
                        realWidth = int.Parse(strCheck[x + 1]);
                        realHeight = int.Parse(strCheck[x + 2]);
                        _RealHeight = realHeight;
                        _RealWidth = realWidth;
                        vFound = true;
                        break;
                    }
                }
                if (vFound)
                {
                    l = realWidth * 0.5f * -1;

                    r = realWidth * 0.5f;
                    b = realHeight * 0.5f * -1;
                    t = realHeight * 0.5f;
                    if (_renderLayer == RenderLayer.BACKGROUND || _renderLayer == RenderLayer.WALKBEHIND)
                    {
                        l = 0;
                        r = realWidth;
                        b = realHeight * 0.5f * -1;
                        t = realHeight * 0.5f;
                        transform.position = new Vector3(0f, -100f, transform.position.z);
                    }
					vertices[0] = new Vector3(l, b);
			        vertices[1] = new Vector3(r, b);
			        vertices[2] = new Vector3(r, t);
			        vertices[3] = new Vector3(l, t);
			
			        u = (float)realWidth / (float)_tex.width;
			        v = (float)realHeight / (float)_tex.height;
			
			        uvs[0] = new Vector2(0, 0);
			        uvs[1] = new Vector2(u, 0);
			        uvs[2] = new Vector2(u, v);
			        uvs[3] = new Vector2(0, v);
                }
            }
		}
		// The two triangles (2,1,0) and (3,2,0) share the diagonal from vertex 0 to vertex 2 and
		// together cover the whole quad.
		triangles[0] = 2;
        triangles[1] = 1;
        triangles[2] = 0;
        triangles[3] = 3;
        triangles[4] = 2;
        triangles[5] = 0;
		
		Mesh m = new Mesh();
		m.vertices = vertices;
		m.triangles = triangles;
		m.uv = uvs;
		GetComponent<MeshFilter>().mesh = m;
		
		(GetComponent<MeshRenderer>() as MeshRenderer).material.mainTexture = _tex;
	}
}
