/*
 * A Sprite that, for a given room, tags itself "walkbehind", runs the base Sprite setup, checks
 * the room's background object, its Sprite, its texture and its own texture, and then puts its own
 * texture on its MeshRenderer's material.
 */
using UnityEngine;

public class WalkBehind : Sprite {
	public int Baseline;
	
	public void DirtyStart (Room r) {
		// Setup everything for this room.
		
		// Tag the object for easier access
		gameObject.tag = "walkbehind";
		
		DirtyStart();
		
		GameObject wholeBackground = r.Background;
		if(wholeBackground == null)
		{
			Debug.LogError("Bg not found!");
		}
		
		Sprite wspr = wholeBackground.GetComponent<Sprite>();
		if(wspr == null)
		{
			Debug.LogError("Room sprite not found!");
		}
		
		Texture2D roomTexture = wspr._tex;
		if(roomTexture == null)
		{
			Debug.LogError("Room Texture2D not found!");
		}
		Color32 myPixel;
		
		// Each check only logs an error; execution carries on.
		if(roomTexture.width == 0)
		{
			Debug.LogError("room width fuu");
		}
		if(roomTexture.height == 0)
		{
			Debug.LogError("room height fuu");
		}
		if(_tex.width == 0)
		{
			Debug.LogError("tex width fuu");
		}
		if(_tex.height == 0)
		{
			Debug.LogError("tex height fuu");
		}
		
		
		// Renderer.material gives this renderer its own material instance, so other renderers keep
		// their texture.
		GetComponent<MeshRenderer>().material.mainTexture = _tex;
	}
}
