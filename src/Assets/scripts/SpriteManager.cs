/*
 * Keeps a static sorted table that maps integer sprite ids to a texture, a width, a height and a
 * baseline, read from the space-separated text resource "texcoordsOfSprite". DirtyStart builds the
 * table with no textures loaded, and getTexture loads each texture from Resources by its id the
 * first time it is asked for, then caches it in the table. CountRealBaselines rebuilds the table
 * from three-field records, works out each sprite's baseline from its pixels, and writes the
 * four-field records that DirtyStart reads. getTexture needs the table to be built first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpriteManager : MonoBehaviour {
	public static SortedList<int,Sprite_And_XY> _sortedSprites;
	public struct Sprite_And_XY {
		public Texture2D _tex;
		public int _x;
		public int _y;
		public int realBaseline;
	}

	private TextAsset imageNames;
	public string[] strCheck;

	private Color _purpleThing;
	private bool removePurple;

	public Texture2D alphaColor;
	//use this to delay the updating of the variables
	public void DirtyStart () {

		imageNames = Resources.Load("texcoordsOfSprite") as TextAsset;
		if(imageNames != null) {
			strCheck = imageNames.text.Split(' ');
		}
		_sortedSprites = new SortedList<int, Sprite_And_XY>();

		Sprite_And_XY sxy = new Sprite_And_XY();
		sxy._tex = alphaColor;
		sxy._x = 1;
		sxy._y =1;
		sxy.realBaseline = 0;
		// Id 0 always maps to alphaColor at 1x1, so a record with id 0 in the resource would make
		// Add throw.
		_sortedSprites.Add(0,sxy);

		// Each record is four tokens: id, width, height, baseline. A trailing space leaves one
		// extra empty token; with 9 tokens, i=0 and i=4 are read and i=8 breaks because 12 > 9.
		for(int i = 0; i < strCheck.Length;i+=4) {
			Sprite_And_XY sxy_2 = new Sprite_And_XY();
			if(i+4 > strCheck.Length) {
				break;
			}
			sxy_2._tex = null;
			sxy_2._x = int.Parse(strCheck[i+1]);
			sxy_2._y = int.Parse(strCheck[i+2]);
			sxy_2.realBaseline = int.Parse(strCheck[i+3]);
			_sortedSprites.Add(int.Parse(strCheck[i]),sxy_2);
		}
	}


	//Return a texture, sprite-manager contains ALL textures in the game 
	public static Sprite_And_XY getTexture(int id) {
		// An unknown id gives a zeroed entry with a null texture instead of throwing.
		if(!_sortedSprites.ContainsKey(id)) {
			Sprite_And_XY sxy = new Sprite_And_XY();
			sxy._tex = null;
			sxy._x = 0;
			sxy._y = 0;
			 sxy.realBaseline = 0;
			return sxy;
		}
		if(_sortedSprites[id]._tex == null) {
			Sprite_And_XY sxy2 = _sortedSprites[id];
			sxy2._tex = Resources.Load(id.ToString()) as Texture2D;
			if(sxy2._tex == null) {
				Debug.LogError("Resource loading failed id" + id.ToString());
			}
			
			// The entry is a struct copy, so it must be written back or the loaded texture is
			// lost.
			_sortedSprites[id] = sxy2;
		}
		return _sortedSprites[id];
	}

	public static void CountRealBaselines() {
		TextAsset imageNames = Resources.Load("texcoordsOfSprite") as TextAsset;
		string[] strCheck;
		strCheck = imageNames.text.Split(' ');
		_sortedSprites = new SortedList<int, Sprite_And_XY>();
		// Input records here have three tokens: id (also the resource name), width, height.
		for(int i = 0; i < strCheck.Length;i+=3) {
			Sprite_And_XY sxy_2 = new Sprite_And_XY();
			if(i+3 > strCheck.Length) {
				break;
			}
			sxy_2._tex = Resources.Load(strCheck[i]) as Texture2D;
			sxy_2._x = int.Parse(strCheck[i+1]);
			sxy_2._y = int.Parse(strCheck[i+2]);
			_sortedSprites.Add(int.Parse(strCheck[i]),sxy_2);
		}
		//realBaseline
		for(int i = 0; i < _sortedSprites.Count; i++) {
			bool isFound = false;
			Sprite_And_XY tempRealBaseline = new Sprite_And_XY();
			for(int y = 0; y < _sortedSprites.Values[i]._y; y++) {
				for(int x = 0; x < _sortedSprites.Values[i]._x; x++) {
					if(_sortedSprites.Values[i]._tex.GetPixel(x,y).a != 0) {
						tempRealBaseline._tex = _sortedSprites.Values[i]._tex;
						tempRealBaseline._x = _sortedSprites.Values[i]._x;
						tempRealBaseline._y = _sortedSprites.Values[i]._y;
						// Scanning starts at row 0, so if the first visible pixel is in row 3, the
						// baseline becomes -3. A fully transparent sprite keeps baseline 0.
						tempRealBaseline.realBaseline = y;
						tempRealBaseline.realBaseline *= -1;
						_sortedSprites[_sortedSprites.Keys[i]] = tempRealBaseline;
						isFound = true;
						break;
					}
				}
				if(isFound) {
					break;
				}
			}
		}

		string str = string.Empty;
		for(int i = 0; i < _sortedSprites.Count; i++) {
			str += _sortedSprites.Values[i]._tex.name.ToString() + " ";
			str += _sortedSprites.Values[i]._x.ToString() + " ";
			str += _sortedSprites.Values[i]._y.ToString() + " ";
			str += _sortedSprites.Values[i].realBaseline.ToString() + " ";
		}
		// The file goes to a folder beside the data folder.
		System.IO.File.WriteAllText (Application.dataPath + "/../convertedImages/texcoordsOfSprite.txt", str);
	}

}
