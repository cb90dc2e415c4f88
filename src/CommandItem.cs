/*
 * Turns a sprite region into a textured quad mesh with a box collider, so the command can be shown
 * and clicked. It then swaps the material texture between normal, mouse-over and selected sprites.
 * StartNow must run before the swap methods. It returns early, leaving no mesh, if drawing is off
 * or the sprite is missing.
 */
using UnityEngine;


public class CommandItem : BaseObjectClass {

    public int image = -1;
    public Texture2D texture;
    public string command ;
    public int mode;
    public int mouseOverImage , selectedImage;

    public bool draw = true;

    #region private
        private bool highlighted;
    
        /// <summary>
        /// Sprite regions for the three states; only the normal one sets the mesh size and UVs.
        /// </summary>
        private SpriteManager.Sprite_And_XY _texXY;
        private SpriteManager.Sprite_And_XY _texXYHighlight;
        private SpriteManager.Sprite_And_XY _texXYSelected;
    #endregion


    public CommandItem() {
        
    }

    public void StartNow() {

        // With draw off, no mesh, collider or textures are set up, and the texture-swap methods do
        // nothing.
        if ( draw == false ) {
            return;
        }

        Mesh mesh = new Mesh();

        Vector3[] vertices = new Vector3[4];

        Vector2[] uv = new Vector2[4];
        int[] tri = new int[6];


        if ( image >= 0 ) { 
            texture = SpriteManager.getTexture( image )._tex;
            _texXY = SpriteManager.getTexture( image );
            _texXYHighlight = SpriteManager.getTexture( mouseOverImage );
            _texXYSelected = SpriteManager.getTexture( selectedImage );
        } else {
            // Errors are reported to the Gui on the grandparent object.
            transform.parent.parent.GetComponent<Gui>().addGUIError("Command: " + command + " Texture number not set");
            return;
        }

        if ( texture == null ) {
            transform.parent.parent.GetComponent<Gui>().addGUIError("Command: " + command + " Texture nro:" + image + " not found" );
            return;
        }
                        
        // The quad spans the sprite's pixel size in local units, from (0,0) to (_x,_y).
        vertices[0] = new Vector3(0, _texXY._y );
        vertices[1] = new Vector3( _texXY._x, _texXY._y );
        vertices[2] = new Vector3( _texXY._x, 0 );
        vertices[3] = new Vector3( 0, 0 );

        mesh.vertices = vertices;
            
        // UVs cover the sprite's fraction of the texture, measured from the origin; a 32x16 region
        // in a 64x64 texture maps to (0.5, 0.25).
        float x = (( (float) _texXY._x ) / _texXY._tex.width ) ;
        float y = (( (float) _texXY._y ) / _texXY._tex.height) ;

        uv[0] = new Vector2(0, y);
        uv[1] = new Vector2( x, y );
        uv[2] = new Vector2( x, 0 );
        uv[3] = new Vector2( 0, 0 );
            
        mesh.uv = uv;

        // The two triangles 0-2-1 and 0-3-2 share the diagonal from vertex 0 to vertex 2.
        tri[0] = 0;
        tri[1] = 2;
        tri[2] = 1;
        tri[3] = 0;
        tri[4] = 3;
        tri[5] = 2;

        mesh.triangles = tri;

        GetComponent<MeshFilter>().mesh = mesh;

        GetComponent<MeshRenderer>().material.mainTexture = _texXY._tex;

        // Added after the mesh is assigned so the collider can size itself to the quad.
        gameObject.AddComponent( typeof( BoxCollider) );
    }

    public void UpdateCall() {
    }

    public void selectedTexture() {
        highlighted = false;
        if ( draw && gameObject.renderer != null ) {
            gameObject.renderer.material.mainTexture = _texXYSelected._tex;
        }
    }

    public void resetTexture() {
        highlighted = false;
        if ( draw && gameObject.renderer != null ) {
            gameObject.renderer.material.mainTexture = _texXY._tex;
        }
    }

    public void highlightTexture() {
        // The flag lets repeated hover calls skip reassigning the texture until resetTexture or
        // selectedTexture clears it.
        if ( !highlighted ) {
            highlighted = true;
            if ( draw && gameObject.renderer != null ) {
                gameObject.renderer.material.mainTexture = _texXYHighlight._tex;
            }
        }
    }

    public override string ToString() {
        return "Command : " + command + ".";
    }
}
