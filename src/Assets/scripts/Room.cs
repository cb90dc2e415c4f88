/*
 * Builds one room at runtime from its child objects and keeps that room's state in the save XML.
 * DirtyStart first restores saved state through loadRoom when IOManager allows it. It then starts
 * the background and every hotspot, region, walk-behind, object and walkable area below the room,
 * and turns the walkable-area texture into per-area and room-wide boolean pixel grids. loadRoom
 * and saveRoom use the same XML layout: a node for the room, a section per child container name,
 * and one element per child named after its game object. UpdateCall refreshes the room's active
 * objects each time it is called.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class Room : MonoBehaviour {

	private string Desctription;
	private string Filename;
	public int Number;	
	
	private bool StateSaving;
	
	public int BottomEdgeY;
	public int LeftEdgeX;
	public int RightEdgeX;
	public int TopEdgeY;
	
	public int BackGroundAnimationDelay;
	public int PlayerCharacterView;
	public bool ShowPlayerCharacter;
	
	public bool HasPlayerBeenInRoom;
	public bool FadeInDone;
	
	public GameObject Background;
	
	/// <summary>
	/// Set in DirtyStart when the first walkable area's grid has more than 321 columns (upper bound
	/// above 320) or more than 201 rows.
	/// </summary>
	public bool _scrollableRoomX=false;
	public bool _scrollableRoomY=false;
	
	/// <summary>
	/// Room-wide grid indexed [x, y], built only in DirtyStart; true marks pixels of enabled
	/// walkable areas whose UseForPlayer is false.
	/// </summary>
	public bool[,] _pixelTable;
	
	public bool setToBackGround;
	
	public void DirtyStart(){
		// Restoring first means the children's DirtyStart calls below run after their Enabled
		// flags and object data have been overwritten from the save.
		if(IOManager.isReadyToLoad()){
			loadRoom();
		}
		Background.GetComponent<Sprite>().DirtyStart();		
		Object_o[] InactiveObjects = gameObject.GetComponentsInChildren<Object_o>();		
		WalkableArea[] WA = GetComponentsInChildren<WalkableArea>();
		Hotspot[] H = gameObject.GetComponentsInChildren<Hotspot>();
		Region[] R = gameObject.GetComponentsInChildren<Region>();
		WalkBehind[] WB = gameObject.GetComponentsInChildren<WalkBehind> ();
		foreach(var o in InactiveObjects){
			o.DirtyStart();
		}
		foreach(var h in H){
			h.DirtyStart();
		}
		foreach(var r in R){
			r.DirtyStart();
		}
		foreach(var w in WB){
			// Walk-behinds are the only children handed the room itself.
			w.DirtyStart(this);
		}
		foreach(var wa in WA){
			wa.DirtyStart();
		}
		// The walkable areas' own DirtyStart calls come first, since this block reads the first
		// area's _pixelTable bounds and writes into each area's grid.
		if(WA!=null && WA.Length>0){
			Texture2D wabpallet  = transform.FindChild("WalkableAreas").GetComponent<WAB>().texture;
			_pixelTable = new bool[wabpallet.width,wabpallet.height];
			if(WA[0]._pixelTable.GetUpperBound(0)>320){_scrollableRoomX = true;}
			if(WA[0]._pixelTable.GetUpperBound(1)>200){_scrollableRoomY = true;}
			for(int x=0;x<wabpallet.width;x++){
				for (int y = 0; y < wabpallet.height; y++) {
					// The row is mirrored through height - y, because Unity texture rows count up
					// from the bottom.
					Color colorAtXY = wabpallet.GetPixel(x,wabpallet.height-y);
					_pixelTable[x,y] = false;
					foreach(var wa in WA){
						// Each area's colour comes from the shared palette texture at column
						// WalkableAreaID, row 0; for example, an area with ID 3 matches pixels
						// equal to palette pixel (3, 0).
						Color Walkable_Mask = RoomManager._wabpallet.GetPixel(wa.WalkableAreaID,0);
						
						if(colorAtXY == Walkable_Mask){
							// MIN and MAX only ever widen here, giving the smallest and largest
							// row the area covers; their starting values come from WalkableArea.
							if(wa.MIN>y){wa.MIN = y;}
							if(wa.MAX<y){wa.MAX = y;}
							// Every area's grid is written for every pixel, true where the colour
							// matches and false otherwise, so any earlier contents are fully
							// overwritten.
							wa._pixelTable[x,y] = true;
							if(wa.Enabled){
								if(!wa.UseForPlayer){
									_pixelTable[x,y] = true;
								}
							}

						}
						else{							
							wa._pixelTable[x,y] = false;
						}						
					}					
				}
			}
			// Once the grids are built only the WAB component is removed; the WalkableAreas object
			// itself stays.
			Destroy(transform.FindChild("WalkableAreas").GetComponent<WAB>());
		}
		// Reset is broadcast last, so every child receives it after all the setup above.
		transform.BroadcastMessage("Reset");
	}
	
	public void UpdateCall(){
		Object_o[] InactiveObjects = gameObject.GetComponentsInChildren<Object_o>();
		
		for (int o = 0; o < InactiveObjects.Length; o++){
			// Only objects whose own game object is active get UpdateView; GetComponentsInChildren
			// without arguments already leaves out inactive ones.
			if(InactiveObjects[o].gameObject.active){
				InactiveObjects[o].UpdateView();	
			}	    	
		}
	}
	
	void OnDestroy(){
		// Frees the background sprite's texture before the children are destroyed.
		Resources.UnloadAsset(Background.GetComponent<Sprite>()._tex);
		
		// Destroy is deferred to the end of the frame, so the child count stays constant while
		// this loop walks by index.
		for (int i = 0; i < transform.GetChildCount(); i++) {			
			Destroy(transform.GetChild(i).gameObject);
		}
	}
	
	public void loadRoom(){		
		// The room is looked up by its game object name, so the instance must carry the exact
		// saved name. Nothing is restored unless the node exists and its saved attribute equals
		// True, the text that bool.ToString produces.
		XmlNode roomNode = IOManager.getRoomNode(gameObject.name);
		if(roomNode!=null){
			string savedString = roomNode.Attributes["saved"].Value;
			if(savedString == true.ToString()){
				HasPlayerBeenInRoom = bool.Parse(roomNode.Attributes["HasPlayerBeenInRoom"].Value);
				FadeInDone = bool.Parse(roomNode.Attributes["FadeInDone"].Value);
				// Only children named Hotspots, Objects, Regions or WalkableAreas are read. Each
				// needs a matching section node, and each element in it is matched to a child by
				// game object name; a child with no element keeps its current values.
				foreach(Transform child in transform){
					if(child.name == "Hotspots"){
						XmlNode objectTypeNode = roomNode.SelectSingleNode("Hotspots");
						foreach(Transform hotspotChild in child){
							Hotspot hotspot = hotspotChild.GetComponent<Hotspot>();
							XmlNode hotspotNode = objectTypeNode.SelectSingleNode(hotspot.gameObject.name);
							if(hotspotNode!=null){
								hotspot.Enabled = bool.Parse(hotspotNode.Attributes["Enabled"].Value);
							}
						}
					}
					else if(child.name == "Objects"){
						XmlNode objectTypeNode = roomNode.SelectSingleNode("Objects");
						foreach(Transform objectChild in child){
							Object_o object_o = objectChild.GetComponent<Object_o>();
							XmlNode objectNode = objectTypeNode.SelectSingleNode(object_o.gameObject.name);
							if(objectNode!=null){
								// All attributes of the object's element, as strings, go to the
								// object's loadNow in one dictionary keyed by attribute name.
								Dictionary<string,object> parameter = new Dictionary<string, object>();
								foreach(XmlAttribute att in objectNode.Attributes){
									parameter.Add(att.Name,att.Value);
								}
								object_o.loadNow(parameter);
							}
						}
					}
					else if(child.name == "Regions"){
						XmlNode objectTypeNode = roomNode.SelectSingleNode("Regions");
						foreach(Transform regionChild in child){
							Region region = regionChild.GetComponent<Region>();
							XmlNode regionNode = objectTypeNode.SelectSingleNode(region.gameObject.name);
							if(regionNode!=null){
								region.Enabled = bool.Parse(regionNode.Attributes["Enabled"].Value);
							}
						}
					}
					else if(child.name == "WalkableAreas"){
						XmlNode objectTypeNode = roomNode.SelectSingleNode("WalkableAreas");
						foreach(Transform WalkableAreaChild in child){
							WalkableArea walkableArea = WalkableAreaChild.GetComponent<WalkableArea>();
							XmlNode walkableAreaNode = objectTypeNode.SelectSingleNode(walkableArea.gameObject.name);
							if(walkableAreaNode!=null){
								walkableArea.Enabled = bool.Parse(walkableAreaNode.Attributes["Enabled"].Value);
							}
						}
					}
				}
			}
		}
	}
	
	public void saveRoom(){
		// Expects the room node, its saved, HasPlayerBeenInRoom, FadeInDone and ID attributes, and
		// each section node to exist already. Only per-child elements and object attributes are
		// created here.
		XmlNode roomNode = IOManager.getRoomNode(gameObject.name);
		roomNode.Attributes["HasPlayerBeenInRoom"].Value = HasPlayerBeenInRoom.ToString();
		roomNode.Attributes["FadeInDone"].Value = FadeInDone.ToString();
		XmlAttribute savedAttribute =  roomNode.Attributes["saved"];
		savedAttribute.Value = true.ToString();
		roomNode.Attributes["ID"].Value = Number.ToString();
		foreach(Transform child in gameObject.transform){
			if(child.name == "Hotspots"){
				XmlNode objectTypeNode = roomNode.SelectSingleNode("Hotspots");
				foreach(Transform hotspotChild in child){
					Hotspot hotspot = hotspotChild.GetComponent<Hotspot>();
					XmlNode hotspotNode = objectTypeNode.SelectSingleNode(hotspot.gameObject.name);
					// A child's element is created together with its Enabled attribute on the
					// first save; later saves only overwrite Enabled.
					if(hotspotNode == null){
						hotspotNode = IOManager.createElementNode(hotspot.gameObject.name);
						objectTypeNode.AppendChild(hotspotNode);
						XmlAttribute enabled = IOManager.createAttribute("Enabled");
						enabled.Value = hotspot.Enabled.ToString();
						hotspotNode.Attributes.Append(enabled);
					}else{
						hotspotNode.Attributes["Enabled"].Value = hotspot.Enabled.ToString();
					}
				}
			}
			else if(child.name == "Objects"){
				XmlNode objectTypeNode = roomNode.SelectSingleNode("Objects");
				foreach(Transform objectChild in child){
					Object_o object_o = objectChild.GetComponent<Object_o>();
					XmlNode objectNode = objectTypeNode.SelectSingleNode(object_o.gameObject.name);
					if(objectNode == null){
						objectNode = IOManager.createElementNode(object_o.gameObject.name);
						objectTypeNode.AppendChild(objectNode);
					}
					// Object state is merged, not replaced: keys from saveNow update or add
					// attributes, while attributes no longer returned stay in the XML. Values pass
					// through an as-string cast, so only string values keep their content.
					Dictionary<string,object> parameter = object_o.saveNow();
					foreach(var prop in parameter.Keys){
						XmlAttribute att = objectNode.Attributes[prop];
						if(att==null){
							att = IOManager.createAttribute(prop);
							objectNode.Attributes.Append(att);
						}
						att.Value=parameter[prop] as string;
					}
				}
			}
			else if(child.name == "Regions"){
				XmlNode objectTypeNode = roomNode.SelectSingleNode("Regions");
				foreach(Transform regionChild in child){
					Region region = regionChild.GetComponent<Region>();
					XmlNode regionNode = objectTypeNode.SelectSingleNode(region.gameObject.name);
					if(regionNode == null){
						regionNode = IOManager.createElementNode(region.gameObject.name);
						objectTypeNode.AppendChild(regionNode);
						XmlAttribute enabled = IOManager.createAttribute("Enabled");
						enabled.Value = region.Enabled.ToString();
						regionNode.Attributes.Append(enabled);
					}else{
						regionNode.Attributes["Enabled"].Value = region.Enabled.ToString();
					}
				}
			}
			else if(child.name == "WalkableAreas"){
				XmlNode objectTypeNode = roomNode.SelectSingleNode("WalkableAreas");
				foreach(Transform WalkableAreaChild in child){
					WalkableArea WalkableArea = WalkableAreaChild.GetComponent<WalkableArea>();
					XmlNode WalkableAreaNode = objectTypeNode.SelectSingleNode(WalkableArea.gameObject.name);
					if(WalkableAreaNode == null){
						WalkableAreaNode = IOManager.createElementNode(WalkableArea.gameObject.name);
						objectTypeNode.AppendChild(WalkableAreaNode);
						
						XmlAttribute enabled = IOManager.createAttribute("Enabled");
						enabled.Value = WalkableArea.Enabled.ToString();
						WalkableAreaNode.Attributes.Append(enabled);
					}else{
						WalkableAreaNode.Attributes["Enabled"].Value = WalkableArea.Enabled.ToString();
					}
				}
			}
		}
	}
}
