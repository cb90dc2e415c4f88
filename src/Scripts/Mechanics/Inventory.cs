using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class Inventory : BaseObjectClass {

	public List<Item> _items;		// All items
	public List<Item> inventoryItems;	// Items owned by player

	public int imageUpArrow = -1;		// Up arrow texture
	public int imageDownArrow = -1;		// Down arrow texture
	public int imageUpArrowHigh = -1;	// Highlighted version of up arrow
	public int imageDownArrowHigh = -1;	// -- || -- down arrow
	public int highlightedImage = -1;	// Texture for slot highlighting

	public int usedOnSlot;			// Slot where the item is used on

	public Material arrowMaterial;
	// variables
	private int highlightedSlot = -1;

	GameObject allItems;		// Parent object for all items in the game
	GameObject upArrowGO;
	GameObject downArrowGO;
	GameObject highlightGO;

	private int slotsWidth = 4;
	private int slotsHeight = 2;
	private GameObject[] slotArray = new GameObject[4 * 2];

	private Vector2[,] slots = new Vector2[2, 4 + 1];

	public Inventory() {
	}
	
	public Item getItemBySlot(int slot) {
		if(slot == -1) {
			slot = usedOnSlot;	// You are using one item on another, so use the first item's (on inventory) slot
		}
		
		// The slot is relative to the visible window, and each scrolled row hides slotsWidth
		// items. With 10 items and inventoryOffset 1, slots 0..5 map to items 4..9.
		if(slot >= 0 && slot < inventoryItems.Count - inventoryOffset * slotsWidth)
			return inventoryItems[slot + inventoryOffset * slotsWidth];
		else
			return null;
	}

	public void StartNow() {
		// Register
		GBV._GBV._inventory = this;
		
		// Find Items
		allItems = GameObject.Find("Items");

		// Only children that carry an Item join _items. Items flagged playerStartsWithItem also
		// start in the inventory.
		foreach(Transform child_tr in allItems.transform) {
			if(child_tr.GetComponent(typeof(Item)) != null) {
				_items.Add(child_tr.GetComponent<Item>());
				if(child_tr.GetComponent<Item>().playerStartsWithItem) {
					inventoryItems.Add(child_tr.GetComponent<Item>());
				}
			}
		}
		// ~ Find Items

		// Initialise slots
		// Find a GO
		GameObject tempGO;
		tempGO = transform.GetChild(0).gameObject;		// InventorySlot1

		// Initialise the Slot script
		tempGO.GetComponent<Slot>().StartNow(highlightedImage);
		tempGO.GetComponent<Slot>().slotNumber = 0;
		tempGO.name = "InventorySlot1";
		slotArray[0] = tempGO;

		// Seven clones plus the original fill the 4 * 2 slot array. The clones are copied after
		// the original's Slot.StartNow, so they carry its setup, and only slotNumber differs.
		for(int ii = 0; ii < 7; ii++) {
			GameObject newSlot;
			newSlot = (GameObject)Instantiate(tempGO, tempGO.transform.position, tempGO.transform.rotation);
			newSlot.name = "InventorySlot" + (ii + 2);
			newSlot.transform.parent = this.transform;
			slotArray[ii + 1] = newSlot;
			newSlot.GetComponent<Slot>().slotNumber = ii + 1;
		}

		// Highlight GO
		highlightGO = (GameObject)Instantiate(tempGO, tempGO.transform.position, tempGO.transform.rotation);
		highlightGO.name = "Highlight";
		highlightGO.transform.parent = this.transform;
		highlightGO.renderer.enabled = false;

		highlightGO.GetComponent<Slot>().swapTexture(SpriteManager.getTexture(this.highlightedImage)._tex);
		Destroy(highlightGO.GetComponent<BoxCollider>());
		// ~ Slots

		if(inventoryItems.Count > 0)	// only draw if needed
			drawInventory();
	}

	public void setDrawCoord(int x, int y) {	// Pixel position!
		this.x = x;
		this.y = y;

		// Create vector grid
		int tempX = x;
		int tempY = y;
		// Column 0 of each row holds an arrow, so item columns are 1..4. With x = 100 the columns
		// sit at 100, 115, 155, 195 and 235. Row 1 is at y + 25.
		for(int i = 0; i < slots.GetLength(0); i++) {
			for(int j = 0; j < slots.GetLength(1); j++) {
				if(j == 0) {
					slots[i, j] = new Vector2(tempX, tempY);
					tempX += 15;
				} else {
					slots[i, j] = new Vector2(tempX, tempY);
					tempX += 40;
				}
			}
			tempX = x;
			tempY = y + 25;
		}
	}

	public void UpdateCall() {
	}
	
	public void highlightSlot(int slot) {
		// This is ignored unless the slot holds an item in the current window.
		if(slot >= 0 && slot < inventoryItems.Count - inventoryOffset * slotsWidth) {	// Non-existing slot?
			highlightedSlot = slot;
			highlight = true;
			setUpHighlightPosition();
			highlightGO.renderer.enabled = true;
		}
	}

	public void clearHighlight() {
		highlight = false;
		highlightGO.renderer.enabled = false;
	}

	public int inventoryQuantity(int id) {	//Check how many of certain item are owned
		int count = 0;
	
		foreach(Item anItem in inventoryItems) {
			if(anItem.ID == id) {
				count++;
			}
		}
		return count;
	}

	public bool hasInventory(int id) {	// Check if item by id is in inventory
		foreach(Item aitem in inventoryItems) {
			if(aitem.ID == id) {
				return true;
			}
		}
		return false;
	}

	public bool addItem(Item item) {
		inventoryItems.Add(item);
		// This only moves the scroll position; the caller has to redraw.
		setInventoryDown();

		return true;
	}
	
	public bool removeItem(Item item) {
		inventoryItems.Remove(item);
		return true;
	}
	
	public bool loseInventory(int id, int slotNumber) {	// Item by id AND slot
		bool hasItem = false;
	
		int slotWithOffset = slotNumber + (inventoryOffset * slotsWidth);
		if(inventoryItems.Count <= 0) {	// No items!
			return false;
		}

		// The item in the given slot wins. Otherwise the first item with that ID anywhere in the
		// list is removed.
		if(inventoryItems.Count - 1 >= slotWithOffset && slotWithOffset >= 0 && inventoryItems[slotWithOffset].ID == id) {	// Seek the item from given slot
			inventoryItems.RemoveAt(slotWithOffset);
			hasItem = true;
		}

		if(!hasItem) {	// Item is not the same as the one in slot so we loop through inventoryItems to find the item by ID			
			foreach(Item aitem in inventoryItems) {
				if(aitem.ID == id) {	// found it
					// The break has to follow the Remove, because changing a List during foreach
					// makes the next step of the enumerator throw.
					inventoryItems.Remove(aitem);
					hasItem = true;
					break;
				}			
			}
		}
		if(hasItem) {	// We lost the item so we need to redraw inventory
			int offset = inventoryOffset;
			if(offset > 0) offset--;
			// This tests against one row less than the current offset. At offset 2, if 12 items
			// remain, 12 > 8 + 4 fails, so the view moves up to offset 1 and shows items 4..11.
			// With 13 items it stays at 2 and shows items 8..12.
			if(inventoryItems.Count > slotsHeight * slotsWidth + offset * slotsWidth) {	// Still scrollable
				// do nothing
			} else {	// Stopped (maybe) being scrollable
				if(inventoryOffset > 0) inventoryOffset--;
			}
			drawInventory();
		}

		return hasItem;
	}
	
	public bool loseInventory(int id) { // Item by id
		bool hasItem = false;
		
		foreach(Item aitem in inventoryItems) {
			if(aitem.ID == id) {	// found it
				inventoryItems.Remove(aitem);
				hasItem = true;
				break;
			}			
		}
		if(hasItem) {	// We lost the item so we need to redraw inventory
			int offset = inventoryOffset;
			if(offset > 0) offset--;
			if(inventoryItems.Count > slotsHeight * slotsWidth + offset * slotsWidth) {	// Still scrollable
				// do nothing
			} else {	// Stopped (maybe) being scrollable
				if(inventoryOffset > 0) inventoryOffset--;
			}
		}
		// This redraws even when nothing was removed, unlike the slot-based overload.
		drawInventory();

		return hasItem;
	}
	
	public Item addInventoryWithoutDraw(int id) {// Get & add item from 'all items' to inventory, but don't draw!
		foreach(Item item in _items) {
			if(item.ID == id) {
				inventoryItems.Add(item);
				return item;	// return item just for graphics setting
			}
		}
		return null;
	}
	
	public Item addInventory(int id) {	// Get & add item from 'all items' to inventory and draw
		foreach(Item item in _items) {
			if(item.ID == id) {
				// Every ID resolves to the single instance in _items. Repeated copies of an item
				// are the same object, and they share its Graphic.
				inventoryItems.Add(item);
				drawInventory();
				return item;	// return item just for graphics setting
			}
		}
		return null;
	}
	
	private void clearInventory() { // Clear the inventory
		if(inventoryItems != null && inventoryItems.Count > 0) {
			inventoryItems.Clear();
		}
	}

	public void drawInventory() {
		int slotNum = 0;
		int itemNum = 0;
		int lineNum = 0;
		int itemsOnline = 1;

		// The arrows are built once, the first time the items exceed one page, and never before.
		if(upArrowGO == null || downArrowGO == null) {
			if(inventoryItems.Count > (slotsWidth * slotsHeight)) {	// only create if needed
				createArrows();
			}
		}

		Vector2 slotVector;

		// Arrows
		slotVector = new Vector2();
		if(upArrowGO != null && inventoryOffset > 0) {
			upArrowGO.renderer.enabled = true;
			slotVector = slots[0, 0];
			// Pixel y grows downward, so it is negated for local y. The z of -7.9 is shared by the
			// slots, the arrows and the highlight.
			upArrowGO.transform.localPosition = new Vector3(slotVector.x, slotVector.y * -1, -7.9f);
		} else if(upArrowGO != null) {	// no up button needed
			upArrowGO.renderer.enabled = false;
		}

		// Without arrows the player cannot scroll, so any offset is reset and the first eight
		// items are shown.
		if(upArrowGO == null) {	// scrolling is not wanted
			inventoryOffset = 0;
		}

		slotVector = new Vector2();
		if(downArrowGO != null && inventoryItems.Count > (slotsWidth * slotsHeight) && (((slotsWidth * slotsHeight) + (inventoryOffset * slotsWidth)) < inventoryItems.Count)) {
			downArrowGO.renderer.enabled = true;
			slotVector = slots[1, 0];
			downArrowGO.transform.localPosition = new Vector3(slotVector.x, (slotVector.y * -1) + 1, -7.9f);
		} else if(downArrowGO != null) {	// no down button needed
			downArrowGO.renderer.enabled = false;
		}
		// End of Arrows

		foreach(Item item in inventoryItems) {
			if(itemNum >= (slotsWidth * slotsHeight) + (inventoryOffset * slotsWidth)) {	// If all wanted drawn, go out
				break;
			} else if(itemNum < (inventoryOffset * slotsWidth)) { // skip the ones we are not scrolled
				itemNum++;
			} else {	// Normal count
				// itemsOnline starts at 1 to skip the arrow column and wraps back to 1 after
				// slotsWidth items.
				slotVector = slots[lineNum, itemsOnline];
				if(itemsOnline >= slotsWidth) {
					lineNum++;
					itemsOnline = 1;
				} else {
					itemsOnline++;
				}

				slotArray[slotNum].renderer.material.mainTexture = (Texture)SpriteManager.getTexture(item.image)._tex;

				slotArray[slotNum].SetActiveRecursively(true);
				slotArray[slotNum].renderer.enabled = true;

				// Slots 4..7 are the second row and are drawn one unit lower, matching the down
				// arrow.
				if(slotNum > 3) {
					slotArray[slotNum].transform.localPosition = new Vector3(slotVector.x, (slotVector.y * -1) + 1, -7.9f);
				} else {
					slotArray[slotNum].transform.localPosition = new Vector3(slotVector.x, slotVector.y * -1, -7.9f);
				}

				slotNum++;
				itemNum++;
			}
		}

		if(slotNum < 8) {	// Turn off the rest
			for(int j = slotNum; j < (8); j++) {
				slotArray[j].renderer.enabled = false;
			}
		}

		// Check highlight
		if(highlight) {
			if(highlightedSlot >= 0 && highlightedSlot < (slotsHeight * slotsWidth)) {	// Non-existing slot?
				setUpHighlightPosition();
				highlightGO.renderer.enabled = true;
			} else {
				highlightGO.renderer.enabled = false;
			}
		} else {
			highlightGO.renderer.enabled = false;
		}
	}

	public bool pageUp() {
		if(inventoryItems.Count > slotsWidth * slotsHeight) {
			if(inventoryOffset > 0) {	// can be moved up
				// The highlight index moves with the page so it stays on the same item. When it
				// falls outside 0..7, drawInventory hides the highlight.
				highlightedSlot += slotsWidth;
				inventoryOffset--;
				drawInventory();
				return true;
			}
		}
		return false;
	}
	
	public bool pageDown() {
		if(inventoryItems.Count > (inventoryOffset * slotsWidth) + slotsWidth * slotsHeight) {	// Can be moved down
			highlightedSlot -= slotsWidth;
			inventoryOffset++;
			drawInventory();
			return true;
		}
		return false;
	}
	
	private void setInventoryDown() {	// Scroll down all
		// This scrolls until the last item is visible. With 9 items and offset 0 it stops at
		// offset 1.
		while(inventoryItems.Count > inventoryOffset * slotsWidth + slotsWidth * slotsHeight) {
			inventoryOffset++;
		}
	}

	public void showHide(bool showing) {
		gameObject.SetActiveRecursively(showing);
		
		if(highlight != showing) {
			highlightGO.renderer.enabled = highlight;	// Highlight is off so we don't need to turn it on
		}
	
		int first = inventoryOffset * slotsWidth;
		for(int i = 0; i < 8; i++) {
			// Only slots whose window position holds an item are shown. The others stay hidden
			// even when showing is true.
			if(first + i <= inventoryItems.Count - 1) {
				slotArray[i].SetActiveRecursively(showing);
				slotArray[i].renderer.enabled = showing;
			} else {	// No items in inventory, so turn off the rest
				slotArray[i].SetActiveRecursively(false);
				slotArray[i].renderer.enabled = false;
			}
		}
	}
	
	private void setUpHighlightPosition() {
		int xCounter = 0;
		int slotNum = 0;
		// Slots 0..3 are row 0 and slots 4..7 are row 1. The column is the slot plus 1, past the
		// arrow column.
		if(highlightedSlot > 3 && highlightedSlot < 8) {
			xCounter = 1;
			slotNum = highlightedSlot - 4;
		} else {
			slotNum = highlightedSlot;
		}

		Vector2 slotVector = slots[xCounter, slotNum + 1];
		if(highlightedSlot > 3) {
			highlightGO.transform.localPosition = new Vector3(slotVector.x + 1, (slotVector.y * -1) + 1, -7.9f);
		} else
			highlightGO.transform.localPosition = new Vector3(slotVector.x + 1, slotVector.y * -1, -7.9f);
	}
	
	private int getOffset() {
		if(inventoryOffset > 0) {
			return (inventoryOffset * slotsWidth) - 1;
		}
		return inventoryOffset;
	}
	
	/*
		Utility functions for arrows
	*/
	
	private void createArrows() {
		if(upArrowGO != null) DestroyImmediate(upArrowGO);
		if(downArrowGO != null) DestroyImmediate(downArrowGO);
		
		if(imageUpArrow >= 0) {
			upArrow = SpriteManager.getTexture(imageUpArrow)._tex;
			upArrowHighlight = SpriteManager.getTexture(imageUpArrowHigh)._tex;
			
			if(upArrow != null) {
				upArrowGO = createArrow(SpriteManager.getTexture(imageUpArrow));
				upArrowGO.name = "UpArrow";
			} else {
				transform.parent.GetComponent<Gui>().addGUIError("upArrow Texture nro:"+imageUpArrow+" not found");
			}
		} else {
			transform.parent.GetComponent<Gui>().addGUIError("upArrow Texture number not set");
		}
		
		if(imageDownArrow >= 0) {
			downArrow = SpriteManager.getTexture(imageDownArrow)._tex;
			downArrowHighlight = SpriteManager.getTexture(imageDownArrowHigh)._tex;
			
			if(downArrow != null) {
				downArrowGO = createArrow(SpriteManager.getTexture(imageDownArrow));
				downArrowGO.name = "DownArrow";
			} else {
				transform.parent.GetComponent<Gui>().addGUIError("downArrow Texture nro:"+imageDownArrow+" not found");
			}
		} else {
			transform.parent.GetComponent<Gui>().addGUIError("downArrow Texture number not set");
		}
	}
	
	private GameObject createArrow(SpriteManager.Sprite_And_XY _tex) {
		GameObject _object = new GameObject();
		_object.layer = LayerMask.NameToLayer("adventureGuiDalretia");
		_object.transform.parent = this.transform;
		_object.AddComponent(typeof(MeshFilter));
		_object.AddComponent(typeof(MeshRenderer));
		Mesh _mesh = new Mesh();
		
		Vector3[] _vertices = new Vector3[4];
		Vector2[] _uv = new Vector2[4];
		int[] _triangles = new int[6];
		
		_vertices[0] = new Vector3(0, _tex._y);
		_vertices[1] = new Vector3(_tex._x, _tex._y);
		_vertices[2] = new Vector3(_tex._x, 0);
		_vertices[3] = new Vector3(0, 0);
		_mesh.vertices = _vertices;
		
		// The sprite occupies the lower-left part of its texture. A 32x32 sprite in a 64x64
		// texture gives UVs of 0.5.
		float tempX = (float)_tex._x/((Texture)_tex._tex).width;
		float tempY = (float)_tex._y/((Texture)_tex._tex).height;

		_uv[0] = new Vector2(0, tempY);		//_vertices[0]
		_uv[1] = new Vector2(tempX, tempY);	//_vertices[1]
		_uv[2] = new Vector2(tempX, 0);		//_vertices[2]
		_uv[3] = new Vector2(0, 0);			//_vertices[3]
		_mesh.uv = _uv;
		
		// The winding is clockwise as seen by a camera looking along +z, which Unity renders as
		// the front face.
		_triangles[0] = 0;
		_triangles[1] = 2; 	
		_triangles[2] = 1; 
		_triangles[3] = 0; 
		_triangles[4] = 3; 
		_triangles[5] = 2;
		_mesh.triangles = _triangles;	
		
		_object.GetComponent<MeshFilter>().mesh = _mesh;
		_object.GetComponent<MeshRenderer>().material = arrowMaterial;
		_object.GetComponent<MeshRenderer>().material.mainTexture = _tex._tex;
		
		_object.AddComponent(typeof(BoxCollider));
		
		return _object;
	}
	
	/*
		Save & Load!
	*/
	public	void saveNow() {	// save item quantity and positions
		XmlNode node = IOManager.getInventoryNode();
		
		node.Attributes["saved"].Value = true.ToString();

		// An existing list of items is dropped by replacing the whole node. The new node gets
		// saved="True" again.
		if(node.HasChildNodes) {
			
			XmlNode parent = node.ParentNode;
			parent.RemoveChild(node);
			node = IOManager.createElementNode("Inventory");
			parent.AppendChild(node);
			XmlAttribute att = IOManager.createAttribute("saved");
			att.Value = true.ToString();
			node.Attributes.Append(att);
		}
		
		XmlNode itemNode;
		XmlAttribute nodeAttribute;
		int graphic = 1;
		for(int i = 0; i < inventoryItems.Count; i++) {
			// Items are written in list order as Item0, Item1 and so on, each with its ID and its
			// current Graphic.
			itemNode = IOManager.createElementNode("Item"+i);
			graphic++;
			node.AppendChild(itemNode);
			// ID
			nodeAttribute = IOManager.createAttribute("ID");
			nodeAttribute.Value = inventoryItems[i].ID.ToString();
			itemNode.Attributes.Append(nodeAttribute);
			//Graphic
			nodeAttribute = IOManager.createAttribute("Graphic");
			nodeAttribute.Value = inventoryItems[i].Graphic.ToString();
			itemNode.Attributes.Append(nodeAttribute);			
		}
	}
	
	public	void loadNow() {	// load
		XmlNode node = IOManager.getInventoryNode();
		
		string saved = node.Attributes["saved"].Value;
		
		// This matches the bool.ToString() text written by saveNow. Any other value leaves the
		// inventory unchanged apart from a redraw.
		if(saved == true.ToString()) {
			clearInventory();
			// The offset is reset before refilling, so the loaded list starts at the top.
			inventoryOffset = 0;
			Item item;
			
			foreach(XmlNode itemNode in node.ChildNodes) {
				item = addInventoryWithoutDraw(int.Parse(itemNode.Attributes["ID"].Value));
				// The graphic is restored after adding because it is kept on the shared Item
				// instance.
				item.Graphic = int.Parse(itemNode.Attributes["Graphic"].Value);	// Needed when some images have been modified
			}
		}
		drawInventory();
	}
	
	public	void highlightArrow(GameObject arrow) {
		if(downArrowGO != null && arrow == downArrowGO) {
			downArrowGO.renderer.material.mainTexture = downArrowHighlight;
		} else if(upArrowGO != null && arrow == upArrowGO) {
			upArrowGO.renderer.material.mainTexture = upArrowHighlight;
		}
	}

	public	void resetHighlightOnArrow(GameObject arrow) {
		if(downArrowGO != null && arrow == downArrowGO) {
			downArrowGO.renderer.material.mainTexture = downArrow;
		} else if(upArrowGO != null && arrow == upArrowGO) {
			upArrowGO.renderer.material.mainTexture = upArrow;
		}
	}

	private Texture2D upArrow;
	private Texture2D downArrow;
	private Texture2D upArrowHighlight;
	private Texture2D downArrowHighlight;

	private int x;			// X draw coordinate
	private int y;			// Y draw coordinate
	private int inventoryOffset;	// How many steps the inventory is set down

	private bool highlight;		// Highlight slot?
}
