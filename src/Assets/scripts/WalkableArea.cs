/*
 * Settings for one walkable region; DirtyStart sizes an all-false pixel table to the parent WAB's
 * texture and resets MAX to 0 and MIN to 999. The parent must carry a WAB with a texture, and the
 * area's palette pixel is read at column WalkableAreaID.
 */
using UnityEngine;
public class WalkableArea : MonoBehaviour {

	public bool Enabled = true;
	public int WalkableAreaID;
	public int ScalingLevel;
	public int MaxScalingLevel;
	public int MinScalingLevel;
	public bool UseContinuousScaling;
	/// <summary>
	/// Indexed [x, y], using the parent texture's width and height.
	/// </summary>
	public bool[,] _pixelTable;
	
	private int _realWidth;
	private int _realHeight;
	
	public int MAX = 0;
	public int MIN;
	
	public bool UseForPlayer = false;
	
	public void DirtyStart () {
		
		MAX = 0;
		MIN = 999;
		if(transform.parent.GetComponent<WAB>() == null)
		{
			Debug.LogError("WAB NULL");
		}
		_realHeight = transform.parent.GetComponent<WAB>().texture.height;
		_realWidth = transform.parent.GetComponent<WAB>().texture.width;
		_pixelTable = new bool[_realWidth,_realHeight];
		Color32 p = RoomManager._wabpallet.GetPixel(this.WalkableAreaID,0);
	}
	
}
