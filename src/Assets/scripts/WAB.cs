/*
 * Holds a texture and unloads it with Resources.UnloadAsset when this object is destroyed.
 */
using UnityEngine;

public class WAB : MonoBehaviour {

	public Texture2D texture;

	private void OnDestroy() {
		Resources.UnloadAsset(texture);
	}
	
}
