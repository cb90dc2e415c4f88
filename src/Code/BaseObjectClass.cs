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
		FADETOBLACK,
		PLAYER
	}

	// The player character's layer (cEgo): Character tells the player from the other characters by it.
	public static class RenderLayers {
		public const RenderLayer Player = RenderLayer.PLAYER;
	}

	public RenderLayer _renderLayer;
}
