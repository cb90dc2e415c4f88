/*
 * Describes one animation frame. DirtyStart resolves the frame's texture through SpriteManager
 * and, when both sizes are non-zero, takes _id from the object name and copies the sizes. Any clip
 * is wrapped once in an audioEffect.
 */
using UnityEngine;

public class Frame : MonoBehaviour {
	public int _delay;
	public bool _flipped;
	public int _image;
	public int _id;
	public AudioClip _aclip;
	public audioEffect _aFX;
	public SpriteManager.Sprite_And_XY _tex;
	public int _realWidth;
	public int _realHeight;
	public int _realBaseline;

	public void DirtyStart () {
		_tex = SpriteManager.getTexture(_image);
		
		if(_tex._x!=0 && _tex._y!=0){
			_id = int.Parse(gameObject.name);
			_realWidth = _tex._x;
			_realHeight = _tex._y;
			_realBaseline = _tex.realBaseline;
		}
		if(_aclip!=null) {
			_aFX = new audioEffect(_aclip);
			_aclip = null;
		}
	}
	
	public Texture2D getTexture() {
		return _tex._tex;
	}
	
	/// <summary>
	/// Returns null when no sound is set.
	/// </summary>
	public Frame PlaySound() {
		if(_aFX!=null) {
			_aFX.PlayInstantly();
			return this;
		}
		return null;
	}
}
