/*
 * Room script for a single scene. Dispatchers map hotspot, object and region ids to per-verb
 * handlers. Most handlers turn the player to a point and speak a line, while a few run short
 * cutscenes that collect an item or open and close the door. Door state lives in
 * oDoorOpen.Visible, which decides the walkable areas, the exit region and the door text, and
 * oCoupon.Visible decides the pocket hint. DirtyStart must bind the three object fields before any
 * handler reads them.
 */
using UnityEngine;
using System.Collections.Generic;

public class room14_r2 : RoomScriptBase {
	private Object_o oCoupon;
	private Object_o oDoorOpen;
	private Object_o oDoorShadow;
	
	public room14_r2() : base() {
	}
	
	public void DirtyStart() {
		base.DirtyStart();
		// GameObject.Find returns null when no active object has that name, and the GetComponent
		// call then throws.
		oCoupon = GameObject.Find ("oCoupon").GetComponent<Object_o>();
		oDoorOpen = GameObject.Find ("oDoorOpen").GetComponent<Object_o>();
		oDoorShadow = GameObject.Find ("oDoorShadow").GetComponent<Object_o>();
	}
	
	public void Reset() {
		// Reset only repeats the lookups, rebinding the three fields.
		DirtyStart();
	}
	
	public override Dictionary<string, object> saveNow()
	{
		return null;
	}
	
	public override void loadNow(Dictionary<string, object> data)
	{
	}	public void LookH(int id) {
		// Ids 5 and 10 both give the top-window text, and any id without a branch, such as 6, goes
		// to Unhandled.
		if (id == 1) {
			hDoor_Look();
		}
		else if (id == 2) {
			hCorpse_Look();
		}
		else if (id == 3) {
			hBed_Look();
		}
		else if (id == 4) {
			hNightstand_Look();
		}
		else if (id == 5) {
			hWindowTop_Look();
		}
		else if (id == 7) {
			hWindow_Look();
		}
		else if (id == 10) {
			hWindowTop_Look();
		}
		else {
			Unhandled();
		}
	}
	
	public void Mode8H(int id) {
		if (id == 4) {
			hNightstand_Mode8();
		}
		else if (id == 7) {
			hWindow_Mode8();
		}
		else if ((id == 5) || (id == 10)) {
			hWindowTop_Mode8();
		}
		else if (id == 1) {
			hDoor_Mode8();
		}
		else {
			Unhandled();
		}
	}
	
	public void Mode9H(int id) {
		if (id == 1) {
			hDoor_Mode9();
		}
		else if (id == 10) {
			hWindowBottom_Mode9();
		}
		else {
			Unhandled();
		}
	}
	
	public void InteractH(int id) {
		if (id == 3) {
			hBed_Interact();
		}
		else {
			Unhandled();
		}
	}
	
	public void PickUpO(int id) {
		// These ids match the indices later passed to ObjectOff: 3 for the bottle and 4 for the
		// coupon.
		if (id == 3) {
			oBottle_PickUp();
		}
		else if (id == 4) {
			oCoupon_PickUp();
		}
		else {
			Unhandled();
		}
	}
	
	public void Mode8O(int id) {
		if (id == 1) {
			oDoorOpen_Mode8();
		}
		else {
			Unhandled();
		}
	}
	
	public void LookO(int id) {
		if (id == 1) {
			oDoorOpen_Look();
		}
		else if (id == 4) {
			oCoupon_Look();
		}
		else if (id == 3) {
			oBottle_Look();
		}
		else {
			Unhandled();
		}
	}
	
	public void Mode9O(int id) {
		if (id == 1) {
			oDoorOpen_Mode9();
		}
		else {
			Unhandled();
		}
	}	private void OverRegion(int id) {
		// Region ids without a branch are ignored, unlike the hotspot dispatchers, which fall back
		// to Unhandled.
		if (id == 1) {
			region1_WalksOnto();
		}
		else if (id == 2) {
			region2_WalksOnto();
		}
	}
	
	private void room_Load() {
		// Arriving from room 22 skips all placement and the walkable-area check.
		if (cEgo.PreviousRoom != 22) {
			// From room 1 the view is locked here and only released by UnlockView in
			// room_AfterFadeIn.
			if (cEgo.PreviousRoom == 1) {
				cEgo.ChangeView(3);
				cEgo.ManualScaling = false;
				cEgo.FaceLocation(147, 500, eBlock);
				cEgo.x = 147;
				cEgo.y = 99;
				cEgo.SetWalkSpeed (7, 2);
				cEgo.SpeechViewN = 4;
				cEgo.LockView (FESTERUSEWIND);
			}
			else if (cEgo.PreviousRoom == 5) {
				// The door exit leads to room 5, so the player is placed by the door facing into
				// the room.
				cEgo.x = 227;
				cEgo.y = 108;
				cEgo.FaceLocation(0, 108, eBlock);
			}
			// An open door means area 2 must stay removed, matching what the open cutscene leaves
			// behind.
			if (oDoorOpen.Visible) {
				RemoveWalkableArea(2);
			}
		}
	}
	
	private void room_AfterFadeIn() {
		if (cEgo.PreviousRoom != 22) {
			StartCutscene(1);
			if (cEgo.PreviousRoom == 5) {
				PlayMusic(24);
				// The walk uses eNoBlock, so EndCutscene runs as soon as the walk begins, not when
				// the player arrives at (202, 108).
				cEgo.Walk(202, 108, eNoBlock);
			}
			else if (cEgo.PreviousRoom == 1) {
				cEgo.UnlockView();
			}
			
			EndCutscene();
		}
		
		// This step runs on every entry, including entries from room 22.
		RoomHasFadedIn();
		AutoSave();
	}
	
	private void room_FirstLoad() {
		GetComponent<Room>().HasPlayerBeenInRoom = true;
		// Area 3 starts removed, and only the door-open cutscene restores it.
		RemoveWalkableArea(3);
		// Called directly so that a first visit also gets the entry sequence and the autosave.
		room_AfterFadeIn();
	}
	
	private void room_RepExec() {
		// The shadow baseline flips at y 111: 10 at or below that line on screen, 130 above it.
		// The inequality checks write only when the value would change.
		if ((cEgo.y >= 111) && (oDoorShadow.Baseline != 10)) {
			oDoorShadow.Baseline = 10;
		}
		else if ((cEgo.y < 111) && (oDoorShadow.Baseline != 130)) {
			oDoorShadow.Baseline = 130;
		}
	}
	
	// NOUN STUFF
	
	private void hNightstand_Look() {
		cEgo.FaceLocation(88, 77, eBlock);
		SayBg ("It's just a nightstand.");
	}

	private void hWindow_Look() {
		cEgo.FaceLocation(161, 26, eBlock);
		SayBg ("I can see the streets from here.");
	}

	private void hWindowTop_Look() {
		cEgo.FaceLocation(161, 52, eBlock);
		SayBg ("It's open.");
	}

	private void hDoor_Look() {
		cEgo.FaceLocation(238, 77, eBlock);
		SayBg ("The door is closed.");
	}

	private void hBed_Look() {
		cEgo.FaceLocation(99, 99, eBlock);
		SayBg ("Looks fairly comfy.");
	}

	private void hCorpse_Look() {
		cEgo.FaceLocation(198, 76, eBlock);
		// A visible coupon is still in the pocket, so the hint is added.
		if (oCoupon.Visible) {
			cEgo.Say ("I guess nobody warned him of the dangers of alcohol.");
			SayBg ("There's something sticking out of his pocket.");
		}
		else {
			SayBg ("I guess nobody warned him of the dangers of alcohol.");
		}
	}

	private void hNightstand_Mode8() {
		if (UsedMode(OPEN)) {
			cEgo.FaceLocation(88, 77, eBlock);
			SayBg ("It doesn't have a drawer.");
		}
		else {
			Unhandled();
		}
	}

	private void hWindow_Mode8() {
		if (UsedMode(OPEN)) {
			cEgo.FaceLocation(161, 26, eBlock);
			SayBg ("I don't see a reason to open it.");
		}
		else {
			Unhandled();
		}
	}
	
	private void hDoor_Mode9() {
		cEgo.Walk (258, 108, eNoBlock);
	}
	
	private void hBed_Interact() {
		cEgo.FaceLocation(91, 108, eBlock);
		SayBg ("I'll have time to rest later.");
	}

	private void hWindowBottom_Mode9() {
		cEgo.FaceLocation(161, 52, eBlock);
		SayBg ("I'd rather use the door now.");
	}
	
	private void hWindowTop_Mode8() {
		if (UsedMode(OPEN)) {
			cEgo.FaceLocation(161, 52, eBlock);
			SayBg ("It's already open.");
		}
		else if (UsedMode(CLOSE)) {
			cEgo.FaceLocation(161, 52, eBlock);
			SayBg ("Nah. It's fine as it is.");
		}
		else {
			Unhandled();
		}
	}
	
	private void hDoor_Mode8() {
		if (UsedMode(OPEN)) {
			// The player walks to (207, 109) and faces x 700 so that they turn right toward the
			// door before the arm animation in view 16.
			MovePlayer(207, 109);
			MonkeyJob();
			
			StartCutscene();
			cEgo.FaceLocation(700, 109, eBlock);
			Wait(15);
			cEgo.LockView(16);
			Wait(20);
			// Other handlers read oDoorOpen.Visible to tell whether the door is open.
			ObjectOn(0);
			ObjectOn(1);
			ObjectOn(2);
			PlaySound(0);
			cEgo.UnlockView();
			Wait (15);
			oDoorShadow.Baseline = 150;
			// Swaps walkable areas 2 and 3, the reverse of the close cutscene in oDoorOpen_Mode8.
			RemoveWalkableArea(2);
			RestoreWalkableArea(3);
			cEgo.Walk(244, 109, eBlock);
			EndCutscene();
			StopMusic();
			
			EndMovePlayer();
			
		}
		else {
			Unhandled();
		}
	}

	// OBJECT STUFF

	private void oBottle_PickUp() {
		MovePlayer(178, 105);
		MonkeyJob();
		
		StartCutscene();
		cEgo.FaceLocation(178, 0, eBlock);
		Wait(10);
		cEgo.LockView(16);
		Wait(15);
		PlaySound(3);
		cEgo.AddInventory(iHandBottle);
		// Hiding object 3 right after adding the item stops the bottle from being picked up twice.
		ObjectOff(3);
		cEgo.UnlockView();
		if (oCoupon.Visible) {
			SayBg ("There's something sticking out of his pocket.");
		}
		EndCutscene();
		
		EndMovePlayer();
	}

	private void oCoupon_PickUp() {
		MovePlayer(210, 107);
		MonkeyJob();
		
		StartCutscene();
		cEgo.FaceLocation(210, 0, eBlock);
		Wait(10);
		cEgo.LockView(16);
		Wait(15);
		cEgo.AddInventory(iCoupon);
		ObjectOff(4);
		cEgo.UnlockView();
		EndCutscene();
		
		EndMovePlayer();
	}
	
	private void oDoorOpen_Mode8() {
		if (UsedMode(CLOSE)) {
			MovePlayer(207, 109);
			MonkeyJob();
			
			StartCutscene();
			cEgo.FaceLocation(700, 109, eBlock);
			Wait(15);
			cEgo.LockView(16);
			Wait(20);
			// Closing mirrors opening: objects 0 to 2 off, sound 1, area 2 restored and area 3
			// removed.
			ObjectOff(0);
			ObjectOff(1);
			ObjectOff(2);
			PlaySound(1);
			cEgo.UnlockView();
			Wait (15);
			RestoreWalkableArea(2);
			RemoveWalkableArea(3);
			EndCutscene();
			
			EndMovePlayer();
		}
		else if (UsedMode(OPEN)) {
			cEgo.FaceLocation(242, 82, eBlock);
			SayBg ("It is open.");
		}
		else {
			Unhandled();
		}
	}

	private void oDoorOpen_Look() {
		cEgo.FaceLocation(238, 77, eBlock);
		SayBg ("The door is open.");
	}

	private void oCoupon_Look() {
		cEgo.FaceLocation(208, 83, eBlock);
		SayBg ("There's something sticking out of his pocket.");
	}

	private void oBottle_Look() {
		cEgo.FaceLocation(177, 81, eBlock);
		cEgo.Say ("The label says \"Stinky Gringo.\"");
		SayBg ("The bottle's half full.");
	}

	private void oDoorOpen_Mode9() {
		cEgo.Walk(258, 108, eNoBlock);
	}

	// REGION
	private void region2_WalksOnto() {
		// The player leaves for room 5 only while the door is open, and with it closed this region
		// does nothing.
		if (oDoorOpen.Visible) {
			StartCutscene();
			cEgo.Walk(261, 101, eBlock);
			EndCutscene();
			StopMusic();
			
			cEgo.ChangeRoom(5);
		}
	}
}
