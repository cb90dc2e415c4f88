/*
 * Builds a per-pixel hit mask for one clickable region from the parent's WAB texture, then answers
 * whether a point lands inside it. DirtyStart must run first: it marks every pixel that is opaque
 * and matches this hotspot's palette colour, then removes the WAB component. Until it runs, both
 * hit tests return false. saveNow and loadNow carry only Enabled, stored as a string.
 */
using UnityEngine;
using System.Collections.Generic;

public class Hotspot : MonoBehaviour {
	public int HotspotID;
	public Cursor.Appearance cursorAppearance = Cursor.Appearance.DEFAULT_CURSOR;
	public string Description;
	public bool Enabled = true;

	public Vector3 hotSpotPos;

	public int _RealWidth;
	public int _RealHeight;
	/// <summary>
	/// Indexed [x, y] with y counting down from the top, filled by DirtyStart.
	/// </summary>
	private bool[,] _pixelTable;
	
	public void DirtyStart(){
        if (transform.parent.GetComponent<WAB>() == null)
        {
            Debug.LogError("WAB NULL");
        }
		_RealHeight = transform.parent.GetComponent<WAB>().texture.height;
		_RealWidth = transform.parent.GetComponent<WAB>().texture.width;
		_pixelTable = new bool[_RealWidth,_RealHeight];
		
		// The hotspot's colour is the palette pixel in column HotspotID, row 0.
		Color c = RoomManager._wabpallet.GetPixel(HotspotID,0);
		for (int x = 0; x < _RealWidth; x++) {
			for (int y = 0; y < _RealHeight; y++) {
				// Row y of the mask reads texture row _RealHeight - y, flipping Unity's bottom-up
				// rows so mask rows run top-down.
				if (transform.parent.GetComponent<WAB>().texture.GetPixel(x, _RealHeight - y).a != 0) {
					if (transform.parent.GetComponent<WAB>().texture.GetPixel(x, (_RealHeight) - y) == c) {
						_pixelTable[x, y] = true;
					} else {
						_pixelTable[x, y] = false;
					}
				} else {
					_pixelTable[x, y] = false;
				} 
			}
		}
        // The WAB is removed once its texture has been copied into the mask.
        Destroy(transform.parent.GetComponent<WAB>());
    }

    public bool mouseOver(Vector3 vec)
    {
        if (Enabled)
        {
            if (_pixelTable == null)
            {

                return false;
            }
            // Here y arrives negative, so (10, -5) reads mask cell [10, 5]; the float is truncated
            // to an index.
            if (vec.x <= _pixelTable.GetUpperBound(0) && vec.x >= 0 && (vec.y * -1) > 0 && (vec.y * -1) < _pixelTable.GetUpperBound(1))
            {
                return _pixelTable[(int)vec.x, (int)(vec.y * -1)];
            }
            return false;
        }
        else
        {
            return false;
        }
    }

    public bool mouseOverRealCoords(Vector3 vec)
    {
        if (Enabled)
        {
            if (_pixelTable == null)
            {
                return false;
            }
            // This variant takes y as already positive, with strict bounds on both axes.
            if (vec.x < _pixelTable.GetUpperBound(0) && vec.x > 0 && vec.y > 0 && vec.y < _pixelTable.GetUpperBound(1))
            {
                return _pixelTable[(int)vec.x, (int)(vec.y)];
            }
            return false;
        }
        else
        {
            return false;
        }
    }

    public Dictionary<string, object> saveNow()
    {
        Dictionary<string, object> entry = new Dictionary<string, object>();
        entry.Add("Enabled", this.Enabled.ToString());
        return entry;
    }

    public void loadNow(Dictionary<string, object> data)
    {
        try
        {
            // Reads back the string written by saveNow, so "False" restores Enabled to false.
            this.Enabled = bool.Parse(data["Enabled"] as string);
        }
        catch (UnityException){

        }
    }
}
