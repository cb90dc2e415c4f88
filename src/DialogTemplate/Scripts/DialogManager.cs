/*
 * Builds and scrolls the clickable option list for the active Dialog. StartNow collects every
 * Dialog in the scene. activateDialog then finds one by _id, takes its enabled options, and either
 * runs a lone option directly or clones _DialogLineMold once per option, wrapping text with
 * parseRow and counting rows. findLines picks the lines that fit within maxRows starting at
 * dialogOffset; setupDialogs stacks those lines vertically and toggles the scroll arrows. pageUp
 * and pageDown shift the offset and repeat those two steps. The lines, arrows and offset form
 * shared state that closeDialogNow tears down, and saveNow/loadNow persist whether a dialog is
 * active before delegating each Dialog's own flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

public class DialogManager : BaseObjectClass {
	public int maxRows = 5;
	public int rowImage = -1;
	public int imageUpArrow = -1;
	public int imageDownArrow = -1;
	/// <summary>
	/// Filled by StartNow. activateDialog, saveNow and loadNow iterate it, so StartNow has to run
	/// before any of them.
	/// </summary>
	GameObject[] _allDialogGOs;
	public int maxCharsPerLine;
	public Material _rowImageMaterial;
	public Material _uiFontMaterial;
	public exBitmapFont _Font;
	public GameObject _DialogLineMold;
	
	public Dialog _activeDialog;
	private bool linesShown = true;
	/// <summary>
	/// Option line objects kept in option order. findLines treats the list index as the position
	/// that dialogOffset skips past.
	/// </summary>
	List<GameObject> _dialogOptionGOs = new List<GameObject>();
	ArrayList _dialogOptions;
	int maxX;
	
	bool activated = false;
	
	int rows;
	int extraRows;
	GameObject rowImageObject;
	int nameCounter = 1;
	Vector3 originalPosition;
	
	Texture2D upArrow;
	Texture2D downArrow;
	Texture2D upArrowHigh;
	Texture2D downArrowHigh;
	public Material arrowMaterial;
	public int upArrowHighlightImage;
	public int downArrowHighlightImage;
	GameObject upArrowGO;
	GameObject downArrowGO;
	
	/// <summary>
	/// Counts whole option lines, not text rows.
	/// </summary>
	int dialogOffset;
	
	List<GameObject> showedDialogs = new List<GameObject>();
	/// <summary>
	/// Set by findLines when at least one line below the visible ones had to be left out.
	/// </summary>
	bool canGoDown = false;
	bool currentDialogClosed;
	List<int> rowCountList = new List<int>();
	public bool notShown = true;
	
	public bool optionEnded = false;
	
	/// <summary>
	/// A highlight image number left at 0 gets a default. Every Dialog object is then sent
	/// DirtyStart; with DontRequireReceiver, an object without that method is not an error.
	/// </summary>
	public void StartNow(){
		if(upArrowHighlightImage==0)
			upArrowHighlightImage = 3016;
		if(downArrowHighlightImage==0)
			downArrowHighlightImage = 3017;
		
		Object[] dialogGOs = GameObject.FindSceneObjectsOfType(typeof(Dialog));
		_allDialogGOs = new GameObject[dialogGOs.Length];
		for(int i=0;i<dialogGOs.Length;i++){
			_allDialogGOs[i] = (dialogGOs[i] as Dialog).gameObject;
			_allDialogGOs[i].SendMessage("DirtyStart", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void setDrawCoord(int x, int maxX, int y){
		// y is negated so that larger y values place the list further down; z is fixed at -7.9.
		transform.localPosition = new Vector3(x,-y,-7.9f);
		originalPosition = new Vector3(x,-y,-7.9f);
		this.maxX = maxX;
	}
	
	public void UpdateCall(){
		// Rebuilds only while a dialog is activated. Re-running activateDialog with the same _id
		// re-reads its options, so flags changed by the option just run take effect.
		if(optionEnded==true && activated){
			optionEnded = false;
			activateDialog(_activeDialog._id);
		}
	}
	
	public void closeDialogNow(){
		_activeDialog = null;
		activated = false;
		
		if(_dialogOptionGOs!=null && _dialogOptionGOs.Count > 0) {
			for(int i=0;i<_dialogOptionGOs.Count;i++){
				Destroy(_dialogOptionGOs[i] as GameObject);
			}
			_dialogOptionGOs.Clear();
		}
		if(downArrowGO!=null) Destroy(downArrowGO);
		if(upArrowGO!=null) Destroy(upArrowGO);
	}
	
	public void activateDialog(int id){
		// Any previous dialog's lines and arrows are destroyed first, so only one list exists at a
		// time.
		if(_activeDialog!=null || activated==true) {
			closeDialogNow();
		}
		
		activated = true;
		notShown = true;
		
		dialogOffset = 0;
		
		rows = 0;
		extraRows = 0;
		optionEnded = false;
		foreach(GameObject go in _allDialogGOs) {
			if(go.GetComponent<Dialog>()._id == id){
				_activeDialog = go.GetComponent<Dialog>();
				break;
			}
		}
		if(_activeDialog == null){
			return;
		}
		_dialogOptions = _activeDialog.getOptions();
		// With zero or one enabled options no list is shown. A single option's function name is
		// sent straight to the dialog object; with zero options nothing is sent.
		if(_dialogOptions.Count<2) {
			showHideDialogOptions(false);
			if(_dialogOptions.Count>0)
				_activeDialog.gameObject.SendMessage((_dialogOptions[0] as Option).optionFunction);
			
			return;
		}
		GBV._GBV._gui.EnableGui();
		rowCountList.Clear();
		
		// extraRows accumulates the rows beyond the first for each option. Options wrapping to 1,
		// 3 and 2 rows give rows 3 and extraRows 0+2+1 = 3, a total of 6; with maxRows 5, the
		// arrows are created.
		for(int i=0;i<_dialogOptions.Count;i++) {
			Option opt = _dialogOptions[i] as Option;
			extraRows = extraRows + setupOptionLine(opt, rows, extraRows);
			nameCounter++;
			rows++;
		}
		
		if((rows + extraRows) > maxRows) {
			createScrollArrows();
		}
		nameCounter = 1;
		findLines();
		setupDialogs();
	}
	
	void createScrollArrows(){
		// Each arrow is built only if its image number is 0 or more and its texture is found;
		// otherwise the parent Gui records an error. setupDialogs and showLines toggle the arrows
		// only when both exist.
		if(imageUpArrow>=0){
			upArrowHigh = SpriteManager.getTexture(upArrowHighlightImage)._tex;
			upArrow = SpriteManager.getTexture(imageUpArrow)._tex;
			if(upArrow!=null) {
				upArrowGO = createArrow(upArrow);
				upArrowGO.transform.parent = this.transform;
				// Both arrows sit at the right edge (maxX), at fixed heights of -23 and -53.
				upArrowGO.transform.localPosition = new Vector3(maxX,-23f,0f);
				upArrowGO.name = "UpArrow";
			} else {
				transform.parent.GetComponent<Gui>().addGUIError("upArrow Texture nro:"+imageUpArrow+" not found");
			}
		} else {
			transform.parent.GetComponent<Gui>().addGUIError("upArrow Texture number not set");
		}
		
		if(imageDownArrow>=0){
			downArrowHigh = SpriteManager.getTexture(downArrowHighlightImage)._tex;
			downArrow = SpriteManager.getTexture(imageDownArrow)._tex;
			if(downArrow!=null) {
				downArrowGO = createArrow(downArrow);
				downArrowGO.transform.parent = this.transform;
				downArrowGO.transform.localPosition = new Vector3(maxX,-53f,0f);
				downArrowGO.name = "DownArrow";
			} else {
				transform.parent.GetComponent<Gui>().addGUIError("downArrow Texture nro:"+imageDownArrow+" not found");
			}
		} else {
			transform.parent.GetComponent<Gui>().addGUIError("downArrow Texture number not set");
		}
	}
	
	/// <summary>
	/// Builds a quad the size of the texture in pixels with its origin at the bottom-left. The two
	/// triangles 0,2,1 and 0,3,2 cover it. A BoxCollider is added so the arrow can be hit.
	/// </summary>
	GameObject createArrow(Texture2D texture){
		GameObject arrow = new GameObject();
		arrow.layer = LayerMask.NameToLayer("adventureGuiDalretia");
		arrow.transform.parent = this.transform;
		arrow.AddComponent<MeshFilter>();
		arrow.AddComponent<MeshRenderer>();
		
		Mesh _mesh = new Mesh();
		Vector3[] verticies = new Vector3[4];
		Vector2[] uv = new Vector2[4];
		int[] triangles = new int[6];
		
		verticies[0] = new Vector3(0,texture.height);
		verticies[1] = new Vector3(texture.width, texture.height);
		verticies[2] = new Vector3(texture.width, 0);
		verticies[3] = new Vector3(0, 0);
		
		_mesh.vertices = verticies;
		
		uv[0] = new Vector2(0,1);
		uv[1] = new Vector2(1,1);
		uv[2] = new Vector2(1,0);
		uv[3] = new Vector2(0,0);
		
		_mesh.uv = uv;
		
		triangles[0] = 0;
		triangles[1] = 2;
		triangles[2] = 1;
		triangles[3] = 0;
		triangles[4] = 3;
		triangles[5] = 2;
		
		_mesh.triangles = triangles;
		
		arrow.GetComponent<MeshFilter>().mesh = _mesh;
		arrow.GetComponent<MeshRenderer>().material = arrowMaterial;
		arrow.GetComponent<MeshRenderer>().material.mainTexture = texture;
		arrow.AddComponent<BoxCollider>();
		
		return arrow;
	}
	
	int setupOptionLine(Option option, int rows, int extraRows) {
		// Clones the template line and records the owning dialog and the command. parseRow sets
		// both the wrapped text and DialogLine.rows.
		GameObject OptionLine = (GameObject)Instantiate(_DialogLineMold, new Vector3(0,0,0),_DialogLineMold.transform.rotation);
		exSpriteFont myFont = OptionLine.GetComponent<exSpriteFont>() as exSpriteFont;
		OptionLine.transform.parent = this.transform;
		OptionLine.transform.localPosition = new Vector3(0,0,0);
		OptionLine.GetComponent<DialogLine>().dialogObject = _activeDialog.gameObject;
		OptionLine.GetComponent<DialogLine>().command = option.optionFunction;
		myFont.text = parseRow(OptionLine, option.optionText);
		float scaleSizeMulti = 1;
		float newCenterOffset = 0;
		// The wrapped text's length includes the inserted breaks, so any wrapped line exceeds
		// maxCharsPerLine. It gets twice the collider height and a center shifted by -1.5.
		if(myFont.text.Length>maxCharsPerLine){
			scaleSizeMulti = 2;
			newCenterOffset = -1.5f;
		} 
		OptionLine.AddComponent<BoxCollider>();
		// The collider spans the full width maxX, centered at maxX/2.
		OptionLine.GetComponent<BoxCollider>().size = new Vector3(maxX, (OptionLine.GetComponent<MeshFilter>().mesh.bounds.size.y/2) * scaleSizeMulti, 1);
		OptionLine.GetComponent<BoxCollider>().center = new Vector3(maxX/2f, OptionLine.GetComponent<BoxCollider>().center.y + newCenterOffset, OptionLine.GetComponent<BoxCollider>().center.z);
		
		_dialogOptionGOs.Add(OptionLine);
		// Starts inactive; findLines decides which lines appear. The return value is the number of
		// rows beyond the first.
		OptionLine.SetActive(false);
		
		return OptionLine.GetComponent<DialogLine>().rows - 1;
	}
	
	public void pageUp() {
		if(dialogOffset>0){
			dialogOffset--;
			findLines();
			setupDialogs();
		}
	}
	public void pageDown() {
		if(canGoDown) {
			dialogOffset++;
			findLines();
			setupDialogs();
		}
	}
	
	void findLines() {
		if(_dialogOptionGOs==null || _dialogOptionGOs.Count<=0) return;
		int currentRows = 0;
		int rows;
		showedDialogs.Clear();
		canGoDown = false;
		
		if(maxRows<1) maxRows = 5;
		for(int i=0;i<_dialogOptionGOs.Count;i++) {
			GameObject optionLine = _dialogOptionGOs[i] as GameObject;
			if(!canGoDown){
				if(i<dialogOffset){
					optionLine.SetActiveRecursively(false);
					continue;
				} 
				rows = optionLine.GetComponent<DialogLine>().rows;
				if((currentRows + rows) > maxRows) {
					canGoDown = true;
					optionLine.SetActiveRecursively(false);
					continue;
				}
				optionLine.SetActiveRecursively(true);
				showedDialogs.Add(optionLine);
				currentRows += rows;
			} else {
				optionLine.SetActiveRecursively(false);
			}
		}
	}
	
	void setupDialogs() {
		int rows = 0;
		int prevRows = 0;
		int spaceBetween = 10;
		int secondaryRows = 8;
		
		for(int i=0;i<showedDialogs.Count;i++) {
			GameObject optionLine = showedDialogs[i] as GameObject;
			// Each shown line sits 10 units per preceding line plus 8 units per extra row of the
			// preceding lines. Rows 1, 3, 1 give y values 0, -10 and -(20+16) = -36.
			optionLine.transform.localPosition = new Vector3(0,-1 * ((spaceBetween*rows) + (secondaryRows*prevRows)),0f);
			rows++;
			prevRows+=(optionLine.GetComponent<DialogLine>().rows - 1);
		}
		if(downArrowGO!=null && upArrowGO!=null){
			if(canGoDown) downArrowGO.SetActiveRecursively(true);
				else downArrowGO.SetActiveRecursively(false);
			if(dialogOffset>0) upArrowGO.SetActiveRecursively(true);
				else upArrowGO.SetActiveRecursively(false);
			
		}
	}
	
	
	
	/// <summary>
	/// Breaks the text at every multiple of maxCharsPerLine, measured in the growing modifiedText.
	/// Text no longer than the limit is returned unchanged with rows 1.
	/// </summary>
	string parseRow(GameObject line, string text) {
		int rows = 1;
		string modifiedText = text.Substring(0);
		int m = 0;
		bool done = false;
		if(text.Length<=maxCharsPerLine) {
			line.GetComponent<DialogLine>().rows = rows;
			return text;
		}
		while(!done) {
			if(modifiedText.Length > (maxCharsPerLine + (maxCharsPerLine * m))){
				rows++;
				// Inside a word, the code scans back to the previous space. It inserts the line
				// break there, followed by a space, and pads the shortened line with as many
				// spaces as characters were skipped, so the line still ends at the break position.
				// With limit 10 and "hello wonderful day", index 10 is 'e'; the scan moves back
				// five characters to the space at 5, and the first line becomes "hello" plus five
				// spaces.
				if(modifiedText[maxCharsPerLine + (maxCharsPerLine * m)] != ' ') {
					int k = maxCharsPerLine + (maxCharsPerLine * m);
					int n = 0;
					while(k>0) {
						if(modifiedText[k] != ' ') {
							k--;
							n++;
						} else {
							modifiedText = modifiedText.Insert(k, " ");
							modifiedText = modifiedText.Insert(k, System.Environment.NewLine);
							while(n>0) {
								modifiedText = modifiedText.Insert(k, " ");
								n--;
							}
							break;
						}
					}
				} else {
					// At a space, the line break and an extra space go in directly at the break
					// position.
					modifiedText = modifiedText.Insert(maxCharsPerLine + (maxCharsPerLine * m), " ");
					modifiedText = modifiedText.Insert(maxCharsPerLine + (maxCharsPerLine * m), System.Environment.NewLine);
				}
			} else {  
				done = true;
			}
			m++;
		}
		
		line.GetComponent<DialogLine>().rows = rows;
		
		return modifiedText;
	}
	
	/// <summary>
	/// Hiding deactivates every line and both arrows. Showing re-runs findLines and the arrow
	/// toggles but not setupDialogs, so lines keep their last positions.
	/// </summary>
	void showLines(bool show) {
		linesShown = show;
		if(show) {
			findLines();
			if(downArrowGO!=null && upArrowGO!=null){
				if(canGoDown) downArrowGO.SetActiveRecursively(true);
					else downArrowGO.SetActiveRecursively(false);
				if(dialogOffset>0) upArrowGO.SetActiveRecursively(true);
					else upArrowGO.SetActiveRecursively(false);
			}
		} else {
			foreach(GameObject optionLine in _dialogOptionGOs) {
				optionLine.SetActiveRecursively(show);
			}
			if(downArrowGO!=null && upArrowGO!=null){
				downArrowGO.SetActiveRecursively(false);
				upArrowGO.SetActiveRecursively(false);
			}
		}
	}
	
	public void saveNow() {
		XmlNode dialogManagerNode = IOManager.getDialogManagerNode();
		// Both attributes are created when the node has none. The active state is then written as
		// True with the dialog's _id, or False with -1.
		if(dialogManagerNode.Attributes.Count<=0) {
			//Create attributes.
			XmlAttribute att = IOManager.createAttribute("dialogActive");
			dialogManagerNode.Attributes.Append(att);
			att = IOManager.createAttribute("activeDialogID");
			dialogManagerNode.Attributes.Append(att);
		}
		
		if(_activeDialog!=null) {
			dialogManagerNode.Attributes["dialogActive"].Value = true.ToString();
			dialogManagerNode.Attributes["activeDialogID"].Value = _activeDialog._id.ToString();
		} else {
			dialogManagerNode.Attributes["dialogActive"].Value = false.ToString();
			dialogManagerNode.Attributes["activeDialogID"].Value = (-1).ToString();
		}
	
		foreach(GameObject dialogGO in _allDialogGOs) {
			dialogGO.GetComponent<Dialog>().saveNow();
		}
	}
	
	public void loadNow() {
		XmlNode dialogManagerNode = IOManager.getDialogManagerNode();
		
		// Only the active flag is read, into IOManager.dialogActiveOnStart; the stored id is not
		// used here.
		if(dialogManagerNode.Attributes.Count>0){
			if(dialogManagerNode.Attributes["dialogActive"].Value==true.ToString()) {
				IOManager.dialogActiveOnStart = true;
			} else {
				IOManager.dialogActiveOnStart = false;
			}
		}
	
		foreach(GameObject dialogGO in _allDialogGOs) {
			dialogGO.GetComponent<Dialog>().loadNow();
		}	
	}
	public void showHideDialogOptions(bool show) {
		// notShown receives the same value as show.
		notShown = show;
		showLines(show);
	}
	public int getOptionCount() {
		// _dialogOptions is null until activateDialog has run at least once.
		return _dialogOptions.Count;
	}
	
	public void highlightArrow(GameObject arrow){
		// Swaps the texture on the arrow's own material; any object that is not one of the two
		// arrows is ignored. resetHighlightOnArrow restores the plain textures.
		if(arrow==downArrowGO){
			downArrowGO.renderer.material.mainTexture = downArrowHigh;
		} else if(arrow==upArrowGO){
			upArrowGO.renderer.material.mainTexture = upArrowHigh;
		}
	}
	
	public void resetHighlightOnArrow(GameObject arrow){
		if(arrow==downArrowGO){
			downArrowGO.renderer.material.mainTexture = downArrow;
		} else if(arrow==upArrowGO){
			upArrowGO.renderer.material.mainTexture = upArrow;
		}
	}
}
