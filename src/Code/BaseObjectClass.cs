using UnityEngine;

// The base of the game's drawn and managed objects: which layer of the screen an object belongs to.
public class BaseObjectClass : MonoBehaviour {

	public enum RenderLayer {
		BACKGROUND,
		WALKBEHIND,
		OBJECT,
		CHARACTER,
		GUIMENU,
		CURSOR,
		FADETOBLACK
	}

	public RenderLayer _renderLayer;
}
