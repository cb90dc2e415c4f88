using UnityEngine;

public class Item : MonoBehaviour {

	public int image = -1;			// Item texture
	public string itemName;			// Name of the item
	public string description;		// Description of the item

	public	int Graphic {
		get { return image; }
		set {
			image = value;
			GameObject.Find("Gui").GetComponent<Gui>().updateInventory();
		}
	}
	public int ID;				// Item id
	public bool playerStartsWithItem;	// Does the player start with the item in his inventory
	
	public int slot;

	public override string ToString() {
		return "Item: id = " + ID + ", name = " + itemName + ".";
	}
}
