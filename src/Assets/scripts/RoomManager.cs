/*
 * Owns the room game objects under this manager. It maps room IDs to resource names, instantiates
 * rooms from Resources, swaps the active room, and shows an inventory close-up room with ID 22
 * over it. DirtyAwake fills the ID table and must run before DirtyStart, which reads the saved
 * room ID via loadNow and builds the starting room. setRoom later replaces the room and culls
 * characters that are not in the new one. The static ActiveRoom and lastRoom, the instance
 * registered as GBV._GBV._rm, and the inventoryCloseUpOpen flag decide which room the update,
 * region and fade callbacks act on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class RoomManager : MonoBehaviour {
	
	public GameObject _activeroom;
	public GameObject _inventoryCloseUp;
	public GameObject _preloadedRoom;
	
	/// <summary>
	/// Room ID read from the save; DirtyStart copies it into ActiveRoom when it is nonzero.
	/// </summary>
	public int nonstaticActiveRoom = 0;
	
	/// <summary>
	/// Maps room ID to resource and game object name; filled by DirtyAwake.
	/// </summary>
	public SortedList<int, string> _roomNames = new SortedList<int, string>();
    private TextAsset VNtextAsset;  //Attach here your txt file
    public string[] strCheck;
	
	/// <summary>
	/// Current room ID, shared through the class; it is 1 unless a saved ID replaces it.
	/// </summary>
	public static int ActiveRoom = 1;
	/// <summary>
	/// Palette texture loaded when the class is first used; Room reads column n of row 0 as the
	/// colour of walkable area n.
	/// </summary>
	public static Texture2D _wabpallet = Resources.Load("id-pallet") as Texture2D;
	
	public Vector2 currentRoomBorders;
	
	/// <summary>
	/// Previous room ID, set by setRoom, and set to 22 when the close-up closes.
	/// </summary>
	public static int lastRoom;
	
	public bool inventoryCloseUpOpen = false;
	public bool activatingCloseUp = false;
	public bool closeUpLoadRoom = false;
	
	public bool gameLoaded = false;
	
	public void DirtyAwake(){		
		// The roomNames text is read as space-separated name and ID pairs, so "Street 1 Hall 2"
		// gives {1: Street, 2: Hall}. A lone trailing token is skipped by the i+1 bound, and a
		// repeated ID makes SortedList.Add throw.
		VNtextAsset = (TextAsset) (Resources.Load("roomNames"));
      	if (VNtextAsset != null) 
             strCheck = VNtextAsset.text.Split(' ');
        for(int i=0;i+1<strCheck.Length;i+=2){
        	_roomNames.Add(int.Parse(strCheck[i+1]),strCheck[i]);
        }
        // Registers this instance as the manager that the static methods and other scripts reach
        // through GBV._GBV._rm.
        GBV._GBV._rm = this;
	}
	
	public void DirtyStart () {
		// Save data is read first so a saved room ID can replace the static default before the
		// room is chosen; a saved 0 leaves ActiveRoom as it is.
		loadNow();
		if(nonstaticActiveRoom!=0){
			ActiveRoom=nonstaticActiveRoom;
		}
		if(!_roomNames.ContainsKey(ActiveRoom) ){
			Debug.LogError("Room name not found. Id: "+ActiveRoom);
		}
		else if(transform.FindChild(_roomNames[ActiveRoom]) == null){		
			// A room is instantiated only if no child of that name exists. It is renamed to the
			// plain resource name because Unity appends (Clone), and Room.loadRoom finds its save
			// node by this name.
			GameObject CurrentRoom = Instantiate(Resources.Load(_roomNames[ActiveRoom], typeof(GameObject))) as GameObject;
			CurrentRoom.name = _roomNames[ActiveRoom];
			CurrentRoom.transform.parent = gameObject.transform;
			_activeroom = CurrentRoom;
			_activeroom.GetComponent<Room>().DirtyStart();							
		}
		else{
			Debug.LogError("Error room not found! id: "+ActiveRoom);
		}
		// The path finder is started and switched to the active room's grid whether or not a room
		// was created above.
		GameObject.Find("ObjectPathFinder").GetComponent<ObjectPathFinder>().DirtyStart();
		GBV._GBV._opf.changeGrid(ActiveRoom);
	}
	
	public void UpdateCall(){
		// While the close-up is open, only it is updated and the room behind it is not.
		if(!GBV._GBV._rm.inventoryCloseUpOpen){
			_activeroom.GetComponent<Room>().UpdateCall();
		}
		else{
			_inventoryCloseUp.GetComponent<Room>().UpdateCall();
		}		
	}
	
	// MAIN SCRIPT CALLS
	void OpenInventoryCloseUp (List<string> prams){
		// The flag is set first so that getCurrentRoom below returns the close-up room.
		inventoryCloseUpOpen = true;
		// Room 22 is built once and kept; later openings only reactivate it.
		if(_inventoryCloseUp == null){
				if(!_roomNames.ContainsKey(22) ){
					Debug.LogError("Room name not found. Id: "+22);
				}
				else if(transform.FindChild(_roomNames[22]) == null){		
					GameObject CurrentRoom = Instantiate(Resources.Load(_roomNames[22], typeof(GameObject))) as GameObject;
					CurrentRoom.name = _roomNames[22];
					CurrentRoom.transform.parent = gameObject.transform;
					CurrentRoom.GetComponent<Room>().DirtyStart();
					_inventoryCloseUp = CurrentRoom;				
				}
				else{
					Debug.LogError("Error room not found! id: "+ActiveRoom);
				}
			}
		else{
			GBV._GBV._rm._inventoryCloseUp.SetActive(true);				
		}
		// Places the close-up at a fixed offset from the camera, 160 left and 100 up, at depth
		// -185, so it shows wherever the background has scrolled to.
		getCurrentRoom().transform.position = new Vector3(Camera.main.transform.position.x-160,Camera.main.transform.position.y+100,-185);
		GameObject.Find("FadeToBlack").GetComponent<FadeToBlack>().fadeInInstant = true;
		GameObject.Find("FadeToBlack").GetComponent<FadeToBlack>().startFadeIn(60);
		activatingCloseUp = true;
		closeUpLoadRoom = false;
	}
	/// <summary>
	/// Queues a script event named after the private overload, aimed at the registered manager's
	/// game object, with an empty parameter list.
	/// </summary>
	public static void OpenInventoryCloseUp(){
		List<string> prams = new List<string>();
		ScriptManager._sm.addScriptEvent("OpenInventoryCloseUp",GBV._GBV._rm.name,prams); 
		
	}
	
	void CloseInventoryCloseUp (List<string> prams){
		// Closing starts the fade, clears activatingCloseUp and records 22 as the last room;
		// inventoryCloseUpOpen is left as it is here.
		MainScript.instance.resetLeaveCalled();
		
		GameObject.Find("FadeToBlack").GetComponent<FadeToBlack>().fadeInInstant = true;
		GameObject.Find("FadeToBlack").GetComponent<FadeToBlack>().startFadeIn(60);
		activatingCloseUp = false;		
		lastRoom = 22;
	}
	
	public static void CloseInventoryCloseUp(){
		List<string> prams = new List<string>();
		ScriptManager._sm.addScriptEvent("CloseInventoryCloseUp",GBV._GBV._rm.name,prams); 
	}
	
	// END MAIN SCRIPT CALLS
	
	public static void preLoadRoom(int roomID){
		// Builds a room in advance, starts it and leaves it inactive; the next setRoom that
		// changes rooms takes it instead of loading one.
		RoomManager roommanager = GBV._GBV._rm;
		if(!roommanager._roomNames.ContainsKey(roomID) ){
			Debug.LogError("Preload room Id: "+roomID);
		}
		else if(roommanager.transform.FindChild(roommanager._roomNames[roomID]) == null){			
			GameObject CurrentRoom = Instantiate(Resources.Load(roommanager._roomNames[roomID], typeof(GameObject))) as GameObject;
			CurrentRoom.name = roommanager._roomNames[roomID];
			CurrentRoom.transform.parent = roommanager.gameObject.transform;
			roommanager._preloadedRoom = CurrentRoom;
			roommanager._preloadedRoom.GetComponent<Room>().DirtyStart();			
			roommanager._preloadedRoom.SetActive(false);
		}
		else{
			Debug.LogError("Error room not found! id: "+ActiveRoom);
		}


	}
	
	public static void setRoom(int roomID){
		RoomManager roommanager = GBV._GBV._rm;
		// ID 22 is the inventory close-up and is refused here; it is opened through
		// OpenInventoryCloseUp.
		if(roomID!=22){
			// Asking for the current room skips the teardown but still reactivates the room,
			// broadcasts Reset and refreshes character visibility below.
			if(ActiveRoom!=roomID){
				IOManager.afterRoomSave();
				// DestroyImmediate removes the old room at once, so a child with the same name
				// cannot satisfy the FindChild check below.
				DestroyImmediate(roommanager._activeroom);
				int count = 0;
				int removecount = 0;
				// The loop runs backwards because RemoveAt shifts later entries down. Characters
				// whose room ID differs from the target are destroyed, except cCat when entering
				// rooms 1, 3, 8, 10 or 19, and cPaperboy when entering 19 or 21.
				for(int c=GBV._GBV.characters._characters.Count-1;c>=0;c--){												
					if(GBV._GBV.characters._characters.Values[c]._currentRoomID!=roomID){
						if(GBV._GBV.characters._characters.Values[c].name=="cCat"){
							if(roomID == 1 || roomID == 3 || roomID == 10 || roomID == 8 || roomID == 19){
								continue;
							}
						} 
						if(GBV._GBV.characters._characters.Values[c].name=="cPaperboy" && (roomID == 19 || roomID == 21) ){
							continue;
						} 
						DestroyImmediate(GBV._GBV.characters._characters.Values[c].gameObject);
						GBV._GBV.characters._characters.RemoveAt(c);						
					}
					count++;
				}
				
				lastRoom = ActiveRoom;
				ActiveRoom = roomID;		
				if(!roommanager._roomNames.ContainsKey(ActiveRoom) ){
					Debug.LogError("Room name not found. Id: "+ActiveRoom);
				}
				else if(roommanager._preloadedRoom == null){
					if(roommanager.transform.FindChild(roommanager._roomNames[ActiveRoom]) == null){
						GameObject CurrentRoom = Instantiate(Resources.Load(roommanager._roomNames[ActiveRoom], typeof(GameObject))) as GameObject;
						CurrentRoom.name = roommanager._roomNames[ActiveRoom];
						CurrentRoom.transform.parent = roommanager.gameObject.transform;
						roommanager._activeroom = CurrentRoom;
						roommanager._activeroom.GetComponent<Room>().DirtyStart();						
					}
					else{
						Debug.LogError("Error room not found! id: "+ActiveRoom);
					}
				}
				else{
					roommanager._activeroom = roommanager._preloadedRoom;
				}
			}
		}
		else{
			Debug.LogError("Room22 called");
		}
		
		

		// SetActiveRecursively(true) wakes a preloaded room and all its children before Reset is
		// broadcast to them.
		if(roommanager._activeroom != null){
			roommanager._activeroom.SetActiveRecursively(true);
			roommanager._activeroom.BroadcastMessage("Reset");
		}
		
		// Characters in the active room are shown only if Visible, and one that is not visible
		// keeps its current renderer state; every other character is hidden.
		foreach(Character c in GBV._GBV.characters._characters.Values) {
			if(c._currentRoomID == ActiveRoom){
				if(c.Visible){
					c.GetComponent<MeshRenderer>().enabled = true;
				}
			}
			else{
				c.GetComponent<MeshRenderer>().enabled = false;
			}
		}
		// After any call the player character is forced idle with no walk in progress.
		GBV.cEgo.CharacterState = Character.CharacterStates.Idle;
		GBV.cEgo._walkFunctionRunning = false;
		
	}
	
	//for closeups
	public Room getCurrentRoom(){
		// Returns the close-up while it is open and the active room otherwise; getBackgroundRoom
		// always returns the active room.
		if(!inventoryCloseUpOpen){
			return _activeroom.GetComponent<Room>();
		}
		else{
			return _inventoryCloseUp.GetComponent<Room>();
		}		
	}
	
	public Room getBackgroundRoom(){
		
			return _activeroom.GetComponent<Room>();
	}
	
	public void AfterLoad(){		
		// On the first load of a started game outside room 27, characters and audio are restored
		// from the save and gameLoaded flags the load for AfterFadeIn. In every other case the
		// current room gets room_Load.
		if(MainScript.instance._gameJustStarted && ActiveRoom!=27){
			IOManager.checkRoomsCharacters();
			Audio.instance.loadNow();
		}
		else{
			getCurrentRoom().BroadcastMessage("room_Load");
		}

		if(MainScript.instance._gameJustStarted && ActiveRoom!=27){
			gameLoaded = true;
		}
		MainScript.instance._gameJustStarted = false;
	}
	
	public void AfterFadeIn(){
		// Only one branch runs per call. A fresh game load restores the queue and any starting
		// dialog; otherwise a room never visited gets room_FirstLoad, and a visited room whose
		// fade-in is not done gets room_AfterFadeIn. Neither room flag is changed here.
		if(gameLoaded){
			IOManager.loadQue();
			if(IOManager.dialogActiveOnStart){
				GBV._GBV._gui.activateDialog(IOManager.getDialogToStartWith());
			}
			gameLoaded = false;
		}
		else if(!getCurrentRoom().HasPlayerBeenInRoom) {			
			getCurrentRoom().BroadcastMessage("room_FirstLoad");			
		}
		else if (!getCurrentRoom().FadeInDone){
			getCurrentRoom().BroadcastMessage("room_AfterFadeIn");			
		}
	}
	
	#region regions	
	public void DisableRegion(int id) {
		// Every region with that ID in the current room changes, not just the first;
		// GetComponentsInChildren leaves out regions on inactive objects.
		Region[] rooms = getCurrentRoom().GetComponentsInChildren<Region>();
		
		for (int i = 0; i < rooms.Length; i++){
			if(rooms[i].RegionID == id){
				rooms[i].Enabled = false;
			}
		}
	}
	
	public void EnableRegion(int id) {
		Region[] rooms = getCurrentRoom().GetComponentsInChildren<Region>();
		
		for (int i = 0; i < rooms.Length; i++){
			if(rooms[i].RegionID == id){
				rooms[i].Enabled = true;
			}
		}
	}
	#endregion
	
	public bool HasPlayerBeenInRoom(int id) {
		return IOManager.hasBeenInRoom(id);
	}
	
	public void saveNow(){
		XmlNode roomManager = IOManager.getRoomManagerNode();
		// Stores the static ActiveRoom, not the nonstaticActiveRoom field, and creates its
		// attribute on the first save; the saved attribute must already exist.
		roomManager.Attributes["saved"].Value=true.ToString();
		XmlAttribute nonstaticActiveRoom=roomManager.Attributes["nonstaticActiveRoom"];
		if(nonstaticActiveRoom == null){
			nonstaticActiveRoom = IOManager.createAttribute("nonstaticActiveRoom");
			roomManager.Attributes.Append(nonstaticActiveRoom);
		}
		nonstaticActiveRoom.Value = ActiveRoom.ToString();
	}
	
	public void loadNow () {
		XmlNode roomManager = IOManager.getRoomManagerNode();
		
		// The ID is read only when saved equals True, and negative IDs are ignored. For example, a
		// stored 5 becomes nonstaticActiveRoom 5, which DirtyStart copies into ActiveRoom, while a
		// stored 0 is kept but ignored there.
		if(roomManager.Attributes["saved"].Value==true.ToString()){
			if(int.Parse(roomManager.Attributes["nonstaticActiveRoom"].Value)>=0){
				nonstaticActiveRoom=int.Parse(roomManager.Attributes["nonstaticActiveRoom"].Value);
			}			
		}
	}

}
