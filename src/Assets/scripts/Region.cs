/*
 * Builds a per-pixel mask of where the parent's WAB texture holds this region's colour, then
 * removes that WAB component.
 */
using UnityEngine;

public class Region : MonoBehaviour {
	public int RegionID;
	public int LightLevel;
	Texture2D _tex;
	public bool[,] _pixelTable;
	private int _realWidth;
	private int _realHeight;
	public bool Enabled = true;
	public void DirtyStart(){
		if(transform.parent.GetComponent<WAB>() == null){
			Debug.LogError("WAB NULL");
		}
		_realHeight = transform.parent.GetComponent<WAB>().texture.height;
		_realWidth = transform.parent.GetComponent<WAB>().texture.width;
		_pixelTable = new bool[_realWidth,_realHeight];
		// The region colour is the palette texture's pixel in column RegionID of row 0.
		Color _region = RoomManager._wabpallet.GetPixel(RegionID,0);
		for(int x = 0;x<_realWidth ;x++ ){
			for(int y = 0;y<_realHeight;y++){
				// Rows are read as _realHeight - y, so row 0 of the mask is the texture's top
				// edge; zero-alpha pixels never count as part of the region.
				if(transform.parent.GetComponent<WAB>().texture.GetPixel(x,_realHeight-y).a != 0){//transparent
				
				if(transform.parent.GetComponent<WAB>().texture.GetPixel(x,_realHeight-y) == _region){//region color
					_pixelTable[x,y] = true;
				}
				else{
					_pixelTable[x,y] = false;
				}
				}
				else{
					_pixelTable[x,y] = false;
				}
			}
		}
		
		// Destroy takes effect at end of frame, so any other Region under the same parent has to
		// run DirtyStart before then.
		Destroy(transform.parent.GetComponent<WAB>());
	}
	private void UpdateCall(){
	}


}
