/*
 * Shows a ten-page tutorial panel that slides in from the right, advances one page per click on
 * its button, and slides out left while fading before destroying its own object. Update steps the
 * fade, the slide and a click debounce by a fixed amount each frame, and reads ESC to start the
 * exit early. OnGUI draws everything in a 320x200 virtual space scaled to the screen: the black
 * fade, the panel with the current page, a skip hint, the cursor, and finally the letterbox bars.
 * Start must run first, because it copies every texture, sound and the skin from
 * MainMenuController.instance. OnDestroy reports the end of the tutorial to MainScript.
 */
using UnityEngine;

public class InGameTutorial : MonoBehaviour {
	
	/// <summary>
	/// Fixed step used in place of Time.deltaTime, so timing is per frame: at 0.025 a frame the
	/// slide moves 25 virtual pixels and crosses 320 in 13 frames.
	/// </summary>
	float myDeltaTime = 0.05f/2f;
	
	private UnityEngine.GUISkin menuSkin;
	
	int gridSize = 32;
	
	int tutorialAmount = 10;
	
	Texture buttons, tutorialTexts, buttonTexts, blackPixel, menuCursor, boxPixel;
	/// <summary>
	/// Grows while the left button is up; NextTutorial needs at least 0.05 (two frames) and then
	/// resets it, because OnGUI runs several times per frame and would otherwise see one release
	/// several times.
	/// </summary>
	float mouseNotPressed;
	
	int screenWidth = 320;
	int screenHeight = 200;
	float screenWidthHalve = 320/2;
	float screenHeightHalve = 200/2;
	
	int wideButtonWidth = 113;
	int normalButtonWidth = 97;
	int smallButtonWidth = 55;
	int tinyButtonWidth = 43;
	
	
	/// <summary>
	/// Page index from 0 to 9; it picks both the text cell and the button label row.
	/// </summary>
	int tutorialState = 0;
	bool movingTheBox = true;
	
	Vector2 mouseAt;
	
	float rx;
	float ry;
	
	bool isMobileDevice;
	
	// Sounds
	AudioClip sfxButtonNormal;
	
	float fadeValue;
	bool fadeDirection;
	
	float native_width = 320;
	float native_height = 200;
	
	/// <summary>
	/// Horizontal offset added to every panel draw; it slides from 320 (off the right edge) to 0 on
	/// entry, and from 0 to -320 on exit.
	/// </summary>
	float MASTER_X;
	float TARGET_MASTER_X;
	bool goingAway;
	
	/// <summary>
	/// Letterbox offsets in virtual units, recomputed on every OnGUI call.
	/// </summary>
	float AUx;
	float AUy;
	
	// Use this for initialization
	void Start () {
		buttons = MainMenuController.instance.buttons;
		buttonTexts = MainMenuController.instance.buttonTexts;
		tutorialTexts = MainMenuController.instance.tutorialTexts;
		sfxButtonNormal = MainMenuController.instance.sfxButtonNormal;
		blackPixel = MainMenuController.instance.blackPixel;
		menuCursor = MainMenuController.instance.menuCursor;
		boxPixel = MainMenuController.instance.boxPixel;
		
		menuSkin = MainMenuController.instance.menuSkin;
		isMobileDevice = MainMenuController.instance.isMobileDevice;
		
		fadeDirection = true;
		SetTargetX(native_width, 0);
	}
	
	void SetTargetX(float startValue, float endValue){
		movingTheBox = true;
		MASTER_X = startValue;
		TARGET_MASTER_X = endValue;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Y is flipped so it grows downward like GUI coordinates.
		mouseAt = new Vector2(AspectUtility.mousePosition.x, AspectUtility.screenHeight - AspectUtility.mousePosition.y);
		
		// Fading in gains 0.075 a frame and takes 14 frames, while fading out loses 0.05 a frame
		// and takes 20 frames.
		if(fadeDirection)
			fadeValue = Mathf.Min(fadeValue + myDeltaTime * 3, 1.0f);
		else
			fadeValue = Mathf.Max(fadeValue - myDeltaTime * 2, 0.0f);
		
		if(!Input.GetMouseButton(0))
		{
			mouseNotPressed += myDeltaTime;
		}
		
		if(movingTheBox){
			if(MASTER_X > TARGET_MASTER_X)
				MASTER_X = Mathf.Max(TARGET_MASTER_X, MASTER_X-(myDeltaTime * 1000f));
			else if(MASTER_X < TARGET_MASTER_X)
				MASTER_X = Mathf.Min(TARGET_MASTER_X, MASTER_X+(myDeltaTime * 1000f));
			
			// Exact equality is reached because the Max and Min above clamp to the target.
			if(MASTER_X == TARGET_MASTER_X){
				movingTheBox = false;
			}
		}
		
		if(Input.GetButtonDown("ESC")){
			// ESC is ignored while the panel slides or is already leaving; otherwise it starts the
			// same exit as finishing the last page.
			if(!movingTheBox && !goingAway){
				SetTargetX(0, -native_width);
				fadeDirection = false;
				goingAway = true;
			}
		}
		
		if(goingAway){
			// The object is destroyed only after the fade reaches 0, which happens after the
			// 13-frame slide-out has finished.
			if(fadeValue <= 0){
				Destroy(this.gameObject);
			}
		}
	}
	
	static Material currentMaterial = null;
	
	public void PaintPart(Texture tex, float x, float y, float tx, float ty, float width, float height)
	{
			// OnGUI also runs for layout and input events; drawing only on Repaint avoids drawing
			// twice per frame.
			if(Event.current.type.Equals(EventType.Repaint) == false)
		{
			return;
		}
		
		var pixel = NormalizedRect(tx, ty, width, height, tex.width);
		Graphics.DrawTexture(new Rect(AUx+x, AUy+y,  width, height), tex, pixel, 0, 0, 0, 0, currentMaterial);
	}
	
	void OnGUI() {
		
		// Scale factors from the 320x200 virtual space to the real screen; with GUI.matrix set
		// below, every draw uses virtual units.
		rx = AspectUtility.screenWidth/native_width;
		ry = AspectUtility.screenHeight/native_height;
		
		// Offsets are divided by the scale because they are added before the matrix scales them
		// back up.
		AUx = AspectUtility.xOffset/rx;
		AUy = AspectUtility.yOffset/ry;
		
		GUI.skin = menuSkin;
		GUILayout.BeginArea(new Rect(0, 0, ((float)AspectUtility.screenWidth), (float)AspectUtility.screenHeight));
		
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
		
		
		// Draw order matters: fade, panel, hint and cursor first, then DrawBoxes last so the bars
		// cover anything drawn outside the virtual area.
		FadeTheBlack();
		
		PrankTutorial();
		
		
		if(!movingTheBox && !goingAway){
			if(!isMobileDevice){
				string words = "Press ESC to skip";
				GUI.Box(new Rect(AUx, AUy-2, 320, 40), words);
			}
		}
		
		
		GUILayout.EndArea();
		
		
		if(!isMobileDevice){
			if (Event.current.type.Equals(EventType.Repaint))
			{
				GUI.DrawTexture(new Rect(((mouseAt.x/rx)+AUx), ((mouseAt.y/ry)+AUy), menuCursor.width, menuCursor.height), menuCursor);
			}
		}
		
		if (Event.current.type.Equals(EventType.Repaint))
		{
			DrawBoxes();
		}
	}
	
	/// <summary>
	/// Four bars cover everything outside the 320x200 area, each reaching 5 units past the edges,
	/// which hides the panel while it is off-centre.
	/// </summary>
	void DrawBoxes(){
		GUI.DrawTexture(new Rect(-5, -5, AUx+5, native_height+10), boxPixel);
		GUI.DrawTexture(new Rect(native_width+AUx, -5, AUx+5, native_height+10), boxPixel);
		
		GUI.DrawTexture(new Rect(-5, -5, native_width+10, AUy+5), boxPixel);
		GUI.DrawTexture(new Rect(-5, native_height+AUy, native_width+10, AUy+5), boxPixel);
	}
	
	void FadeTheBlack(){
		Color tempColor = GUI.color;
		tempColor.a = fadeValue;
		GUI.color = tempColor;
		GUI.DrawTexture(new Rect(AUx, AUy, screenWidth, screenHeight), blackPixel);
		
		// Alpha is restored so later draws are opaque.
		tempColor.a = 1.0f;
		GUI.color = tempColor;
	}
	
	void PrankTutorial(){
		// Panel background is 296 wide and centred: x = 160 - 148 = 12, plus the slide offset.
		PaintPart (buttons, (screenWidthHalve-148)+MASTER_X, 16, 0, 0, 296, (gridSize * 6));
		
		
		int headerWidth = wideButtonWidth;
		int headerHeight = gridSize;
		
		float headerX = screenWidthHalve - headerWidth*0.5f;
		float headerY = 165;
		int headerTX = 0;
		// Texture coordinates count up from the bottom, so the header cell in the atlas's top row
		// starts at height - 32.
		int headerTY = buttons.height - headerHeight;
		
		int textWidth = gridSize * 9;
		int textHeight = gridSize * 5;
		
		int textTX = 0;
		int textTY = tutorialTexts.height;
		
		float textX = screenWidthHalve - textWidth*0.5f;
		float textY = 16+6;
		
		
		
		// Pages are 288x160 cells counted from the top: pages 0 to 4 fill rows 1 to 5 of column 0,
		// pages 5 to 8 use column 1 without row 3, and page 9 is row 1 of column 2. For example,
		// page 6 gives tx 288 and ty = height - 320.
		switch(tutorialState){
			case 0:
				textTY -= (textHeight);
				break;
			case 1:
				textTY -= (textHeight*2);
				break;
			case 2:
				textTY -= (textHeight*3);
				break;
			case 3:
				textTY -= (textHeight*4);
				break;
			case 4:
				textTY -= (textHeight*5);
				break;
			case 5:
				textTX += textWidth;
				textTY -= (textHeight);
				break;
			case 6:
				textTX += textWidth;
				textTY -= (textHeight*2);
				break;
			case 7:
				textTX += textWidth;
				textTY -= (textHeight*4);
				break;
			case 8:
				textTX += textWidth;
				textTY -= (textHeight*5);
				break;
			case 9:
				textTX += textWidth*2;
				textTY -= (textHeight);
				break;
		}
		
		// On mobile, page 7 uses the row 3 cell of column 1 instead.
		if(isMobileDevice && tutorialState == 7){
			textTX = textWidth;
			textTY = tutorialTexts.height - (textHeight * 3);
		}
		
		
		// Hit test in screen pixels, using the header rectangle multiplied by rx and ry.
		if(mouseAt.x >= (headerX * rx) && mouseAt.x <= ((headerX * rx) + (headerWidth * rx))){
			if(mouseAt.y >= (headerY * ry) && mouseAt.y <= ((headerY * ry) + (headerHeight * ry))){
				
				if(Input.GetMouseButton(0)){
						// While the button is held, it is drawn 2 units down and right so it looks
						// pressed.
						headerX += 2;
						headerY += 2;
				}
				else if(Input.GetMouseButtonUp(0)){
					// A release advances the page only when the panel is at rest and not leaving.
					if(!movingTheBox && !goingAway){
						NextTutorial();
					}
				}
			}
		}
		
		
		PaintPart (tutorialTexts, textX+MASTER_X, textY, textTX, textTY, textWidth, textHeight);
		
		PaintPart (buttons, headerX+MASTER_X, headerY, headerTX, headerTY, headerWidth, headerHeight);
		// The label is taken from column x = 192 of buttonTexts, at row 7 + page from the top; for
		// example, page 0 gives ty = height - 224.
		PaintPart (buttonTexts, headerX+MASTER_X, headerY, (gridSize*6), (buttonTexts.height - (gridSize* (7 + tutorialState))), (gridSize *3), gridSize);
		
		
	}
	
	void NextTutorial(){
		
		if(mouseNotPressed < 0.05f){
			return;
		}
		
		mouseNotPressed = 0;
		
		if(tutorialState < tutorialAmount-1)
		{
			// On desktop the page goes from 3 straight to 5, so page 4 is only shown on mobile.
			if(!isMobileDevice && tutorialState == 3){
				tutorialState += 2;
			}
			else{
				tutorialState++;
			}
			PlaySFX(sfxButtonNormal);
		}
		else
		{
			
			// After the last page, the panel slides out left and fades; Update then destroys the
			// object.
			PlaySFX(sfxButtonNormal);
			
    		
			SetTargetX(0, -native_width);
			fadeDirection = false;
			goingAway = true;			
		}
	}
	
	void OnDestroy()
	{
		// Runs on any destruction, whether it came from ESC or from finishing the pages.
		MainScript.instance.LaunchTutorial(false);
	}
	
	void PlaySFX(AudioClip theClip){
		audio.PlayOneShot(theClip);
	}
	
	/// <summary>
	/// Divides all four values by one size; PaintPart passes the texture width, so 256 on a
	/// 512-wide texture becomes 0.5.
	/// </summary>
	public Rect NormalizedRect(float x, float y, float width, float height, float size)
	{
		float s = 1f/size;
		
		return new Rect(x*s, y*s, width*s, height*s);
	}
}
