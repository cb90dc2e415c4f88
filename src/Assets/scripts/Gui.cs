/*
 * Drives the adventure game's on-screen interface: each frame it casts a ray from the cursor
 * against the GUI layer and routes clicks, hovers and mouse-wheel scrolling either to the command
 * console and inventory or, while a conversation is open, to the dialog manager. Two mutually
 * switched flags, showingAdventureGUI and showingDialogs, choose the mode, and setupUI pushes that
 * mode to the child panels. Selected and hovered command and item, plus the last highlighted arrow
 * or dialog line, are kept between frames so textures and colours can be restored when the cursor
 * moves on. StartNow must run before UpdateCall, and GUI mode and visibility are stored as XML
 * attributes.
 */
using UnityEngine;
using System.Collections;
using System.Xml;

public class Gui : MonoBehaviour {

	/// <summary>
	/// Currently selected verb; when it ends up null it falls back to the console's default
	/// command.
	/// </summary>
	public CommandItem _command;
	public Item _selectedItem;
	/// <summary>
	/// Item under the cursor in the inventory, cleared whenever the cursor leaves the inventory or
	/// a click happens.
	/// </summary>
	public Item _hooverItem;

	public CommandItem _hooverCommand;

	public bool showingDialogs = false;
    
    /// <summary>
    /// Previous value of _selectedItem, used to restore the selection when an empty slot is
    /// clicked.
    /// </summary>
    public Item _lastSelected;

	int[] BackgroundColour = {0, 120, 0};
	int BackgroundColourNumber = 0;
	private bool init;
    public bool showingAdventureGUI = true;
    private Vector2 roomScales = new Vector2(1.0f, 1.0f);

	private Inventory _inventory;
	public CommandConsole _console;
	private DialogManager _dialogManager;

	public GameObject _fontUI,_mapFont;
    private GameObject _guibase;
    
    private GameObject lastHighlightArrow,lastHighlightedInventoryArrow;
    private GameObject lastHighlightDialog = null;
    
    /// <summary>
    /// Collects any object passed to addGUIError; nothing in this class reads it back.
    /// </summary>
    public ArrayList errorList = new ArrayList();

    /// <summary>
    /// wheelUsed marks a pending scroll; wheelResponded blocks new scrolls until the wheel axis
    /// returns to zero, so a held or continuing wheel input pages only once.
    /// </summary>
    private bool wheelUsed,wheelResponded;
    private float wheelAmmount;

    private SpriteManager.Sprite_And_XY _tex;
    
    /// <summary>
    /// Wires up the child panels in dependency order: each is found among this object's children
    /// and started before ini places and draws them, then saved state is applied if the IOManager
    /// has data ready.
    /// </summary>
    public void StartNow(){
        GBV._GBV._gui = this;

		_dialogManager = GetComponentInChildren<DialogManager>();
		_dialogManager.StartNow();

		_inventory = GetComponentInChildren<Inventory>();
		_inventory.StartNow();

		_console = GetComponentInChildren<CommandConsole>();
		if(_console != null){
			_console.StartNow();
			// Starts with the console's default verb so later code that reads _command.command has
			// a value.
			_command = _console.getDefaultCommand();
		}

		_fontUI = GameObject.Find("font_ui_font").gameObject;
		_mapFont = GameObject.Find("map_room_speech").gameObject;
		_guibase = GameObject.Find("sprite_guibase").gameObject;
        _guibase.GetComponent<Sprite>().DirtyStart();
        
        ini ();
        if (IOManager.isReadyToLoad())
        {
            loadNow();
        }
	}

	/// <summary>
	/// Places and draws the inventory and console and positions the dialog options; sets init so
	/// UpdateCall does not repeat it.
	/// </summary>
	private void ini(){
		init = true;

		_inventory.setDrawCoord(145, 175);
		_inventory.drawInventory();

		_console.setDrawCoord(1, 167);
		_console.drawConsole();
		
		_dialogManager.setDrawCoord(4, 298, 144);
    }
	/// <summary>
	/// Per-frame entry point, called externally rather than by Unity. It records wheel input, then
	/// hands the cursor ray to the hit test for whichever mode is active.
	/// </summary>
	public void UpdateCall(){
		if(!init){
			ini();
		}
        Vector3 guiV = Cursor.clickedButton3();
        // The ray goes from the main camera through the cursor object's world position, so hits
        // follow the in-game cursor rather than the raw mouse.
        Ray ray = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(Cursor.instance.transform.position));
        RaycastHit hit = new RaycastHit();

        // Wheel input only counts below y 145 in cursor GUI coordinates; anywhere else, or with
        // the wheel idle, the pending scroll and its lock are cleared.
        if (Input.GetAxis("Wheel") != 0 && guiV.y > 145f)
        {
            if (!wheelResponded)
            {
                wheelUsed = true;
                wheelAmmount = Input.GetAxis("Wheel");
            }
        }
        else
        {
            wheelUsed = false;
            wheelResponded = false;
        }


		if(showingAdventureGUI){
			_inventory.UpdateCall();
            checkAdventureGUIHit(ray, hit, guiV);
        }else if(showingDialogs){
			_dialogManager.UpdateCall();
            checkDialogHit(ray, hit, guiV);
        }
	}
    
    public CommandItem getCommand(string com){
		return _console.getCommand(com);
	}
    
    /// <summary>
    /// Restores the normal texture of the keyboard-highlighted command, except when it is the
    /// selected command, which keeps its selected look.
    /// </summary>
    public void resetHighlighting()
    {
        if (highlightedCom != string.Empty && highlightedCom != _command.command)
        {
            _console.getCommand(highlightedCom).resetTexture();
            highlightedCom = string.Empty;
        }
    }

    /// <summary>
    /// Moves the keyboard highlight: the previously highlighted command gets its normal texture
    /// back before the new one is highlighted, and a repeat call with the same name does nothing.
    /// </summary>
    public void highlightCommand(string command)
    {
        if (command != highlightedCom)
        {
            if (highlightedCom != string.Empty)
            {
                _console.getCommand(highlightedCom).resetTexture();
            }
            CommandItem i = _console.getCommand(command);
            i.highlightTexture();
            highlightedCom = command;
        }
    }


    /// <summary>
    /// Name of the command highlighted through highlightCommand; empty means none.
    /// </summary>
    public string highlightedCom = string.Empty;

    
    /// <summary>
    /// Handles the conversation screen. Only hits on direct children of the dialog manager count:
    /// names containing "Arrow" are paging buttons, anything else is a dialog line. A click acts; a
    /// hover recolours.
    /// </summary>
    private void checkDialogHit(Ray ray,RaycastHit hit,Vector3 guiV)
    {
        bool wheel = false;
        // Restricts the raycast to the single named GUI layer.
        int layerMask = 1 << LayerMask.NameToLayer("adventureGuiDalretia");

        if (Physics.Raycast(ray, out hit, 10000.0f, layerMask))
        {

            // A positive z from Cursor.clickedButton3 is treated as a click; otherwise the frame
            // is a hover.
            if (guiV.z > 0)
            {
                if (hit.collider.transform.parent.Equals(_dialogManager.transform) && !hit.collider.gameObject.name.Contains("Arrow"))
                {
                    // The options are hidden before the message is sent, so the chosen line's
                    // handler runs with the option list already closed.
                    _dialogManager.showHideDialogOptions(false);
                    // The DialogLine's command string is used as the method name for Unity's
                    // SendMessage on its dialog object.
                    hit.collider.gameObject.GetComponent<DialogLine>().dialogObject.SendMessage(hit.collider.gameObject.GetComponent<DialogLine>().command);
                }
                else if (hit.collider.transform.parent.Equals(_dialogManager.transform))
                {
                    if (hit.collider.name.Contains("Up"))
                    {
                        _dialogManager.pageUp();
                    }
                    else if (hit.collider.name.Contains("Down"))
                    {
                        _dialogManager.pageDown();
                    }
                }
            }
            else
            {
                if (hit.collider.transform.parent.Equals(_dialogManager.transform) && !hit.collider.gameObject.name.Contains("Arrow"))
                {
                    // Only one earlier highlight is cleared per frame here: a differing dialog
                    // line takes precedence over a differing arrow.
                    if (lastHighlightDialog != null && lastHighlightDialog != hit.collider.gameObject)
                    {
                        lastHighlightDialog.GetComponent<exSpriteFont>().topColor = optionColor;
                        lastHighlightDialog.GetComponent<exSpriteFont>().botColor = optionColor;
                        lastHighlightDialog = null;
                    }
                    else if (lastHighlightArrow != null && lastHighlightArrow != hit.collider.gameObject)
                    {
                        _dialogManager.resetHighlightOnArrow(lastHighlightArrow);
                        lastHighlightArrow = null;
                    }

                    hit.collider.gameObject.GetComponent<exSpriteFont>().topColor = optionColorHighlight;
                    hit.collider.gameObject.GetComponent<exSpriteFont>().botColor = optionColorHighlight;
                    lastHighlightDialog = hit.collider.gameObject;
                }
                else if (hit.collider.transform.parent.Equals(_dialogManager.transform))
                {
                    if (lastHighlightDialog != null && lastHighlightDialog != hit.collider.gameObject)
                    {
                        lastHighlightDialog.GetComponent<exSpriteFont>().topColor = optionColor;
                        lastHighlightDialog.GetComponent<exSpriteFont>().botColor = optionColor;
                        lastHighlightDialog = null;
                    }
                    else if (lastHighlightArrow != null && lastHighlightArrow != hit.collider.gameObject)
                    {
                        _dialogManager.resetHighlightOnArrow(lastHighlightArrow);
                        lastHighlightArrow = null;
                    }

                    _dialogManager.highlightArrow(hit.collider.gameObject);
                    lastHighlightArrow = hit.collider.gameObject;
                }
                // Hovering inside the dialog area allows the pending wheel scroll to be applied
                // below.
                wheel = true;
            }
        }
        else
        {
            // Nothing hit: wheel scrolling is still allowed and any line or arrow highlight is
            // restored.
            wheel = true;

            if (lastHighlightDialog != null)
            {
                    lastHighlightDialog.GetComponent<exSpriteFont>().topColor = optionColor;
                    lastHighlightDialog.GetComponent<exSpriteFont>().botColor = optionColor;
                    lastHighlightDialog = null;
            }
            if (lastHighlightArrow != null)
            {
                _dialogManager.resetHighlightOnArrow(lastHighlightArrow);
                lastHighlightArrow = null;
            }
        }

        // Pages once for each step of 1000 the wheel amount reaches; with a wheel value of 0.1,
        // i=0 passes and i=1000 stops, so one pageUp, and -0.1 is flipped to 0.1 for one pageDown.
        if (wheel && wheelUsed)
        {
            wheelResponded = true;
            wheelUsed = false;
            if (wheelAmmount > 0)
            {
                for (int i = 0; i < wheelAmmount; i+=1000)
                {
                    _dialogManager.pageUp();
                }
            }
            else
            {
                wheelAmmount *= -1f;
                for (int i = 0; i < wheelAmmount; i+=1000)
                {
                    _dialogManager.pageDown();
                }
            }
        }
    }

    /// <summary>
    /// Handles the normal adventure screen: hits are sorted by whether the collider's parent is the
    /// inventory or the console, hover state for the other panel is cleared, and afterwards
    /// keyboard command shortcuts and wheel paging of the inventory are applied.
    /// </summary>
    private void checkAdventureGUIHit(Ray ray, RaycastHit hit,Vector3 guiV)
    {
        bool wheel = false,inventoryArrow = false;
        int layerMask = 1 << LayerMask.NameToLayer("adventureGuiDalretia");

        if (Physics.Raycast(ray, out hit, 10000.0f, layerMask))
        {
            if (!hit.collider.gameObject.transform.parent.gameObject.Equals(_console.gameObject))
            {
                resetHooverCommand();
            }
            if (!hit.collider.gameObject.transform.parent.gameObject.Equals(_inventory.gameObject))
            {
                resetHooverItem();
            }

            if (hit.collider.gameObject.transform.parent.gameObject.Equals(_inventory.gameObject))
            {
                if (hit.collider.gameObject.GetComponent<Slot>() != null)
                { //If gui Button
                    if (guiV.z > 0)
                    {
                        if (_command != null)
                        {
                            // Only Give and Use take an inventory item as their object; other
                            // verbs ignore slot clicks.
                            if (_command.command == "Give" || _command.command == "Use")
                            {
                                _lastSelected = _selectedItem;
                                _selectedItem = _inventory.getItemBySlot(hit.collider.gameObject.GetComponent<Slot>().slotNumber);
                                // An empty slot returns null, so the earlier selection is put back
                                // instead of being lost.
                                if (_selectedItem != null)
                                {
                                    // The slot number is written onto the item so paging code can
                                    // shift it with the visible page.
                                    _selectedItem.slot = hit.collider.gameObject.GetComponent<Slot>().slotNumber;
                                    _inventory.highlightSlot(hit.collider.gameObject.GetComponent<Slot>().slotNumber);
                                }
                                else
                                {
                                    _selectedItem = _lastSelected;
                                }
                            }
                        }
                        resetHooverItem();
                        resetHooverCommand();
                    }
                    else
                    {

                        wheel = true;
                        // Hovering a slot sets the hover item; its slot is only updated when it is
                        // not the selected item.
                        _hooverItem = _inventory.getItemBySlot(hit.collider.gameObject.GetComponent<Slot>().slotNumber);
                        if (_hooverItem != null && _hooverItem != _selectedItem)
                        {
                            _hooverItem.slot = hit.collider.gameObject.GetComponent<Slot>().slotNumber;
                        }
                    }
                }
                else if (guiV.z > 0)
                { // If Cursor Click
                    if (hit.collider.gameObject.name.Contains("Arrow"))
                    { //If Arrow Is hit
                        if (hit.collider.gameObject.name.Contains("Up"))
                        {
                            // When paging succeeds, the selected item's slot is shifted by 4 to
                            // match, e.g. slot 2 becomes 6 after pageUp and 6 returns to 2 after
                            // pageDown.
                            if(_inventory.pageUp() && _selectedItem){
                                _selectedItem.slot+=4;
                            }
                        }
                        else if (hit.collider.gameObject.name.Contains("Down"))
                        {
                            if(_inventory.pageDown() && _selectedItem){
                                _selectedItem.slot-=4;
                            }
                        }
                    }
                }
                else
                {
                    // Any hovered inventory child that is not a Slot is treated as an arrow and
                    // highlighted; the previous arrow is restored first if it differs.
                    wheel = true;
                    if (lastHighlightedInventoryArrow != null && lastHighlightedInventoryArrow != hit.collider.gameObject)
                    {
                        _inventory.resetHighlightOnArrow(lastHighlightedInventoryArrow);
                    }
                    lastHighlightedInventoryArrow = hit.collider.gameObject;
                    inventoryArrow = true;
                    _inventory.highlightArrow(hit.collider.gameObject);
                    resetHooverItem();
                    resetHooverCommand();
                }
            }
            else if (hit.collider.gameObject.transform.parent.gameObject.Equals(_console.gameObject))
            {
                if (guiV.z > 0)
                {
                // Switching verbs restores the old verb's texture, except for "Walk to", whose
                // texture is left unchanged here.
                if (_command != null && _command.command != "Walk to" && _command != hit.collider.gameObject.GetComponent<CommandItem>())
                    {
                        resetHooverCommand();
                        _command.resetTexture();
                    }
                    _command = hit.collider.gameObject.GetComponent<CommandItem>();
                    _command.selectedTexture();
                    // Picking a new verb drops any selected item and its slot highlight.
                    resetSelectedItem();
                    resetHooverItem();
                }
                else
                {
                    if (_hooverCommand != null && _hooverCommand != hit.collider.gameObject.GetComponent<CommandItem>())
                    {
                        resetHooverCommand();
                    }
                    _hooverCommand = hit.collider.gameObject.GetComponent<CommandItem>();
                    // The selected verb keeps its selected texture, so hover highlighting is
                    // skipped for it.
                    if (_hooverCommand != null && _hooverCommand != _command)
                    {
                        _hooverCommand.highlightTexture();
                    }
                    resetHooverItem();
                }
            }
        }
        else
        {
            wheel = true;
            resetHooverItem();
            resetHooverCommand();
        }
        
        // The inventory arrow highlight lasts only while the cursor stays on it this frame.
        if(!inventoryArrow && lastHighlightedInventoryArrow != null){
            _inventory.resetHighlightOnArrow(lastHighlightedInventoryArrow);
         }
        if(_command == null){
            _command = _console.getDefaultCommand();
        }
        
        // Keyboard shortcuts apply only on non-click frames: the input string is matched against
        // each console command name, the first match becomes the verb, and choosing the current
        // verb again changes nothing.
        if(guiV.z <= 0 && showingAdventureGUI){
            string k = Cursor.getInputCommand();
            if(k != null && k != string.Empty){
                foreach(CommandItem item in _console._commands){
                    if(k == item.command){
                        if(_command == null || _command.command != item.command){
                            if(_command != null && _command.command != "Walk to"){
                                resetHooverCommand();
                                _command.resetTexture();
                            }
                            _command = item;
                            _command.selectedTexture();
                            resetSelectedItem();
                            resetHooverItem();
                        }
                        break;
                    }
                }
            }
        }
        
        // Same wheel paging rule as in the dialog screen, one page per 1000 of wheel amount,
        // keeping the selected item's slot shifted by 4 for each successful page.
        if (wheel && wheelUsed)
        {
            wheelResponded = true;
            wheelUsed = false;
            if (wheelAmmount > 0)
            {
                for (int i = 0; i < wheelAmmount; i+=1000)
                {
                    if (_inventory.pageUp() && _selectedItem)
                    {
                        _selectedItem.slot += 4;
                    }
                }
            }
            else
            {
                wheelAmmount *= -1f;
                for (int i = 0; i < wheelAmmount; i+=1000)
                {
                    if (_inventory.pageDown() && _selectedItem)
                    {
                        _selectedItem.slot -= 4;
                    }
                }
            }
        }
    }

	public void addGUIError(object error){
		errorList.Add(error);
	}

	/// <summary>
	/// Order matters: the flags switch first so setupUI hides the adventure panels and shows the
	/// dialog options before the dialog with this id starts.
	/// </summary>
	public void activateDialog(int id){
		activateDialogUI();
		setupUI();
		_dialogManager.activateDialog(id);
	}

	/// <summary>
	/// Switches the flags back and closes the dialog without calling setupUI, so panel visibility
	/// is left as it was.
	/// </summary>
	public void onlyStopDialog(){
		activeAdventureGUI();
		_dialogManager.closeDialogNow();
	}

	public void closeDialog(){
		activeAdventureGUI();
		setupUI();
		_dialogManager.closeDialogNow();
	}

	private void activeAdventureGUI(){
		showingDialogs = false;
		showingAdventureGUI = true;
	}
	
	private void activateDialogUI(){
		showingDialogs = true;
		showingAdventureGUI = false;
	}

	public void resetSelected(){
		resetSelectedItem();
		resetSelectedCommand();
	}

	private void resetHooverItem(){
		_hooverItem = null;
	}
	private void resetHooverCommand(){
		if(_hooverCommand != null && _hooverCommand != _command){
			_hooverCommand.resetTexture();
		}
		_hooverCommand = null;
	}
	/// <summary>
	/// Keeps the dropped item in _lastSelected and clears the inventory slot highlight.
	/// </summary>
	private void resetSelectedItem(){
		_lastSelected = _selectedItem;
		_inventory.clearHighlight();
		_selectedItem = null;
	}
	/// <summary>
	/// Restores the verb's texture and reverts to the console's default command.
	/// </summary>
	private void resetSelectedCommand(){
		if(_command != null){
			_command.resetTexture();
		}
		_command = _console.getDefaultCommand();
	}

    /// <summary>
    /// Applies the saved GUI attributes; bool.Parse throws if either attribute is missing or is not
    /// a true/false string. The dialog flag only changes the mode flags, and then each child panel
    /// loads its own state.
    /// </summary>
    public void loadNow()
    {
        XmlNode guiNode = IOManager.getGUINode();
        bool dialogsON = bool.Parse(guiNode.Attributes["dialogsON"].Value);
        bool GuiON = bool.Parse(guiNode.Attributes["guiON"].Value);

        if (dialogsON)
        {
            activateDialogUI();
        }
        if (!GuiON)
        {
            DisableGui();
        }
        _dialogManager.loadNow();
        _inventory.loadNow();
    }

    public void saveNow()
    {
        XmlNode GUINode = IOManager.getGUINode();
        // bool.ToString writes "True" or "False", which bool.Parse in loadNow reads back.
        GUINode.Attributes["saved"].Value = true.ToString();
        GUINode.Attributes["dialogsON"].Value = this.showingDialogs.ToString();
        GUINode.Attributes["guiON"].Value = this.guiEnabled.ToString();
        _inventory.saveNow();
        _dialogManager.saveNow();
    }

	/// <summary>
	/// Shows the console, inventory, base sprite and UI font only in adventure mode, and the dialog
	/// options only while dialogs are showing.
	/// </summary>
	private void setupUI(){
		_console.showHide(showingAdventureGUI);
		_inventory.showHide(showingAdventureGUI);
		_guibase.SetActive(showingAdventureGUI);
		_fontUI.SetActive(showingAdventureGUI);
		_fontUI.GetComponent<exSpriteFont>().enabled = showingAdventureGUI;
		_dialogManager.showHideDialogOptions(showingDialogs);
    }
    private Color optionColor = new Color(0.640625f, 0.5546875f, 0.3515625f, 0.996093750f);
    private Color optionColorHighlight = new Color(0.96484375f, 0.90234375f, 0.546875f, 0.996093750f);
    public bool guiEnabled = true;
    /// <summary>
    /// Hides the cursor mesh and, depending on the mode, either the adventure panels or the dialog
    /// options; guiEnabled is what saveNow stores as guiON.
    /// </summary>
    public void DisableGui()
    {
        GBV._GBV._cursor.GetComponent<MeshRenderer>().enabled = false;
        guiEnabled = false;
        if (showingAdventureGUI)
        {
            _console.showHide(false);
            _inventory.showHide(false);
            _guibase.SetActive(false);
            _fontUI.GetComponent<exSpriteFont>().enabled = false;
        }
        else
        {
            _dialogManager.showHideDialogOptions(false);
        }
    }
    /// <summary>
    /// Mirror of DisableGui, and also reactivates the UI font object that setupUI may have
    /// deactivated.
    /// </summary>
    public void EnableGui()
    {
        GBV._GBV._cursor.GetComponent<MeshRenderer>().enabled = true;
        guiEnabled = true;
        if (showingAdventureGUI)
        {
            _console.showHide(true);
            _inventory.showHide(true);
            _guibase.SetActive(true);
            _fontUI.SetActive(true);
            _fontUI.GetComponent<exSpriteFont>().enabled = true;
        }
        else
        {
            _dialogManager.showHideDialogOptions(true);
        }
    }
    /// <summary>
    /// World clicks are refused while the GUI is disabled or a dialog is open.
    /// </summary>
    public bool canClickOnWorld()
    {
        if (!guiEnabled || showingDialogs)
        {
            return false;
        }
        return true;
    }
    public void updateInventory()
    {
        _inventory.drawInventory();
    }
}
