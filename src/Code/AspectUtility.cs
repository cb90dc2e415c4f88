using UnityEngine;

// Fits the game's 320x200 screen into the window: the largest area of that aspect, centred, the rest letterboxed.
public static class AspectUtility {

	const float nativeAspect = 320f / 200f;

	public static int screenWidth {
		get {
			if ((float)Screen.width / Screen.height > nativeAspect) {
				return Mathf.RoundToInt(Screen.height * nativeAspect);
			}
			return Screen.width;
		}
	}

	public static int screenHeight {
		get {
			if ((float)Screen.width / Screen.height > nativeAspect) {
				return Screen.height;
			}
			return Mathf.RoundToInt(Screen.width / nativeAspect);
		}
	}

	public static int xOffset {
		get { return (Screen.width - screenWidth) / 2; }
	}

	public static int yOffset {
		get { return (Screen.height - screenHeight) / 2; }
	}

	// The mouse in pixels of the game's area (origin at its bottom left, as Input's).
	public static Vector3 mousePosition {
		get {
			Vector3 mouse = Input.mousePosition;
			return new Vector3(mouse.x - xOffset, mouse.y - yOffset, mouse.z);
		}
	}

	public static void ChangeCamera(Camera cam) {
		cam.rect = new Rect((float)xOffset / Screen.width, (float)yOffset / Screen.height,
		                    (float)screenWidth / Screen.width, (float)screenHeight / Screen.height);
	}
}
