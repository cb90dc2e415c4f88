/*
 * Exports a set of sprite textures as power-of-two PNG files plus text indexes. Start sorts the
 * inspector-assigned textures by name into texturesSorted and drops repeated names. Each Convert
 * variant then keys out transparent pixels in those source textures, pads each one onto a new
 * clear canvas sized up to a listed power of two, and writes the results one folder above the
 * project's Assets folder. The variants differ only in the transparency test, the rounding rule
 * and whether the text indexes are written. Update runs Convert3 when P is pressed. Source
 * textures must be CPU-readable for GetPixel and SetPixel to work.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;


public class PictureConverter : MonoBehaviour {
	/// <summary>
	/// Input set; when several textures share a name, Start keeps only the first one.
	/// </summary>
	public Texture2D[] textures;
	public List<Texture2D> convertedTextures;

	public List<int> pot2;

	/// <summary>
	/// Only its pixel at (0,0) is used, as the key colour that Convert and Convert2 turn fully
	/// transparent.
	/// </summary>
	public Texture2D alphaColor;

	public Texture2D[] texturesSorted;
	/// <summary>
	/// Name-keyed list that both orders and de-duplicates the textures; a texture whose name is
	/// already present is skipped.
	/// </summary>
	public SortedList<string,Texture2D> sl = new SortedList<string,Texture2D>();

	public string imageNames;
	void Start(){
		foreach(Texture2D t in textures){
			if(!(sl.ContainsKey(t.name))){
				sl.Add(t.name, t);		
			}
		}
		texturesSorted = new Texture2D[sl.Count];
		sl.Values.CopyTo(texturesSorted, 0);
	}
	public void Convert(){
		pot2 = new List<int>();
		convertedTextures = new List<Texture2D>();
		string texcoordString = string.Empty;
		imageNames = string.Empty;
		foreach(Texture2D t in texturesSorted){
			// Builds "name width height " triples from the unpadded size, which the padded PNG no
			// longer carries.
			texcoordString = texcoordString + t.name +" "+t.width+" "+t.height+" ";
			imageNames = imageNames + t.name + " ";
			for(var x = 0;x<t.width;x++){
				for(var y = 0;y<t.height;y++){
					Color point = t.GetPixel(x,y);





					// Exact colour match with the key pixel; near matches are kept as they are.
					if(point == alphaColor.GetPixel(0,0)){
						t.SetPixel(x,y,Color.clear);	
					}
				}


			}
		}
		pot2.Add(1024);
		pot2.Add(512);
		pot2.Add(256);
		pot2.Add(128);
		pot2.Add(64);
		pot2.Add(32);

		foreach(Texture2D t in texturesSorted){
			int w = 0;
			int h = 0;
			// The list is descending and every match overwrites w, so w ends as the smallest
			// listed size not below the width: width 300 matches 1024, then 512, then nothing
			// smaller, so w = 512. A width above 1024 leaves w at 0.
			for(var i = 0;i<pot2.Count;i++){
				if(pot2[i]>=t.width ){
					w = pot2[i];
				}
			}
			
			for(var i = 0;i<pot2.Count;i++){
				if(pot2[i]>=t.height ){
					h = pot2[i];
				}
			}
			

			Texture2D nt = new Texture2D(w,h, TextureFormat.ARGB32, false, true);


			nt.filterMode = FilterMode.Point;
			nt.wrapMode = TextureWrapMode.Clamp;
			for(int x = 0;x<nt.width;x++){
				for(int y = 0;y<nt.height;y++){
						
					// Coordinates up to the source width and height take the source pixel; the
					// rest of the larger canvas is set to Color.clear.
					if((x<=t.width )&&(y<=t.height)){
						nt.SetPixel(x,y,t.GetPixel(x,y));	
					}
					else{
						nt.SetPixel(x,y,Color.clear);	
						
					}
				}
			}
			nt.name = t.name;
			// Apply uploads the written pixels before the texture is encoded below.
			nt.Apply ();	
			convertedTextures.Add(nt);
		}


		foreach(Texture2D ft in convertedTextures){
		byte[] bytes = ft.EncodeToPNG();
		
		// One PNG per texture, named after it, in a convertedImages folder beside Assets;
		// WriteAllBytes throws if that folder does not exist.
		File.WriteAllBytes(Application.dataPath + "/../convertedImages/"+ft.name+".png", bytes);

		}
		File.WriteAllText(Application.dataPath + "/../convertedImages/texcoordsOfSprite.txt", texcoordString);
		File.WriteAllText(Application.dataPath + "/../convertedImages/imagenames.txt", imageNames);



	}
		public void Convert3(){
		pot2 = new List<int>();
		convertedTextures = new List<Texture2D>();
		string texcoordString = string.Empty;
		imageNames = string.Empty;
		foreach(Texture2D t in texturesSorted){
			texcoordString = texcoordString +t.name +" "+ t.width+" "+t.height+" ";
			imageNames = imageNames + t.name + " ";
			for(var x = 0;x<t.width;x++){
				for(var y = 0;y<t.height;y++){
					Color point = t.GetPixel(x,y);
					
					
					
					
					
					// Unlike Convert, the test is zero alpha rather than a key colour, and
					// matching pixels are reset to Color.clear, which also zeroes their colour
					// channels.
					if(point.a == 0){
						t.SetPixel(x,y,Color.clear);	
					}
				}
				
				
			}
		}
		pot2.Add(1024);
		pot2.Add(512);
		pot2.Add(256);
		pot2.Add(128);
		pot2.Add(64);
		pot2.Add(32);
		
		foreach(Texture2D t in texturesSorted){
			int w = 0;
			int h = 0;
			for(var i = 0;i<pot2.Count;i++){
				if(pot2[i]>=t.width ){
					w = pot2[i];
				}
			}
			
			for(var i = 0;i<pot2.Count;i++){
				if(pot2[i]>=t.height ){
					h = pot2[i];
				}
			}
			
			
			Texture2D nt = new Texture2D(w,h, TextureFormat.ARGB32, false, true);
			
			
			nt.filterMode = FilterMode.Point;
			nt.wrapMode = TextureWrapMode.Clamp;
			for(int x = 0;x<nt.width;x++){
				for(int y = 0;y<nt.height;y++){
					
					if((x<=t.width )&&(y<=t.height)){
						nt.SetPixel(x,y,t.GetPixel(x,y));	
					}
					else{
						nt.SetPixel(x,y,Color.clear);	
						
					}
				}
			}
			nt.name = t.name;
			nt.Apply ();	
			convertedTextures.Add(nt);
		}
		
		
		foreach(Texture2D ft in convertedTextures){
			byte[] bytes = ft.EncodeToPNG();
			
			File.WriteAllBytes(Application.dataPath + "/../convertedImages/"+ft.name+".png", bytes);
			
		}
		File.WriteAllText(Application.dataPath + "/../convertedImages/texcoordsOfSprite.txt", texcoordString);
		File.WriteAllText(Application.dataPath + "/../convertedImages/imagenames.txt", imageNames);
		
		
		
	}
	

	public void Convert2(){
		
		pot2 = new List<int>();
		convertedTextures = new List<Texture2D>();
		string texcoordString = string.Empty;
		imageNames = string.Empty;
		foreach(Texture2D t in texturesSorted){
			texcoordString = texcoordString + t.name +" "+t.width+" "+t.height+" ";
			imageNames = imageNames + t.name + " ";
			for(var x = 0;x<t.width;x++){
				for(var y = 0;y<t.height;y++){
					Color point = t.GetPixel(x,y);
					
					
					
					
					
					if(point == alphaColor.GetPixel(0,0)){
						t.SetPixel(x,y,Color.clear);	
					}
				}
				
				
			}
		}
		pot2.Add(1024);
		pot2.Add(512);
		pot2.Add(256);
		pot2.Add(128);
		pot2.Add(64);
		pot2.Add(32);
		
		foreach(Texture2D t in texturesSorted){
			int w = 0;
			int h = 0;
			for(var i = 0;i<pot2.Count;i++){
				// Strict comparison: a size equal to the width is skipped, so a 256-wide texture
				// gets 512 and a 32-wide one gets 64.
				if(pot2[i]>t.width ){
					w = pot2[i];
				}
			}
			
			for(var i = 0;i<pot2.Count;i++){
				if(pot2[i]>t.height ){
					h = pot2[i];
				}
			}
			
			
			Texture2D nt = new Texture2D(w,h, TextureFormat.ARGB32, false, true);
			nt.filterMode = FilterMode.Point;
			nt.wrapMode = TextureWrapMode.Clamp;
			for(int x = 0;x<nt.width;x++){
				for(int y = 0;y<nt.height;y++){
					
					if((x<=t.width )&&(y<=t.height)){
						nt.SetPixel(x,y,t.GetPixel(x,y));	
					}
					else{
						nt.SetPixel(x,y,Color.clear);	
						
					}
				}
			}
			nt.name = t.name;
			nt.Apply ();	
			convertedTextures.Add(nt);
		}
		
		
		// Convert2 writes only the PNGs, not the two text index files.
		foreach(Texture2D ft in convertedTextures){
			byte[] bytes = ft.EncodeToPNG();
			
			File.WriteAllBytes(Application.dataPath + "/../convertedImages/"+ft.name+".png", bytes);
			
		}

		
		
		
		
	}

	void Update(){
		if(Input.GetKeyDown(KeyCode.P)){
			Convert3();
		}
	}
	

}
