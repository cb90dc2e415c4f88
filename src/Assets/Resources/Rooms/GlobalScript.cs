/*
 * Answers verbs used on inventory items and on characters across several rooms, with one method
 * per target and verb, named like iKnife_UseInv or cLance_Talk. Handlers read and write story
 * flags on the shared GBV._GBV object, either directly or through SetVariable with the flag's path
 * string. Those flags decide which branch later calls take, so most long scenes play once and then
 * shrink to a short reply. Scenes sit between StartCutscene and EndCutscene, and walks up to a
 * character sit between MovePlayer, MonkeyJob and EndMovePlayer. Looks at the four readable
 * documents run through InventoryCloseUp, and follow-up steps are queued by method name through
 * ScriptManager._sm.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// No helper used below is declared in this class: Wait, SayBg, UsedMode, Unhandled, the cutscene
/// and GUI calls and the character and item fields such as cEgo come from RoomScriptBase or its
/// bases.
/// </summary>
public class GlobalScript : RoomScriptBase {
	/// <summary>
	/// Holds the first GlobalScript whose DirtyStart runs. Later instances leave it as it is,
	/// because DirtyStart assigns it only while it is still null.
	/// </summary>
	public static GlobalScript instance;
	
	
	/// <summary>
	/// Publishes this script in two places around base start-up. The static instance is claimed
	/// only if it is empty. GBV._GBV._globalscript is assigned on every call, and only after
	/// base.DirtyStart has returned.
	/// </summary>
	public void DirtyStart() {
		if (instance==null) instance = this;
		base.DirtyStart();
		GBV._GBV._globalscript = this;		
	}

	/// <summary>
	/// Chooses which readable document the close-up shows, then opens the close-up or switches it.
	/// Item 1 is the shopping list, 2 the newspaper, 3 Fester's ID and 4 Bud's ID. Each number sets
	/// its own lookedAt flag and clears the other three, so exactly one flag is true afterwards.
	/// For example, InventoryCloseUp(3) leaves only lookedAtFesterID set. Any other number leaves
	/// all four flags as they were, but it still reaches the open/switch step below.
	/// </summary>
	void InventoryCloseUp(int item) {
		if(item == 1){
			GBV._GBV.lookedAtShoppingList = true;
			GBV._GBV.lookedAtBudID = false;
			GBV._GBV.lookedAtFesterID = false;
			GBV._GBV.lookedAtNewspaper = false;
		}
		else if(item == 2){
			GBV._GBV.lookedAtNewspaper = true;
			GBV._GBV.lookedAtBudID = false;
			GBV._GBV.lookedAtFesterID = false;
			GBV._GBV.lookedAtShoppingList = false;
		}
		else if(item == 3){
			GBV._GBV.lookedAtFesterID = true;
			GBV._GBV.lookedAtNewspaper = false;
			GBV._GBV.lookedAtBudID = false;
			GBV._GBV.lookedAtShoppingList = false;
		}
		else if(item == 4){
			GBV._GBV.lookedAtBudID = true;
			GBV._GBV.lookedAtFesterID = false;
			GBV._GBV.lookedAtNewspaper = false;
			GBV._GBV.lookedAtShoppingList = false;
		}
		
		// When the close-up is already open, nothing is reopened. Only changeInventoryCloseup is
		// raised, next to the lookedAt flags that were just set.
		if(GBV._GBV._rm.inventoryCloseUpOpen){
			GBV._GBV.changeInventoryCloseup = true;
		}
		else{
			// When the close-up is not open, the player is halted and both timer flags on cEgo are
			// switched off before the one-tick Wait. Neither flag is set back on by this method.
			cEgo.StopMoving();
			cEgo.stimerOn = false;
			cEgo._bgsTimerOn = false;
			Wait(1);
			// The instant transition is requested right before RoomManager.OpenInventoryCloseUp.
			// StopMoving is called a second time, through GBV.cEgo after the Wait, so any movement
			// begun during that tick is halted as well.
			SetNextScreenTransition(eTransitionInstant);
			GBV.cEgo.StopMoving();
			RoomManager.OpenInventoryCloseUp();
		}

	}
	
	/// <summary>
	/// Plays the closing scene and leaves the episode. cLance_UseInv calls it once all four
	/// lanceKnowsAbout flags are true. gameCompleted is set while the cutscene is still running.
	/// Only after EndCutscene does it stop the music and send cEgo to room 28. GUIs 0 and 1 are
	/// switched off at the start and are not switched back on in this method.
	/// </summary>
	public void EpisodeEnding(){
		StartCutscene();
		
		GUIOff(0);
		GUIOff(1);
		Wait(15);
		
		cLance.Say("So... I suppose you're ready to leave, then?");
		cEgo.Say("I sure am!");	
		cLance.Say("Sigh... The things I get myself into...");
		cLance.Say("Then again, I suppose I've been developing hemorrhoids in this stinking saloon for too long anyway.");	
		// cEgo's speech view is swapped for single lines (SCRATCH, then HANDSSPREAD). It goes back
		// to VIEW4, the speech view the other scenes also restore, before gameCompleted is set.
		cEgo.SpeechView = SCRATCH;
		cEgo.Say("Ugh... Too much information, dude.");
		cLance.Say("Meet me outside the saloon in two hours sharp.");
		cLance.Say("And don't forget to bring your stuff.");
		Wait(20);
		cLance.Say("Speaking of which, I need to stop by the drug store to buy some lotion for the...");
		cEgo.SpeechView = HANDSSPREAD;
		cEgo.Say("Enough with the hemorrhoids already!");
		cEgo.SpeechView = VIEW4;
		SetVariable("GBV._GBV.gameCompleted",true);
		Wait(5);
		EndCutscene();

		StopMusic();
		cEgo.ChangeRoom(28);
	}
	
	// ********** INVENTORY OBJECTS **********

	void iLicense_Look() {
		SayBg("\"Loamsmouth Gun Dealer's License: Registered to Grudges the Clown, owner of Guns N' Balloons.\"");
	}
	
	void iLipstick_Look() {
		SayBg("\"Blushing Burro;.\"");
	}

	void iNoseSponge_Look() {
		SayBg("It's a red sponge with a hole in it.");
	}
	
	/// <summary>
	/// The sponge chain has two paths. A plain iSponge becomes iRedSponge with lipstick, or
	/// iHoleSponge with the knife or cutters. Either one becomes iNoseSponge when the missing step
	/// is added, so both orders end at the same item. The nose sponge is finished, so both tools
	/// only get a refusal here. Any other item or mode goes to Unhandled.
	/// </summary>
	void iNoseSponge_UseInv() {
		if (UsedMode(USE) && (cEgo.ActiveInventory == iKnife || cEgo.ActiveInventory == iCutters)) {
			SayBg("I already carved a hole in it.");
		}
		else if (UsedMode(USE) && cEgo.ActiveInventory == iLipstick) {
			SayBg("It's already red.");
		}
		else Unhandled();
	}

	void iRedSponge_Look() {
		SayBg("It sure is red.");
	}
	
	/// <summary>
	/// A blade on the red sponge is the second step of the lipstick-first path. LoseInventory runs
	/// before AddInventory, so afterwards the player holds iNoseSponge and no longer holds
	/// iRedSponge.
	/// </summary>
	void iRedSponge_UseInv() {
		if (UsedMode(USE) && (cEgo.ActiveInventory == iKnife || cEgo.ActiveInventory == iCutters)) {
			Wait(25);
			cEgo.LoseInventory(iRedSponge);
			cEgo.AddInventory(iNoseSponge);
			SayBg("I carved a hole in it.");
		}
		else if (UsedMode(USE) && cEgo.ActiveInventory == iLipstick) {
			SayBg("It's already red.");
		}
		else Unhandled();
	}

	void iHoleSponge_Look() {
		SayBg("It's a sponge with a hole.");
	}
	
	/// <summary>
	/// This mirrors the red sponge for the blade-first path. Lipstick finishes the nose, while a
	/// blade is refused because the hole is already cut.
	/// </summary>
	void iHoleSponge_UseInv() {
		if (UsedMode(USE) && (cEgo.ActiveInventory == iKnife || cEgo.ActiveInventory == iCutters)) {
			SayBg("I already carved a hole in it.");
		}
		else if (UsedMode(USE) && cEgo.ActiveInventory == iLipstick) {
			Wait(20);
			cEgo.LoseInventory(iHoleSponge);
			cEgo.AddInventory(iNoseSponge);
			SayBg("Nice and red. Much better!");
		}
		else Unhandled();
	}

	/// <summary>
	/// Looking at the bundle is a one-way swap: iClothespins is removed and one iClothespin is
	/// added. iClothespins_Interact calls this method, so both verbs perform the swap.
	/// </summary>
	void iClothespins_Look() {
		cEgo.Say("I think I'll survive with just one clothespin...");
		cEgo.LoseInventory(iClothespins);
		Wait(20);
		cEgo.AddInventory(iClothespin);
		SayBg("There. I saved my favourite one.");
	}
	
	void iClothespins_Interact() {
		iClothespins_Look();
	}
	
	void iClothes_Interact() {
		SayBg("Not my size... or style.");
	}
	
	void iClothes_Look() {
		SayBg("Dry, clean and not my size.");
	}
	
	void iStoveNote_Look() {
		SayBg("It says, \"250^, 400^, 300^\".");
	}

	void iGobblesmack_Look() {
		cEgo.Say("It has the word /Gobblesmack/ written on it.");
		SayBg("Don't ask me what it means.");
	}

	/// <summary>
	/// Each document look sets its lookedAt flags before it tests inventoryCloseUpOpen. It has to,
	/// because the already-open path never reaches InventoryCloseUp, and the flags are what tell
	/// the open view which document is wanted. When the close-up is closed, InventoryCloseUp(2)
	/// sets the same four flags again.
	/// </summary>
	void iNewspaper_Look() {
		GBV._GBV.lookedAtNewspaper = true;
		GBV._GBV.lookedAtBudID = false;
		GBV._GBV.lookedAtFesterID = false;
		GBV._GBV.lookedAtShoppingList = false;

		if(GBV._GBV._rm.inventoryCloseUpOpen)
			GBV._GBV.changeInventoryCloseup = true;
		else
			InventoryCloseUp(2);
	}

	void iHorseshoe_Look() {
		SayBg("Something tells me this is no ordinary horseshoe.");
	}

	/// <summary>
	/// Swaps the photo on Bud's ID card and uses the card's Graphic as the record of which photo is
	/// on it. Bud's photo sets 800 and Fester's photo sets 1598. The photo taken off is handed back
	/// only when the card shows the other photo; from any other graphic the photo used is simply
	/// consumed. Trace: card at 1598, use iPhotoBud, then iPhotoBud is lost, iPhotoFester is added
	/// back and the Graphic becomes 800.
	/// </summary>
	void iBudsIDCard_UseInv() {
		if (UsedMode(USE) && cEgo.ActiveInventory == iPhotoBud) {
			cEgo.LoseInventory(iPhotoBud);
			Wait(10);
			if(iBudsIDCard.Graphic == 1598){
				cEgo.AddInventory(iPhotoFester);
			}
			iBudsIDCard.Graphic = 800;
			GBV._GBV.aPlace_photo.Play(name);
			// The visible-photo flag is written only while the close-up is open and showing Bud's
			// card (lookedAtBudID). With the close-up closed, only the Graphic records the change.
			if(GBV._GBV._rm.inventoryCloseUpOpen && GBV._GBV.lookedAtBudID){
				SetVariable("GBV._GBV.budPhotoVisible",true);
			}
			SayBg("I put Bud's photo back on his ID card.");
		}
		else if (UsedMode(USE) && cEgo.ActiveInventory == iPhotoFester) {
			cEgo.LoseInventory(iPhotoFester);
			Wait(10);
			if(iBudsIDCard.Graphic == 800){
				cEgo.AddInventory(iPhotoBud);
			}
			iBudsIDCard.Graphic = 1598;
			GBV._GBV.aPlace_photo.Play(name);
			if(GBV._GBV._rm.inventoryCloseUpOpen && GBV._GBV.lookedAtBudID){
				SetVariable("GBV._GBV.festerPhotoVisible",true);
			}
			SayBg("I put my photo on Bud's ID card.");
		}
		else Unhandled();
	}

	/// <summary>
	/// Same flow as the newspaper look, selecting Bud's ID, which is item 4 in InventoryCloseUp.
	/// </summary>
	void iBudsIDCard_Look() {

		GBV._GBV.lookedAtBudID = true;
		GBV._GBV.lookedAtFesterID = false;
		GBV._GBV.lookedAtNewspaper = false;
		GBV._GBV.lookedAtShoppingList = false;

		if(GBV._GBV._rm.inventoryCloseUpOpen)
			GBV._GBV.changeInventoryCloseup = true;
		else
			InventoryCloseUp(4);
	}

	void iPhotoFester_Look() {
		SayBg("Damn I'm ugly!");
	}

	void iPhotoBud_Look() {
		SayBg("Bud's even uglier than me!");
	}

	void iHandBottle_Look() {
		SayBg("The label says \"Stinky Gringo\".");
	}
	
	/// <summary>
	/// Open and close only answer with lines. The bottle is never opened, and any other mode goes
	/// to Unhandled.
	/// </summary>
	void iHandBottle_Mode8() {
		if (UsedMode(OPEN)) {
			SayBg("I'd rather keep the cap on.");
		}
		else if (UsedMode(CLOSE)) {
			SayBg("It is closed.");
		}
		else Unhandled();
	}

	void iBoostAMule_Look() {
		SayBg("A bottle of Boost-A-Mule.");
	}

	void iPocketWatch_Look() {
		SayBg("It's a silver pocket watch.");
	}
	
	void iClownNose_Look() {
		SayBg("Why don't they make these in other colors?");
	}

	/// <summary>
	/// The box's Graphic doubles as its state. Going by the lines shown, 1633 is the locked box and
	/// 1634 the empty, open one. A box with any other graphic gets no reply.
	/// </summary>
	void iDepositBox_Look() {
		if(iDepositBox.Graphic == 1633) 
			SayBg("It's Bud's locked safe deposit box.");
		else if(iDepositBox.Graphic == 1634) 
			SayBg("It's Bud's empty safe deposit box.");
	}

	/// <summary>
	/// Closing needs no key: from 1634 the graphic goes back to 1633 with a sound, and the locked
	/// text applies again. Opening without the key only ever gets a line; unlocking happens in
	/// iDepositBox_UseInv with iKey.
	/// </summary>
	void iDepositBox_Mode8() {
		if (UsedMode(OPEN)) {
			if(iDepositBox.Graphic == 1633)
				SayBg("I need a key to open this.");
			else if(iDepositBox.Graphic == 1634) 
				SayBg("It's already open!");
		} else if (UsedMode(CLOSE)) {
			if(iDepositBox.Graphic == 1633)
				SayBg("It's already closed!");
			else if (iDepositBox.Graphic == 1634){
				iDepositBox.Graphic = 1633;
				GBV._GBV.aDeposit_box_close.Play(name);
			}
		}
		else Unhandled();
	}
	
	/// <summary>
	/// The key turns 1633 into 1634. The license is handed out on the first opening only, guarded
	/// by festerGotLicense, so closing and reopening the box gives nothing new.
	/// </summary>
	void iDepositBox_UseInv() {
		if (UsedMode(USE) && cEgo.ActiveInventory == iKey) {
			if(iDepositBox.Graphic == 1633) {
				iDepositBox.Graphic = 1634;
				GBV._GBV.aDeposit_box_open.Play(name);
				if(!GBV._GBV.festerGotLicense){
					Wait(15);
					cEgo.Say("Let's see...");
					Wait(25);
					cEgo.AddInventory(iLicense);
					SetVariable("GBV._GBV.festerGotLicense", true);
					SayBg("It only had this paper inside.");
				}
			}
			else if(iDepositBox.Graphic == 1634) 
				SayBg("It's already open!");
		}
		
		// This is a separate if, not part of the key chain above, so it is tested after the key
		// branch. An item that is neither the key nor the license gets no reply.
		if (UsedMode(USE) && cEgo.ActiveInventory == iLicense) {
			SayBg("I don't want to put it back in.");
		}
	}
	
	void iKey_Look() {
		cEgo.Say("It's a key attached to a note that says \"Gobblesmack.\"");
		SayBg("What the heck does that mean?");
	}
	
	void iGun_UseInv() {
		if (UsedMode(USE) && cEgo.ActiveInventory == iBullet) {
			SayBg("I don't want to walk around with a loaded gun in my pants!");
		}
		else Unhandled();
	}
	
	void iGun_Look() {
		SayBg("It's so small I can hardly pull the trigger!");
	}
	
	void iBullet_Look() {
		SayBg("Totally bodacious!");
	}
	
	void iGoldTooth_Look() {
		SayBg("It's Wild Bill Hiccup's golden tooth.");
	}
	
	void iGloves_Look() {
		SayBg("These could be handy.");
	}
	
	void iGloves_Interact() {
		SayBg("My hands don't need heat protection right now.");
	}
	
	/// <summary>
	/// Shopping list look, which is item 1 in InventoryCloseUp. The queued gun and watch follow-ups
	/// also open the close-up on this item.
	/// </summary>
	void iShoppingList_Look() {
		GBV._GBV.lookedAtBudID = false;
		GBV._GBV.lookedAtFesterID = false;
		GBV._GBV.lookedAtNewspaper = false;
		GBV._GBV.lookedAtShoppingList = true;
		if(GBV._GBV._rm.inventoryCloseUpOpen)
			GBV._GBV.changeInventoryCloseup = true;
		else
			InventoryCloseUp(1);
	}

	/// <summary>
	/// Each OPEN hands out one iPill unless a pill is already held. iExpiredDrug itself is kept, so
	/// another pill can be taken once the first is gone.
	/// </summary>
	void iExpiredDrug_Mode8() {
		if (UsedMode(OPEN)) {
			if (cEgo.HasInventory(iPill))
				SayBg("I already have one pill out.");
			else {
				cEgo.Say("I'll take one pill out.");
				Wait(15);
				cEgo.AddInventory(iPill);
			}
		}
		else Unhandled();
	}

	void iExpiredDrug_Look() {
		cEgo.Say("'Effital - Anti-depressant'...");
		SayBg("Expired twenty years ago. That can't be good.");
	}

	void iDollars_Look() {
		SayBg("Two dollars. Not bad.");
	}
	
	/// <summary>
	/// The pin goes on and comes off only in room 7, toggled by isFesterWearingClothespin. Wearing
	/// it switches cEgo to view 54 with speech view 55. Taking it off first walks to 40,110, plays
	/// the same view-53 loop backwards and restores view 3 with speech view 4. Outside room 7 there
	/// is one line. Modes other than USE get no reply.
	/// </summary>
	void iClothespin_Interact() {

		if (UsedMode(USE)) {
			if (cEgo.Room == 7 && !GBV._GBV.isFesterWearingClothespin) {
				StartCutscene();
				cEgo.FaceLocation(351,93,eBlock);
				Wait(20);
				cEgo.LockView(53);
				cEgo.Animate(2,4,eOnce,eBlock);
				cEgo.UnlockView();
				cEgo.SpeechViewN = 55;
				cEgo.ChangeView(54);
				Wait(40);
				cEgo.Say("Ow.");
				SetVariable("GBV._GBV.isFesterWearingClothespin",true);
				EndCutscene();
			}
			else if (cEgo.Room == 7 && GBV._GBV.isFesterWearingClothespin) {
				StartCutscene();
				cEgo.Walk(40,110,eBlock);
				cEgo.FaceLocation(344,100,eBlock);
				cEgo.LockView(53);
				cEgo.Animate(2,4,eOnce,eBlock,eBackwards);
				cEgo.UnlockView();
				cEgo.SpeechViewN = 4;
				cEgo.ChangeView(3);
				SetVariable("GBV._GBV.isFesterWearingClothespin",false);
				cEgo.Say("Phew.");
				EndCutscene();
			}
			else if (cEgo.Room != 7) {
				SayBg("No need to use that here.");
			}
		}		
	}	
	
	void iClothespin_Look() {
		SayBg("A regular clothespin.");
	}	

	void iJar_Mode8() {
		if (UsedMode(OPEN)) {
			SayBg("There's nothing inside it, so why bother?");
		}
		else Unhandled();
	}

	void iJar_Look() {
		cEgo.Say("It's huge!");
		SayBg("And empty. What a waste.");
	}

	void iFish_Talk() {
		SayBg("Who's laughing now, eh?");
	}
	
	void iFish_Look() {
		SayBg("My personal weapon of mass destruction.");
	}
	
	void iFish_Mode8() {
		if (UsedMode(OPEN)) {
			SayBg("The time is not right.");
		}
		else if (UsedMode(CLOSE)) {
			SayBg("It's already shut tight.");
		}
		else Unhandled();
	}

	void iRope_Look() {
		SayBg("Nice and sturdy.");
	}

	void iCutters_Look() {
		SayBg("They're pretty sharp.");
	}
	
	void iCoin_Look() {
		cEgo.Say("Measely 20 cents.");
		SayBg("After all the trouble I went through!");
	}

	void iSponge_Look() {
		SayBg("It's round and small. And it sucks.");
	}
	
	void iSponge_UseInv() {
		if (UsedMode(USE) && cEgo.ActiveInventory == iLipstick) {
			Wait(20);
			cEgo.LoseInventory(iSponge);
			cEgo.AddInventory(iRedSponge);
			SayBg("Nice and red. Much better!");
		}
		else if (UsedMode(USE) && (cEgo.ActiveInventory == iKnife || cEgo.ActiveInventory == iCutters)) {
			Wait(25);
			cEgo.LoseInventory(iSponge);
			cEgo.AddInventory(iHoleSponge);
			SayBg("I carved a hole in it.");
		}
		else Unhandled();
	}

	void iCoupon_Look() {
		cEgo.Say("It's a coupon for the General Store...");
		SayBg("Looks like I can buy five dollars worth of stuff with this.");
	}
	
	void iString_Look() {
		SayBg("Thin, but strong.");
	}
	
	void iShovel_Look() {
		SayBg("It's a shovel, you dig?");
	}

	void iCash_Look() {
		SayBg("Two dollars and 20 cents.");
	}
	
	/// <summary>
	/// Plays one of three fart sounds at random. UnityEngine.Random.Range with int arguments
	/// excludes its upper bound, so Range(0,3) gives 0, 1 or 2 and each branch can be reached. The
	/// use counter grows on every call, and the remarks fire only at exactly 1 and 10. Uses 2 to 9
	/// and every use after the 10th play only the sound.
	/// </summary>
	void iWhoopie_Interact() {		
		int farts = UnityEngine.Random.Range(0,3);
		if(farts == 0){
			GBV._GBV.aFart1.Play(name);
			Wait(30);
		}
		else if(farts == 1){
			GBV._GBV.aFart2.Play(name);
			Wait(30);
		}
		else if(farts == 2){
			GBV._GBV.aFart3.Play(name);
			Wait(30);
		}
		GBV._GBV.timesUsedWhoopieCushion++;
		if(GBV._GBV.timesUsedWhoopieCushion == 1)
			SayBg("Tee hee.");
		else if(GBV._GBV.timesUsedWhoopieCushion == 10)
			SayBg("I'll never get tired of this.");
	}

	void iWhoopie_Look() {
		SayBg("I've always wanted one of these!");
	}
	
	void iFunnel_Look() {
		SayBg("This should come in handy.");
	}
	
	void iDonut_Look() {
		SayBg("Yummy.");
	}
	
	void iKnife_Look() {
		SayBg("Quite possibly the dullest knife ever to have existed.");
	}
	
	void iKnife_UseInv() {
		if (UsedMode(USE) && cEgo.ActiveInventory == iSponge) {
			Wait(25);
			cEgo.LoseInventory(iSponge);
			cEgo.AddInventory(iHoleSponge);
			SayBg("I carved a hole in it.");
		}
		else if (UsedMode(USE) && cEgo.ActiveInventory == iRedSponge) {
			Wait(25);
			cEgo.LoseInventory(iRedSponge);
			cEgo.AddInventory(iNoseSponge);
			SayBg("I carved a hole in it.");
		}
		else if (UsedMode(USE) && (cEgo.ActiveInventory == iNoseSponge || cEgo.ActiveInventory == iHoleSponge)) {
			SayBg("I already carved a hole in it.");
		}
		else Unhandled();
	}
	
	/// <summary>
	/// Fester's ID look, which is item 3 in InventoryCloseUp. It is the counterpart of
	/// iIDCard_UseInv, which may have changed the card's Graphic.
	/// </summary>
	void iIDCard_Look() {
		GBV._GBV.lookedAtFesterID = true;
		GBV._GBV.lookedAtNewspaper = false;
		GBV._GBV.lookedAtBudID = false;
		GBV._GBV.lookedAtShoppingList = false;
		
		
		if(GBV._GBV._rm.inventoryCloseUpOpen)
			GBV._GBV.changeInventoryCloseup = true;
		else
			InventoryCloseUp(3);
	}
	
	/// <summary>
	/// Only Fester's own photo can go on this card. It consumes the photo and sets Graphic 3, the
	/// value cDman_UseInv and cBankClerk_UseInv check before they accept the card. Unlike Bud's
	/// card, no photo is handed back.
	/// </summary>
	void iIDCard_UseInv() {
		if (UsedMode(USE) && cEgo.ActiveInventory == iPhotoBud) {
			SayBg("I don't think I need to put Bud's photo on my ID card.");
		}
		else if (UsedMode(USE) && cEgo.ActiveInventory == iPhotoFester) {
			cEgo.LoseInventory(iPhotoFester);
			iIDCard.Graphic = 3;
			GBV._GBV.aPlace_photo.Play(name);
			if(GBV._GBV._rm.inventoryCloseUpOpen && GBV._GBV.lookedAtFesterID){
				SetVariable("GBV._GBV.festerPhotoVisible",true);
			}
		}
		else Unhandled();
	}

	void iBottle_Look() {
		SayBg("It's empty.");
	}

	void iPill_Look() {
		SayBg("There's no way I'm putting that in my mouth.");
	}

	void iFishCookie_Look() {
		SayBg("Yech. Ain't tastin' it.");
	}

	void iHerbs_Look() {
		SayBg("Nice herbs.");
	}

	// ********** CHARACTERS **********

	void cPhotog_Talk() {
		// The approach pattern used throughout this section: MovePlayer with the stand spot, then
		// MonkeyJob, then the scene, then EndMovePlayer. The cutscene here opens and closes inside
		// that bracket.
		MovePlayer(112,137);
		MonkeyJob();
		StartCutscene();
		cEgo.FaceLocation(0,137,eBlock);
		cEgo.Say("Nice camera.");
		cPhotog.Say("Who goes there?");
		EndCutscene();
		EndMovePlayer();		
	}
	
	void cPhotog_Look() {
		cEgo.FaceCharacter(cPhotog);
		SayBg("He's old and wrinkly.");
	}

	/// <summary>
	/// Mode9 handlers only walk cEgo to the same stand spot the character's Talk handler uses and
	/// turn him toward the character. No flags change.
	/// </summary>
	void cPianoplayer_Mode9() {
		MovePlayer(314,106);
		MonkeyJob();
		cEgo.FaceLocation(386,89);
		EndMovePlayer();	
	}
	
	void cPianoplayer_Look() {
		cEgo.FaceLocation(341,87);
		SayBg("He's kicking the jams out of that piano!");
	}

	void cPianoplayer_Talk() {
		MovePlayer(314,106);
		MonkeyJob();
		cEgo.FaceLocation(386,89);
		StartCutscene();

		// The four exchanges rotate through pianoPlayerDialogueCycle: 0→1→2→3→0. Each branch
		// writes the next value, and the chain is else-if, so exactly one exchange plays per talk.
		// Example: at cycle 2 the pianist is locked to view 8 for 50 ticks, then unlocked, and the
		// cycle becomes 3. A value outside 0 to 3 plays nothing and is not reset.
		if(GBV._GBV.pianoPlayerDialogueCycle == 3) {
			cEgo.Say("Pump up the volume!");
			cPianoplayer.Say("You're strange, stranger.");
			SetVariable("GBV._GBV.pianoPlayerDialogueCycle",0);
		}
		else if(GBV._GBV.pianoPlayerDialogueCycle == 2) {
			cEgo.Say("I bet you couldn't play like that with just one finger!");
			cPianoplayer.Say("Ha!");
			Wait(5);
			cPianoplayer.Say("I can play like this with no fingers at all!");
			cPianoplayer.Say("Hands free!");
			cPianoplayer.Say("Check this out, baby!");
			cPianoplayer.LockView(8);
			Wait(50);
			cEgo.Say("Woah!");
			Wait(20);
			cPianoplayer.UnlockView();
			Wait(10);
			cEgo.Say("But... how?");
			cPianoplayer.Say("Ever heard of playback?");
			SetVariable("GBV._GBV.pianoPlayerDialogueCycle",3);
		}
		else if(GBV._GBV.pianoPlayerDialogueCycle == 1) {
			cEgo.Say("Play it again, Sam!");
			cPianoplayer.Say("Who's Sam?");
			SetVariable("GBV._GBV.pianoPlayerDialogueCycle",2);
		}
		else if(GBV._GBV.pianoPlayerDialogueCycle == 0) {
			cEgo.Say("Play that funky music, white boy!");
			cPianoplayer.Say("Say what?");
			SetVariable("GBV._GBV.pianoPlayerDialogueCycle",1);
		}
			
		EndCutscene();
		EndMovePlayer();
	}

	void cLance_Mode9(){
		MovePlayer(227,114);
		MonkeyJob();
		cEgo.FaceLocation(319,111);
		EndMovePlayer();
	}
	
	void cLance_Look() {
		cEgo.FaceLocation(289,94);
		cEgo.Say("They say black makes you look thinner.");
		SayBg("I oughta try it sometime too.");
	}

	/// <summary>
	/// Works in two stages, keyed on timesTalkedWithBob. At 0, the first visit plays the
	/// introduction and sets talkedWithBob, and later visits get a short reply. Both restore
	/// Lance's idle view (13,10), which was cleared with SetIdleView(-1,0) at the top. At 1, dBob1
	/// opens after its options have been adjusted.
	/// </summary>
	void cLance_Talk() {
		MovePlayer(227,114);
		MonkeyJob();
		cEgo.FaceLocation(319,111);
		cLance.SetIdleView(-1,0);
		
		if(GBV._GBV.timesTalkedWithBob == 0) {
			if(!GBV._GBV.talkedWithBob) {
				StartCutscene();
				GUIOff(0);
				GUIOff(1);
				cLance.SpeechViewN = 20;
	
				GUIOff(0);
				GUIOff(1);
				cEgo.Say("Hey there.");
				cLance.Say("Hmmm?");
				cEgo.Say("Enjoying your drink?");
				cLance.Say("Mmm-hmm.");
				cEgo.Say("Nice.");
				cLance.SpeechViewN = 14;
				cLance.Say("Quite.");
				Wait(50);
				cLance.Say("Say...");
				cLance.Say("You haven't seen a pocket watch around, have you?");
				cEgo.Say("Well, no. I actually just came into town.");
				cLance.Say("Ah.");
				cLance.Say("Nevermind then.");
				SetVariable("GBV._GBV.talkedWithBob",true);
				cLance.SetIdleView(13,10);
				EndCutscene();
				GUIOn(0);
				GUIOn(1);

			}
			else if(GBV._GBV.talkedWithBob) {
				StartCutscene();
				cEgo.Say("Still enjoying your drink?");
				cLance.Say("Err, yes.");
				cEgo.Say("Good for you.");
				cLance.SetIdleView(13,10);
				EndCutscene();
			}
		}
		else if(GBV._GBV.timesTalkedWithBob == 1) {
			StartCutscene();
			GUIOff(0);
			GUIOff(1);
			cEgo.Say("What's up, Lance?");
			cLance.Say("Not much.");
			// Each clue the player can report but has not reported yet swaps one dBob1 option for
			// its partner: watch 1→8, gun 3→9, ammo 4→10 and the woken Martha 5→6. For the three
			// items, cLance_UseInv turns both options of the pair off once the clue is shown, so a
			// reported item leaves no option behind.
			if(cEgo.HasInventory(iPocketWatch) && !GBV._GBV.lanceKnowsAboutWatch){
				dBob1.SetOptionState(1, eOptionOff);
				dBob1.SetOptionState(8, eOptionOn);
			}
			if(cEgo.HasInventory(iGun) && !GBV._GBV.lanceKnowsAboutGun){
				dBob1.SetOptionState(3, eOptionOff);
				dBob1.SetOptionState(9, eOptionOn);
			}
			if(cEgo.HasInventory(iBullet) && !GBV._GBV.lanceKnowsAboutAmmo){
				dBob1.SetOptionState(4, eOptionOff);
				dBob1.SetOptionState(10, eOptionOn);
			}
			if(GBV._GBV.room1_hasFesterWokenUpMartha && !GBV._GBV.lanceKnowsAboutRide){
				dBob1.SetOptionState(5, eOptionOff);
				dBob1.SetOptionState(6, eOptionOn);
			}
			EndCutscene();
			dBob1.StartDialog();
		}
		
		EndMovePlayer();
	}
	
	/// <summary>
	/// Showing the watch, gun or bullet reports that clue once. It sets the clue's lanceKnowsAbout
	/// flag and turns off both of its dBob1 options; later attempts only get a line. The watch is
	/// actually handed over: object 2 shows it in cEgo's hand, and iPocketWatch leaves the
	/// inventory.
	/// </summary>
	void cLance_UseInv() {
		if(cEgo.ActiveInventory == iPocketWatch) {
			if(!GBV._GBV.lanceKnowsAboutWatch){
				StartCutscene();
				cEgo.Walk(227,114,eBlock);
				cEgo.FaceLocation(319,111);
				cLance.SetIdleView(-1,0);
				cEgo.Say("Is this your pocket watch?");
				cEgo.Walk(261,105,eBlock);
				cEgo.FaceLocation(261,300,eBlock);
				cEgo.LockView(FESTERHANDMID);
				ObjectOn(2);
				cEgo.LoseInventory(iPocketWatch);
				Wait(15);
				cEgo.UnlockView();
				cEgo.Walk(227,114,eBlock);
				cEgo.FaceLocation(319,111);
				
				Wait(10);
				cLance.Say("Why, yes. It is. Dammit.");
				cEgo.Say("Dammit? Aren't you pleased?");
				cLance.Say("I was convinced you wouldn't find it.");
				cLance.Say("But I'm a man of my word...");
				cLance.Say("I suppose I have to help you get to Gold Valley.");
				EndCutscene();
				// Object 2 is hidden and Lance's take-watch animation plays only after
				// EndCutscene. His idle view (13,10) is restored after the option changes.
				ObjectOff(2);
				cLance.LockView(BOBTAKEWATCH);
				cLance.Animate(0,6,eOnce,eBlock);
				cLance.UnlockView();
				dBob1.SetOptionState(1, eOptionOff);
				dBob1.SetOptionState(8, eOptionOff);
				cLance.SetIdleView(13,10);
				SetVariable("GBV._GBV.lanceKnowsAboutWatch",true);
			}
			else if(GBV._GBV.lanceKnowsAboutWatch){
				SayBg("I don't think he needs to see it again.");
			}
		}
		else if(cEgo.ActiveInventory == iGun) {
			if(!GBV._GBV.lanceKnowsAboutGun){
				StartCutscene();
				cEgo.Walk(227,114,eBlock);
				cEgo.FaceLocation(319,111);
				cLance.SetIdleView(-1,0);
				cEgo.Say("I've got a gun!");
				cLance.Say("Bravo.");
				Wait(25);
				cLance.Say("You know how to use it, right?");
				Wait(15);
				cEgo.SpeechView = SCRATCH;
				cEgo.Say("Well, I've seen my brother fire a gun... once.");
				Wait(25);
				cEgo.Say("When I was five.");
				cEgo.SpeechView = VIEW4;
				Wait(15);
				cLance.Say("That's, umm, fantastic.");
				Wait(15);
				EndCutscene();
				dBob1.SetOptionState(3, eOptionOff);
				dBob1.SetOptionState(9, eOptionOff);
				cLance.SetIdleView(13,10);
				SetVariable("GBV._GBV.lanceKnowsAboutGun",true);
			}
			else if(GBV._GBV.lanceKnowsAboutGun){
				SayBg("I already told him about the gun.");
			}
		}
		else if(cEgo.ActiveInventory == iBullet) {
			if(!GBV._GBV.lanceKnowsAboutAmmo){
				StartCutscene();
				cEgo.Walk(227,114,eBlock);
				cEgo.FaceLocation(319,111);
				cLance.SetIdleView(-1,0);
				cEgo.Say("I've got ammo!");
				cEgo.SpeechView = SCRATCH;
				cEgo.Say("Well, AN ammo, to be exact.");
				cEgo.SpeechView = VIEW4;
				cLance.Say("Ah. Well. I suppose that'll have to do.");
				EndCutscene();
				dBob1.SetOptionState(4, eOptionOff);
				dBob1.SetOptionState(10, eOptionOff);
				cLance.SetIdleView(13,10);
				SetVariable("GBV._GBV.lanceKnowsAboutAmmo",true);
			}
			else if(GBV._GBV.lanceKnowsAboutAmmo){
				SayBg("I already told him about the ammo.");
			}
		}	
		else Unhandled();
		
		// Runs after every branch, including Unhandled, so the ending starts on whichever use
		// completes the set. lanceKnowsAboutRide is not written in this handler, so the ending can
		// begin here only if that flag was already set.
		if(GBV._GBV.lanceKnowsAboutAmmo && GBV._GBV.lanceKnowsAboutGun && GBV._GBV.lanceKnowsAboutWatch && GBV._GBV.lanceKnowsAboutRide){
			cLance.SetIdleView(-1,0);
			EpisodeEnding();
		}
	}
	
	
	/// <summary>
	/// Release check for the wait below: it calls stopBlocking for this script as soon as cMeanie
	/// is no longer in view 19. The list parameter is not read.
	/// </summary>
	void WaitForMeanieView(List<string> pram) {
		if (cMeanie.View != 19)
			ScriptManager._sm.stopBlocking(name);
	}
	
	/// <summary>
	/// Registers the check above with addScriptEventWhileFunction under the string
	/// "WaitForMeanieView", which matches that method's name.
	/// </summary>
	void WaitForMeanieView() {
		ScriptManager._sm.addScriptEventWhileFunction("WaitForMeanieView",name,_dummyParam);
	}

	void cMeanie_Mode9() {
		MovePlayer(174,118);
		MonkeyJob();
		cEgo.FaceLocation(86,111);
		EndMovePlayer();
	}

	void cMeanie_Look() {
		cEgo.FaceLocation(128,96);
		SayBg("He sure is mean looking.");
	}

	/// <summary>
	/// Registers the view wait before either dialog starts. The first talk sets
	/// hasFesterTalkedWithMeanie before dMeanguy2 opens, so every later talk takes the dMeanguy1
	/// path with its greeting. Both paths clear Meanie's idle view and switch off GUIs 0 and 1;
	/// this handler does not switch them back on.
	/// </summary>
	void cMeanie_Talk() {
		MovePlayer(174,118);
		MonkeyJob();
		cEgo.FaceLocation(86,111);
		WaitForMeanieView();

		if(!GBV._GBV.hasFesterTalkedWithMeanie){			
				GUIOff(0);
				GUIOff(1);
			SetVariable("GBV._GBV.hasFesterTalkedWithMeanie",true);
			cMeanie.SetIdleView(-1, 0);
			dMeanguy2.StartDialog();
		}
		else if(GBV._GBV.hasFesterTalkedWithMeanie){
			GUIOff(0);
			GUIOff(1);
			cEgo.Say("Hi, again.");
			cMeanie.SetIdleView(-1, 0);
			dMeanguy1.StartDialog();
		}
		EndMovePlayer();
	}
	
	void cAngryfella_Mode9() {
		MovePlayer(153,106);
		MonkeyJob();
		cEgo.FaceLocation(153,19);
		EndMovePlayer();
	}

	void cAngryfella_Look() {
		cEgo.FaceLocation(166,78);
		SayBg("Someone needs to cheer this guy up.");
	}

	/// <summary>
	/// A fixed exchange that reads and sets no flags. cEgo waits 80 ticks for an answer, turns
	/// away, and the snub line plays after the cutscene ends.
	/// </summary>
	void cAngryfella_Talk() {
		MovePlayer(153,106);
		MonkeyJob();
		StartCutscene();
		cEgo.FaceLocation(153,19);
		cEgo.Say("Hi! My name's Fester. What's yours?");
		Wait(80);
		cEgo.FaceLocation(167,168);
		EndCutscene();
		SayBg("Hmph!");

		EndMovePlayer();
	}

	void cBartend_Mode9() {
		MovePlayer(117,112);
		MonkeyJob();
		cEgo.FaceLocation(2,76);
		EndMovePlayer();
	}

	void cBartend_Look() {
		cEgo.FaceLocation(88,74);
		// Look and Talk both key off cBartend.RealName, but on different strings. Look treats
		// exactly "Al" as known. Talk treats exactly "bartender" as not yet met, so any other name
		// gets the repeat greeting in Talk.
		if(cBartend.RealName != "Al") {
			SayBg("Judging by his location, he must be the bartender.");
		}
		else if(cBartend.RealName == "Al") {
			SayBg("He's Al, the bartender.");
		}
	}

	void cBartend_Talk() {
		MovePlayer(117,112);
		MonkeyJob();
		cEgo.FaceLocation(2,76);
		GUIOff(0);
		GUIOff(1);

		if (cBartend.RealName == "bartender") {
			StartCutscene();
			Wait(10);
			cEgo.Say("The name's Mudd. Fester Mudd.");
			Wait(80);
			cEgo.SpeechViewN = 31;
			cEgo.Say("What's yours?");
			cEgo.SpeechViewN = 4;
			cBartend.Say("Al. What can I get you?");
			cEgo.Say("Actually I'm kinda broke.");
			cBartend.Say("What the hell are you doing in my saloon then?");
			cEgo.SpeechViewN = 30;
			cEgo.Say("Ummm.");
			cEgo.SpeechViewN = 4;
			Wait(25);
			cEgo.Say("What I meant to say is that I'd like to browse for a while.");
			EndCutscene();
		}
		else {
			StartCutscene();
			cEgo.Say("It's me again, Al. Fester.");
			cBartend.Say("Yeah?");
			EndCutscene();
		}
		
		Wait(1);
		
		// Option 2 of dBartender is switched on once festerKnowsAboutStinkyGringo is set. That
		// flag is written when the prisoner makes his request in cPrisoner_Talk.
		if(GBV._GBV.festerKnowsAboutStinkyGringo){			
			dBartender.SetOptionState(2, eOptionOn);
		}
		
		dBartender.StartDialog();

		EndMovePlayer();
	}

	void cPharm_Mode9() {
		MovePlayer(151,120);
		MonkeyJob();
		cEgo.FaceLocation(310,95,eBlock);
		EndMovePlayer();
	}

	void cPharm_Look() {
		cEgo.FaceLocation(163,81,eBlock);
		SayBg("He's old.");
	}

	/// <summary>
	/// Handles giving the herbs, the expired drug or pill, the gold tooth, the fish and the
	/// Boost-A-Mule; anything else goes to Unhandled. cPharm_Talk plays the same herb delivery
	/// whenever the herbs are merely held, so the two copies stay consistent only if they are
	/// edited together.
	/// </summary>
	void cPharm_UseInv() {		
		if (cEgo.ActiveInventory == iHerbs) {
			MovePlayer(151,120);
			MonkeyJob();
			StartCutscene();
			GUIOff(0);
			GUIOff(1);
			cPharm.UnlockView();
			cEgo.FaceLocation(147,4,eBlock);
			cEgo.Say("Here you go.");
			cEgo.LockView(16);
			Wait(15);
			ObjectOn(1);
			cEgo.LoseInventory(iHerbs);
			Wait(15);
			cEgo.UnlockView();
			cEgo.Walk(130,120,eBlock);
			cEgo.FaceLocation(310,95);
			cPharm.Say("Thank you very much!");
			cPharm.FaceLocation(162,194,eBlock);
			cPharm.LockView(48);
			ObjectOff(1);
			cPharm.Animate(0,5,eOnce,eBlock);
			cPharm.UnlockView();
			cEgo.SpeechViewN = 31;
			cEgo.Say("I see now why you didn't fancy gettin' them yourself.");
			cEgo.SpeechViewN = 4;
			cPharm.Say("Ah, the farting fish...");
			cPharm.Say("I actually tried pouring Gas-B-Gone into the lake once.");
			cPharm.Say("Didn't seem to have any effect though. I guess it only works for people!");
			cPharm.LockView(47);
			cPharm.FaceLocation(162,194,eBlock);
			cPharm.Animate(0,5,eOnce,eNoBlock);
			cPharm.SayBackground("Anyway, here's your reward.");
			Wait(30);
			cEgo.LockView(49);
			Wait(25);
			// The reward merges with the 20-cent iCoin when it is held. Without the coin, the
			// player gets iDollars, two dollars by its Look line. With the coin, the coin is
			// removed and iCash is added, which its Look line gives as two dollars and 20 cents.
			if(!cEgo.HasInventory(iCoin))
				cEgo.AddInventory(iDollars);
			else if(cEgo.HasInventory(iCoin)){
				cEgo.AddInventory(iCash);
				cEgo.LoseInventory(iCoin);
			}
			cEgo.UnlockView();
			Wait(20);
			cPharm.UnlockView();
			cPharm.FaceLocation(3,81,eBlock);
			cEgo.Say("Thanks!");
			GUIOn(0);
			GUIOn(1);
			EndCutscene();
			// Option 3 of dPharmacist is switched off once the herbs are delivered, so it cannot
			// be offered again.
			dPharmacist.SetOptionState(3, eOptionOff);
			EndMovePlayer();
		}
		else if (cEgo.ActiveInventory == iExpiredDrug || cEgo.ActiveInventory == iPill) {
			MovePlayer(130,120);
			MonkeyJob();
			StartCutscene();
			cEgo.FaceLocation(310,95,eBlock);
			cPharm.UnlockView();
			cPharm.Say("Where did you get that?");
			cEgo.Say("From the trashbin outside.");
			cPharm.Say("Oh. Well, I hope you're not planning on using it.");
			cPharm.Say("It might have unpredictable effects.");
			EndCutscene();

			EndMovePlayer();
		}
		else if (cEgo.ActiveInventory == iGoldTooth) {
			MovePlayer(130,120);
			MonkeyJob();
			StartCutscene();
			GUIOff(0);
			GUIOff(1);

			// The first offer of the tooth plays the full appraisal and sets
			// hasFesterOfferedTooth; later offers just ask the price again. Either way, a trade
			// happens only when isFesterAwareOfBoostAMule is set. Then iBoostAMule is added,
			// iGoldTooth is lost and hasFesterBoughtBoostAMule is set. Otherwise the tooth stays
			// with the player and can be offered again.
			if(!GBV._GBV.hasFesterOfferedTooth){
				SetVariable("GBV._GBV.hasFesterOfferedTooth",true);
				cPharm.UnlockView();
				cEgo.FaceLocation(300,120,eBlock);

				if(GBV._GBV.lookedAtGoldSign)
					cEgo.Say("So, you accept gold as payment?");
				else if(!GBV._GBV.lookedAtGoldSign)
					cEgo.Say("Do you accept gold as payment?");

				cPharm.Say("Sure! Let's see what you got.");
				cEgo.LockView(FESTSHOWTOOTH);
				Wait(25);
				cPharm.Say("Nice! Did it hurt to get it out?");
				cEgo.SpeechView = FESTTOOTHTALK;
				cEgo.Say("Well, I, uh... Yeah, sure. It was quite painful.");
				cEgo.SpeechView = VIEW4;
				cEgo.UnlockView();

				cPharm.Say("I could exchange that for about... Twenty-five dollars.");
				cPharm.Say("Do you already have a product in mind?");

				if(GBV._GBV.isFesterAwareOfBoostAMule){
					cEgo.Say("I suppose I could use Boost-A-Mule.");
					cEgo.Say("My mule's totally out of steam.");
					cPharm.Say("Splendid! Let me just get you one from the stock...");
					cPharm.LockView(PHARMGETBOOST);
					cPharm.Animate(0,6,eOnce,eBlock);
					cPharm.SpeechView = PHARMBOOSTALK;
					cPharm.Say("Here you go!");
					cPharm.SpeechView = PHARMACISTTALK;
					cEgo.Walk(151,120,eBlock);
					cEgo.FaceLocation(151,0,eBlock);
					cEgo.LockView(FESTERHANDMID);
					Wait(20);
					cEgo.AddInventory(iBoostAMule);
					cEgo.UnlockView();
					cPharm.UnlockView();
					cEgo.Say("Thanks!");
					Wait(8);
					cEgo.Say("Here's the tooth.");
					cEgo.LockView(FESTERHANDMID);
					cPharm.LockView(PHARMTAKTOOTH);
					Wait(15);
					cEgo.LoseInventory(iGoldTooth);
					cEgo.UnlockView();
					cPharm.Animate(0,6,eOnce,eBlock);
					cPharm.UnlockView();
					cPharm.Say("Thank you very much!");
					SetVariable("GBV._GBV.hasFesterBoughtBoostAMule",true);
				}
				else if(!GBV._GBV.isFesterAwareOfBoostAMule){
					cEgo.Say("Not really, no.");
					cPharm.Say("Have a look around and see if you find something that you need.");
				}
			}
			else if(GBV._GBV.hasFesterOfferedTooth){
				cPharm.UnlockView();
				cEgo.FaceLocation(300,120,eBlock);
				cEgo.SpeechView = FESTTOOTHTALK;
				cEgo.Say("How much did you say you can exchange this tooth for?");
				cEgo.SpeechView = VIEW4;
				cPharm.Say("Twenty-five dollars. Do you already have a product in mind?");

				if(GBV._GBV.isFesterAwareOfBoostAMule){
					cEgo.Say("I suppose I could use Boost-A-Mule.");
					cEgo.Say("My mule's totally out of steam.");
					cPharm.Say("Splendid! Let me just get you one from the stock...");
					cPharm.LockView(PHARMGETBOOST);
					cPharm.Animate(0,6,eOnce,eBlock);
					cPharm.SpeechView = PHARMBOOSTALK;
					cPharm.Say("Here you go!");
					cPharm.SpeechView = PHARMACISTTALK;
					cEgo.Walk(151,120,eBlock);
					cEgo.FaceLocation(151,0,eBlock);
					cEgo.LockView(FESTERHANDMID);
					Wait(20);
					cEgo.AddInventory(iBoostAMule);
					cEgo.UnlockView();
					cPharm.UnlockView();
					cEgo.Say("Thanks!");
					Wait(8);
					cEgo.Say("Here's the tooth.");
					cEgo.LockView(FESTERHANDMID);
					cPharm.LockView(PHARMTAKTOOTH);
					Wait(15);
					cEgo.LoseInventory(iGoldTooth);
					cEgo.UnlockView();
					cPharm.Animate(0,6,eOnce,eBlock);
					cPharm.UnlockView();
					cPharm.Say("Thank you very much!");
					SetVariable("GBV._GBV.hasFesterBoughtBoostAMule",true);
				}
				else if(!GBV._GBV.isFesterAwareOfBoostAMule){
					cEgo.Say("I think I need to browse a bit more.");
					cPharm.Say("Be my guest.");
				}
			}

			// The GUIs come back on and the cutscene ends for every tooth outcome, whether or not
			// a trade took place.
			GUIOn(0);
			GUIOn(1);
			EndCutscene();
			EndMovePlayer();

		}
		else if (cEgo.ActiveInventory == iFish) {
			// The fish and the Boost-A-Mule only get refusal lines, with no approach walk.
			cEgo.FaceLocation(161,76,eBlock);
			SayBg("I don't think he would appreciate that.");
		}
		else if (cEgo.ActiveInventory == iBoostAMule) {
			cEgo.FaceLocation(161,76,eBlock);
			SayBg("No, I'm not giving it back. I need it!");
		}
		else Unhandled();
	}

	/// <summary>
	/// Holding the herbs makes talking deliver them, using the same reward logic as cPharm_UseInv.
	/// Without the herbs, timesTalkedWithPharmacist picks the scene. At 0 the introduction plays
	/// and the count moves to 1, written both before and after the scene. At 1 there is a short
	/// greeting. Both open dPharmacist; any other count produces nothing.
	/// </summary>
	void cPharm_Talk() {
		if(cEgo.HasInventory(iHerbs)) {
			MovePlayer(151,120);
			MonkeyJob();
			StartCutscene();
			GUIOff(0);
			GUIOff(1);
			cPharm.FaceLocation(51,74);
			cEgo.FaceLocation(310,95,eBlock);
			cPharm.UnlockView();
			cEgo.FaceLocation(147,4,eBlock);
			cEgo.Say("Here you go.");
			cEgo.LockView(16);
			Wait(15);
			ObjectOn(1);
			cEgo.LoseInventory(iHerbs);
			Wait(15);
			cEgo.UnlockView();
			cEgo.Walk(130,120,eBlock);
			cEgo.FaceLocation(310,95);
			cPharm.Say("Thank you very much!");
			cPharm.FaceLocation(162,194,eBlock);
			cPharm.LockView(48);
			ObjectOff(1);
			cPharm.Animate(0,5,eOnce,eBlock);
			cPharm.UnlockView();
			cEgo.SpeechViewN = 31;
			cEgo.Say("I see now why you didn't fancy gettin' them yourself.");
			cEgo.SpeechViewN = 4;
			cPharm.Say("Ah, the farting fish...");
			cPharm.Say("I actually tried pouring Gas-B-Gone into the lake once.");
			cPharm.Say("Didn't seem to have any effect though. I guess it only works for people!");
			cPharm.LockView(47);
			cPharm.FaceLocation(162,194,eBlock);
			cPharm.Animate(0,5,eOnce,eNoBlock);
			cPharm.SayBackground("Anyway, here's your reward.");
			Wait(30);
			cEgo.LockView(49);
			Wait(25);
			if(!cEgo.HasInventory(iCoin))
				cEgo.AddInventory(iDollars);
			else if(cEgo.HasInventory(iCoin)){
				cEgo.AddInventory(iCash);
				cEgo.LoseInventory(iCoin);
			}
			cEgo.UnlockView();
			Wait(20);
			cPharm.UnlockView();
			cPharm.FaceLocation(3,81,eBlock);
			cEgo.Say("Thanks!");
			Wait(10);
			GUIOn(0);
			GUIOn(1);
			EndCutscene();
			dPharmacist.SetOptionState(3, eOptionOff);
			EndMovePlayer();
		}
		else if(!cEgo.HasInventory(iHerbs)) {
			if(GBV._GBV.timesTalkedWithPharmacist == 0) {
				MovePlayer(130,120);
				MonkeyJob();
				StartCutscene();
				cPharm.FaceLocation(51,74);
				cEgo.FaceLocation(310,95,eBlock);
				cPharm.UnlockView();
				SetVariable("GBV._GBV.timesTalkedWithPharmacist",1);

				GUIOff(0);
				GUIOff(1);
				Wait(10);
				cEgo.SpeechView = HANDOUT;
				cEgo.Say("You must be Doug.");
				Wait(5);
				cPharm.Say("That's right, stranger! How'd you know that?");
				cEgo.SpeechView = VIEW4;
				Wait(15);
				cEgo.Say("Well... The sign out front says \"Doug Store.\"");
				Wait(25);
				cPharm.Say("What? It does?");
				Wait(20);
				cEgo.Say("Err... Yeah.");
				Wait(42);
				cPharm.Say("Then that's a typo! It's supposed to say \"Drug Store.\"");
				Wait(15);
				cPharm.Say("I guess I was daydreaming when I painted the sign...");
				Wait(5);
				cPharm.SpeechViewN = 38;
				cPharm.Say("Never noticed that before. Thanks for the heads up!");
				cPharm.SpeechViewN = 37;
				Wait(12);
				cEgo.SpeechView = SCRATCH;
				cEgo.Say("You're welcome, I guess.");
				cEgo.SpeechView = VIEW4;
				Wait(30);

				SetVariable("GBV._GBV.timesTalkedWithPharmacist",1);
				EndCutscene();
				dPharmacist.StartDialog();
				EndMovePlayer();
			}
			else if(GBV._GBV.timesTalkedWithPharmacist == 1) {
				MovePlayer(130,120);
				MonkeyJob();
				StartCutscene();
				cPharm.FaceLocation(51,74);
				cEgo.FaceLocation(310,95,eBlock);
				cPharm.UnlockView();
				cEgo.Say("Hi, again.");
				cPharm.SpeechViewN = 38;
				cPharm.Say("Can I get you anything?");
				cPharm.SpeechViewN = 37;
				GUIOff(0);
				GUIOff(1);
				Wait(8);
				EndCutscene();
				dPharmacist.StartDialog();
				EndMovePlayer();
			}
		}
	}

	/// <summary>
	/// hasFesterWalkedCloseToDog switches every dog reply in these handlers from innocent wording
	/// to wary wording.
	/// </summary>
	void cDoggie_Look() {
		cEgo.FaceLocation(166,120);
		if(GBV._GBV.hasFesterWalkedCloseToDog)
			SayBg("Awww, what a cute, cuddly little... killing machine.");
		else if(!GBV._GBV.hasFesterWalkedCloseToDog)
			SayBg("Awww, what a cute, cuddly little doggie.");
	}

	/// <summary>
	/// The knife only gets a line, and the line depends on the same dog flag. Any other item goes
	/// to Unhandled.
	/// </summary>
	void cDoggie_UseInv() {
		if (cEgo.ActiveInventory == iKnife) {
			if(GBV._GBV.hasFesterWalkedCloseToDog) {
				cEgo.Say("Wouldn't that be a bit too extreme?");
				Wait(50);
				SayBg("Besides, the knife's too dull.");
			}
			else if (!GBV._GBV.hasFesterWalkedCloseToDog)
				SayBg("Why would I want to do that?");
		}
		else Unhandled();
	}
	
	/// <summary>
	/// Kick and move get lines chosen by the dog flag. cEgo faces the dog first, even when the mode
	/// ends in Unhandled.
	/// </summary>
	void cDoggie_Mode8() {
		cEgo.FaceLocation(166,120);
		if (UsedMode(KICK)) {
			if(GBV._GBV.hasFesterWalkedCloseToDog){
				cEgo.Say("One amputated leg coming right up!");
				SayBg("Or maybe not.");
			}
			else if(!GBV._GBV.hasFesterWalkedCloseToDog)
				SayBg("Why would I want to do that?");
		}
		else if (UsedMode(MOVE)){
			if(GBV._GBV.hasFesterWalkedCloseToDog){
				SayBg("I'd prefer to keep all my fingers attached, thank you.");
			}
			else if(!GBV._GBV.hasFesterWalkedCloseToDog)
				SayBg("Why would I want to do that?");
		}
		else Unhandled();
	}

	/// <summary>
	/// Region 1 is disabled only while cEgo walks up to 240,125 and the dog growls with sound 4. It
	/// is enabled again before the closing line, so it is back on before the cutscene ends.
	/// </summary>
	void cDoggie_Talk() {
		StartCutscene();
		DisableRegion(1);
		cEgo.Walk(240,125,eBlock);	
		cEgo.FaceLocation(4,120,eBlock);
		cEgo.Say("How's it going, little fella?");
		PlaySound(4);
		cDoggie.Say("GRRR!");
		EnableRegion(1);	
		SayBg("Bad day, eh?");
		EndCutscene();
	}

	/// <summary>
	/// A fish cookie is handled in rooms 10, 8, 1 and 19, each with its own stand spot and cat
	/// animation. In any other room nothing happens and the cookie is kept. Every handled case
	/// consumes one cookie. In room 10 the first feed while not following plays the attention
	/// animation, sets idle view 77 and calls catFollowing(true); a later feed there only plays a
	/// short loop. In rooms 8, 1 and 19 each feed calls catFollowing(true).
	/// </summary>
	void cCat_UseInv() {
		if (cEgo.ActiveInventory == iFishCookie) {
			if(cEgo.Room == 10) {
				// In room 10 the walk is skipped when cEgo already stands at 194,125. MonkeyJob
				// and EndMovePlayer still run either way.
				if(cEgo.x != 194 || cEgo.y != 125)
					MovePlayer(194,125);
				MonkeyJob();
				StartCutscene();

				cEgo.FaceLocation(316,107,eBlock);
				Wait(15);
				cEgo.LockView(18);
				Wait(15);
				cEgo.UnlockView();
				cEgo.LoseInventory(iFishCookie);
				cCat.SetIdleView(-1, 0);
				cCat.UnlockView();
				
				if(!GBV._GBV.isCatFollowing) {
					cCat.LockView(76);
					cCat.Animate(0,5,eOnce,eBlock);
					Wait(25);
					cCat.UnlockView();
					cCat.LockView(78);
					cCat.Animate(0,5,eOnce,eBlock);
					cCat.Baseline = 0;
					cCat.FaceCharacter(cEgo,eBlock);
					cCat.UnlockView();
					cCat.SetIdleView(77, 0);
					Wait(5);
					catFollowing(true);
					SayBg("I think I got his attention.");
				}
				else if(GBV._GBV.isCatFollowing) {
					cCat.LockView(79);
					cCat.Animate(1,5,eOnce,eBlock);
					cCat.UnlockView();
					cCat.SetIdleView(77, 0);
				}
				EndCutscene();
				EndMovePlayer();
			}
			else if (cEgo.Room == 8) {
				MovePlayer(75,122);
				MonkeyJob();
				StartCutscene();
				cCat.FaceLocation(347,114,eBlock);
				cEgo.FaceCharacter(cCat,eBlock);
				Wait(15);
				cEgo.LockView(18);
				Wait(15);
				cEgo.UnlockView();
				cEgo.LoseInventory(iFishCookie);
				cCat.UnlockView();
				cCat.LockView(79);
				cCat.Animate(2,5,eOnce,eBlock);
				cCat.UnlockView();
				catFollowing(true);
				EndCutscene();
				EndMovePlayer();
			}
			else if (cEgo.Room == 1) {
				MovePlayer(185,136);
				MonkeyJob();
				StartCutscene();
				cCat.FaceLocation(-300,114,eBlock);
				cEgo.FaceCharacter(cCat,eBlock);
				Wait(15);
				cEgo.LockView(18);
				Wait(15);
				cEgo.UnlockView();
				cEgo.LoseInventory(iFishCookie);
				cCat.UnlockView();
				cCat.LockView(79);
				cCat.Animate(1,5,eOnce,eBlock);
				cCat.UnlockView();
				catFollowing(true);
				EndCutscene();
				EndMovePlayer();
			}
			else if (cEgo.Room == 19) {
				MovePlayer(317,133);
				MonkeyJob();
				StartCutscene();
				cCat.FaceLocation(0,132,eBlock);
				cEgo.FaceLocation(500,133,eBlock);
				Wait(15);
				cEgo.LockView(18);
				Wait(15);
				cEgo.UnlockView();
				cEgo.LoseInventory(iFishCookie);
				cCat.UnlockView();
				cCat.LockView(79);
				cCat.Animate(1,5,eOnce,eBlock);
				cCat.UnlockView();
				catFollowing(true);
				EndCutscene();
				EndMovePlayer();
			}
		}
		else if (cEgo.ActiveInventory == iFish) {
			cEgo.Say("That might work if this was a regular fish...");
			SayBg("...or at least smelled like one.");
		}
		else Unhandled();
	}

	/// <summary>
	/// In room 10 the line depends on the cat's current view: CATIDLE or CATWAIT. A view matching
	/// neither gets no line. In every other room the "following me" line is used.
	/// </summary>
	void cCat_Look() {
		if (cEgo.Room == 10) {
			cEgo.FaceCharacter(cCat,eBlock);
			if(cCat.View == CATIDLE.ID)
				SayBg("Cats are nice, but I've always been more of a mule person, really.");
			else if(cCat.View == CATWAIT.ID)
				SayBg("I think I got his attention.");
		}
		else {
			cEgo.FaceCharacter(cCat,eBlock);
			SayBg("I think he's following me.");
		}
	}
	
	/// <summary>
	/// Outside room 10, or in room 10 once the cat follows, talking gets one line. Before that,
	/// catDialogueCycle rotates 0→1→2→0, one attempt per talk. Each attempt writes the next value
	/// before its last lines.
	/// </summary>
	void cCat_Talk() {
		if(cEgo.Room == 10 && GBV._GBV.isCatFollowing) {
			MovePlayer(194,125);
			MonkeyJob();
			cEgo.FaceLocation(316,107,eBlock);
			SayBg("You liked that, didn't you?");
			EndMovePlayer();
		}
		else if (cEgo.Room == 10 && !GBV._GBV.isCatFollowing) {
			MovePlayer(194,125);
			MonkeyJob();
			StartCutscene();
			cEgo.FaceLocation(316,107,eBlock);
			Wait(15);
			
			if(GBV._GBV.catDialogueCycle == 0) {
				cEgo.Say("Here, kitty, kitty!");
				Wait(100);
				SetVariable("GBV._GBV.catDialogueCycle",1);
				SayBg("Hmph.");
			}
			else if(GBV._GBV.catDialogueCycle == 1) {
				cEgo.Say("Over here, kitty!");
				cEgo.Say("Coochie coo!");
				Wait(100);
				SetVariable("GBV._GBV.catDialogueCycle",2);
				SayBg("He's totally ignoring me!");
			}
			else if(GBV._GBV.catDialogueCycle == 2) {
				cEgo.Say("Aren't you the cutest little thing?");
				cEgo.Say("Oh, yes you are!");
				Wait(100);
				SetVariable("GBV._GBV.catDialogueCycle",0);
				cEgo.Say("You little bastard!");
				SayBg("I'm over here!");
			}
				
			EndCutscene();
			EndMovePlayer();
		}
		else {
			cEgo.FaceCharacter(cCat,eBlock);
			SayBg("So, all of a sudden you want to be my friend, eh?");
		}
	}

	/// <summary>
	/// Picking up the cat and using MOVE on it give the same refusal, and neither changes any
	/// state.
	/// </summary>
	void cCat_PickUp() {
		cEgo.FaceCharacter(cCat,eBlock);
		SayBg("Oh, I've tried that with other cats. And I've got scars to prove it.");
	}
	
	void cCat_Mode8() {
		if (UsedMode(MOVE)) {
			cEgo.FaceCharacter(cCat,eBlock);
			SayBg("Oh, I've tried that with other cats. And I've got scars to prove it.");
		}
		else Unhandled();
	}
	
	void cPaperboy_Mode9() {
		MovePlayer(128,138);
		MonkeyJob();
		cEgo.FaceLocation(148,138,eBlock);
		EndMovePlayer();
	}

	void cPaperboy_Look() {
		cEgo.FaceCharacter(cPaperboy);
		SayBg("Doesn't look like he's making a lot of profit.");
	}
	
	/// <summary>
	/// Queued through addScriptEvent at the end of cPaperboy_Talk, after EndCutscene. It clears
	/// isPaperBoyTalkingWithFester, which the talk set to true. The list parameter is not read.
	/// </summary>
	void PaperBoyTWF(List<string> prams) {
		GBV._GBV.isPaperBoyTalkingWithFester = false;
	}

	/// <summary>
	/// The conversation runs only while the newspaper is not held. A cat that followed into room 19
	/// is first sent back to room 10 with following off. paperBoyTimer is zeroed on each talk.
	/// timesTalkedWithPaperboy then steps 0→1→2→3 and stays at 3, which repeats a refusal.
	/// </summary>
	void cPaperboy_Talk() {
		if (!cEgo.HasInventory(iNewspaper)) {
		MovePlayer(128,138);
		MonkeyJob();
		StartCutscene();
		if(cCat.Room == 19) {
			cCat.ChangeRoom(10);
			catFollowing(false);
		}
		cEgo.FaceLocation(148,138,eBlock);
		SetVariable("GBV._GBV.isPaperBoyTalkingWithFester",true);
		Wait(5);
		cPaperboy.FaceLocation(-500,138,eBlock);
		cPaperboy.UnlockView();
		cPaperboy.SpeechView = PAPERBOYTALK1;
		SetVariable("GBV._GBV.paperBoyTimer",0);
		
		if(GBV._GBV.timesTalkedWithPaperboy == 0) {
			cPaperboy.Say("Good day, sir!");
			cPaperboy.Say("Care to buy the latest Loamsmouth Express?");
			cPaperboy.Say("Only 3 dollars.");
			Wait(5);
			cEgo.SpeechView = SCRATCH;
			cEgo.Say("Unfortunately it's a bit over my budget.");
			cEgo.SpeechView = VIEW4;
			cPaperboy.Say("Oh, too bad.");
			SetVariable("GBV._GBV.timesTalkedWithPaperboy",1);
			Wait(5);
		}
		else if(GBV._GBV.timesTalkedWithPaperboy == 1) {
			cPaperboy.ShutUp();
			cEgo.SpeechView = HANDOUT;
			cEgo.Say("Any chance I could borrow one of those?");
			cPaperboy.Say("I'm not allowed to do that, sir.");
			cEgo.SpeechView = HANDSSPREAD;
			cEgo.Say("C'mon... I'll just quickly read through the funny papers!");
			cEgo.SpeechView = VIEW4;
			cPaperboy.Say("I'm sorry.");
			SetVariable("GBV._GBV.timesTalkedWithPaperboy",2);
		}
		else if(GBV._GBV.timesTalkedWithPaperboy == 2) {
			cPaperboy.ShutUp();
			cEgo.SpeechView = HANDOUT;
			cEgo.Say("Can I take a quick glimpse at the stories?");
			cEgo.SpeechView = VIEW4;
			cEgo.Say("So I can decide if I want to buy the paper or not.");
			cPaperboy.Say("I thought you said you don't have enough money?");
			cEgo.SpeechView = HANDSSPREAD;
			cEgo.Say("Well, not right now, but who knows what will happen in the near future?");
			cEgo.SpeechView = VIEW4;
			Wait(20);
			cPaperboy.Say("Can you please stop bugging me, sir?");
			Wait(5);
			cEgo.Say("Fair enough.");
			SetVariable("GBV._GBV.timesTalkedWithPaperboy",3);
		}
		else if(GBV._GBV.timesTalkedWithPaperboy == 3) {
			cPaperboy.Say("Unless you're buying the paper, please don't bug me, sir.");
			cEgo.SpeechView = SCRATCH;
			cEgo.Say("Sigh... Alright.");
			cEgo.SpeechView = VIEW4;
		}
		
		EndCutscene();
		ScriptManager._sm.addScriptEvent("PaperBoyTWF",name,_dummyParam);
		EndMovePlayer();
		}
		else if (cEgo.HasInventory(iNewspaper)) {
			cEgo.FaceCharacter(cPaperboy);
			SayBg("No need to bother him anymore... Tee hee.");
		}
	}

	void cReporter_Mode9() {
		MovePlayer(112,137);
		MonkeyJob();
		cEgo.FaceLocation(0,137,eBlock);
		EndMovePlayer();
	}
	
	void cReporter_Look() {
		cEgo.FaceCharacter(cReporter);
		SayBg("She looks busy.");
	}
	
	void cReporter_Talk() {
		MovePlayer(112,137);
		MonkeyJob();
		StartCutscene();
		cEgo.FaceLocation(0,137,eBlock);
		cEgo.Say("I-");
		cReporter.SpeechView = REPORTERBUSY;
		cReporter.Say("Can't talk. Busy.");
		cReporter.SpeechView = REPORTERTALK;
		EndCutscene();
		EndMovePlayer();		
	}

	/// <summary>
	/// The doorman handlers answer from a distance while cEgo.PreviousRoom is 5. Otherwise, if the
	/// cat is in room 1, it first walks off, is moved to room 10 and stops following, before the
	/// doorman is dealt with.
	/// </summary>
	void cDman_Mode8() {
		if(cEgo.PreviousRoom == 5){
			cEgo.FaceLocation(125, 94);
			SayBg("I can't do that from up here.");
		}
		else{
		
			if(cCat.Room == 1) {
				StartCutscene();
				cEgo.FaceCharacter(cCat,eBlock);
				cCat.Walk(217,180,eBlock,eAnywhere);
				cCat.ChangeRoom(10);
				catFollowing(false);
				cEgo.FaceLocation(125,94,eBlock);
				EndCutscene();
			}
			
			// Kick lines depend on hasFesterTalkedWithBouncer and then on permissionToEnterSaloon.
			// Other modes go to Unhandled after the cat handling.
			if (UsedMode(KICK)) {
				cEgo.FaceLocation(125,94,eBlock);
				if(!GBV._GBV.hasFesterTalkedWithBouncer)
					SayBg("What for? He's done nothing to me.");
				else if(GBV._GBV.hasFesterTalkedWithBouncer) {
					if(!GBV._GBV.permissionToEnterSaloon)
						SayBg("He wouldn't let me in in a billion years if I did that.");
					else if(GBV._GBV.permissionToEnterSaloon)
						SayBg("I don't want to have anything to do with that guy anymore!");
				}
			}
			else Unhandled();
		}
	}

	/// <summary>
	/// Same PreviousRoom 5 test as the other doorman handlers. Closer up, the line changes once the
	/// bouncer has been spoken to.
	/// </summary>
	void cDman_Look() {
		if(cEgo.PreviousRoom == 5){
			cEgo.FaceLocation(125, 94);
			SayBg("I can't see him too well from here.");
		}
		else{
			cEgo.FaceLocation(125,94);
			if(!GBV._GBV.hasFesterTalkedWithBouncer)
				SayBg("He looks kinda fed up.");
			else if(GBV._GBV.hasFesterTalkedWithBouncer)
				SayBg("What a douchebag!");
		}
	}

	/// <summary>
	/// The first talk sets hasFesterTalkedWithBouncer before its dialog, then picks dDoorman3 or
	/// dDoorman_KnowID by whether iIDCard is held. Later talks without permission pick dDoorman1 or
	/// dDoorman2 the same way. With permission, he is not spoken to. RestoreWalkableArea(3) runs
	/// only in this handler's cat branch.
	/// </summary>
	void cDman_Talk() {
		if(cEgo.PreviousRoom == 5){
			cEgo.FaceLocation(125, 94);
			SayBg("I'd rather not do that from here.");
		}
		else{
			if(cCat.Room == 1) {
				StartCutscene();
				cEgo.FaceCharacter(cCat,eBlock);
				cCat.Walk(217,180,eBlock,eAnywhere);
				cCat.ChangeRoom(10);
				catFollowing(false);
				cEgo.FaceLocation(105,120,eBlock);
				RestoreWalkableArea(3);
				EndCutscene();
			}
			MovePlayer(157,126);
			MonkeyJob();
			cEgo.FaceLocation(105,120,eBlock);
			if(!GBV._GBV.hasFesterTalkedWithBouncer) {
				GUIOff(0);
				GUIOff(1);	
				SetVariable("GBV._GBV.hasFesterTalkedWithBouncer",true);
				if(!cEgo.HasInventory(iIDCard)) {
					Wait(8);
					dDoorman3.StartDialog();
				}
				else if(cEgo.HasInventory(iIDCard)) {
					cEgo.Say("Howdy!");
					dDoorman_KnowID.StartDialog();
				}
			}
			else if(GBV._GBV.hasFesterTalkedWithBouncer) {
				if(!GBV._GBV.permissionToEnterSaloon) {
					if(!cEgo.HasInventory(iIDCard)) {
						GUIOff(0);
						GUIOff(1);
						Wait(8);
						dDoorman1.StartDialog();
					}
					else if(cEgo.HasInventory(iIDCard)) {
						dDoorman2.StartDialog();
					}
				}
				else if(GBV._GBV.permissionToEnterSaloon) {
					SayBg("I'm through talking with him!");
				}
			}
			
			EndMovePlayer();
		}
	}
	
	/// <summary>
	/// The ID card is presented only after a first talk, and only while its Graphic is 3, the value
	/// iIDCard_UseInv sets when Fester's photo goes on. hasBouncerAskedForID chooses dDoorman3 for
	/// the first showing and dDoorman2 after that. Graphic 1600 gets a reminder, and any other
	/// graphic gets no reply. The early return also skips the cat handling when seen from room 5.
	/// </summary>
	void cDman_UseInv() {
		if(cEgo.ActiveInventory == iIDCard) {
			if(cEgo.PreviousRoom == 5){
				cEgo.FaceLocation(125, 94);
				SayBg("I can't do that from up here.");
				return;
			}
			if(cCat.Room == 1) {
				StartCutscene();
				cEgo.FaceCharacter(cCat,eBlock);
				cCat.Walk(217,180,eBlock,eAnywhere);
				cCat.ChangeRoom(10);
				catFollowing(false);
				EndCutscene();
			}

			if(GBV._GBV.hasFesterTalkedWithBouncer) {
				if(iIDCard.Graphic == 3) {
					MovePlayer(157,126);
					MonkeyJob();
					cEgo.FaceCharacter(cDman,eBlock);
					if(!GBV._GBV.permissionToEnterSaloon) {
						if(!GBV._GBV.hasBouncerAskedForID)		//comes here if first used id card
							dDoorman3.StartDialog();
						else if(GBV._GBV.hasBouncerAskedForID)
							dDoorman2.StartDialog();				//comes here if using id card the second time
					}
					else if(GBV._GBV.permissionToEnterSaloon) {
						SayBg("Why? I already showed it to him.");
					}
					EndMovePlayer();
				}
				else if(iIDCard.Graphic == 1600){
					SayBg("I should put the photo back first.");
				}
			}
			else Unhandled();
		}
		else if (cEgo.ActiveInventory == iKnife) {
			if(cEgo.PreviousRoom == 5){
				cEgo.FaceLocation(125, 94);
				SayBg("I can't do that from up here.");
			}
			else{
				// USE and GIVE are separate ifs, so at most one of them matches. Other modes with
				// the knife get no reply.
				if (UsedMode(USE)) {
					SayBg("Don't tempt me.");
				}
				if (UsedMode(GIVE)) {
					SayBg("No! It's mine!");
				}
			}
		}
		else Unhandled();
	}
	
	void cDman_Mode9() {
		MovePlayer(157,126);
		MonkeyJob();
		cEgo.FaceLocation(105,120,eBlock);
		EndMovePlayer();
	}
	
	/// <summary>
	/// Release check registered by the parameterless overload below: it calls stopBlocking once
	/// cBeggar has stopped animating.
	/// </summary>
	void WhileBeggarAnimates(List<string> pram) {
		if (!cBeggar.Animating)
			ScriptManager._sm.stopBlocking(name);
	}
	
	void WhileBeggarAnimates() {
		ScriptManager._sm.addScriptEventWhileFunction("WhileBeggarAnimates",name,_dummyParam);
	}
	
	void cBeggar_Mode9() {
		MovePlayer(41,123);
		MonkeyJob();
		cEgo.FaceLocation(500,123,eBlock);
		EndMovePlayer();
	}
	
	void cBeggar_Look() {
		cEgo.FaceCharacter(cBeggar,eBlock);
		SayBg("I'd, uh, rather not stand too close to him.");
	}

	/// <summary>
	/// Without the ID card, this opens dBeggar after a greeting, first switching option 6 off when
	/// cCat.Room is -1. With the card, only thanks are exchanged.
	/// </summary>
	void cBeggar_Talk() {
		MovePlayer(41,123);
		MonkeyJob();
		cEgo.FaceLocation(500,123,eBlock);
		if(!cEgo.HasInventory(iIDCard)) {
			GUIOff(0);
			GUIOff(1);
			StartCutscene();
			Wait(8);
			if(cCat.Room == -1){
				dBeggar.SetOptionState(6, eOptionOff);
			}
			cEgo.Say("Hi, it's me again.");
			cBeggar.Say("Ah, how delightful!");
			Wait(1);
			EndCutscene();
			dBeggar.StartDialog();
		}
		else if(cEgo.HasInventory(iIDCard)) {
			StartCutscene();
			cEgo.Say("Thanks again!");
			cBeggar.Say("My pleasure!");
			EndCutscene();
		}
		EndMovePlayer();
	}

	/// <summary>
	/// Reacts only after hasBeggarOfferedID is set, and only to the newspaper, iDollars or iCash.
	/// Each item covers one half of the deal, photo or money. The beggar then asks for the other
	/// half and takes it at once if it is held. Progress is kept in beggarHasPhoto and
	/// beggarHasMoney, so the halves can come on separate visits.
	/// </summary>
	void cBeggar_UseInv() {
		if(GBV._GBV.hasBeggarOfferedID) {
			if(cEgo.ActiveInventory == iNewspaper || cEgo.ActiveInventory == iCash || cEgo.ActiveInventory == iDollars) {
				if(cEgo.ActiveInventory == iNewspaper) {
					MovePlayer(41,123);
					MonkeyJob();
					GUIOff(0);
					GUIOff(1);
					StartCutscene();
					cEgo.FaceLocation(310,95,eBlock);
					cBeggar.UnlockView();
					cBeggar.SetIdleView(-1, 0);
					Wait(8);
					cEgo.Say("Can you use this newspaper as a photo?");
					cEgo.Walk(50,112,eBlock,eAnywhere);
					cEgo.FaceLocation(300,107,eBlock);
					cEgo.LockView(FESTERHANDMID);
					cBeggar.LockView(BEGGARTAKENEWS);
					cBeggar.Loop = 1;
					Wait(30);
					cEgo.UnlockView();
					cEgo.LoseInventory(iNewspaper);
					SetVariable("GBV._GBV.beggarHasPhoto",true);
					cEgo.Walk(41,123,eBlock,eAnywhere);
					cEgo.FaceLocation(310,95,eBlock);
					Wait(15);
					cBeggar.SpeechView = BEGGARNEWSTALK;
					cBeggar.Loop = 0;
					cBeggar.Say("Sure! This will do nicely.");
					cBeggar.Animate(2,7,eOnce,eBlock);
					cBeggar.Loop = 0;
					cBeggar.UnlockView();
					Wait(10);
					cBeggar.SpeechView = BEGGARTALK;
					if(!GBV._GBV.beggarHasMoney) {
						cBeggar.Say("Do you have the two dollars?");
						if(!cEgo.HasInventory(iDollars) && !cEgo.HasInventory(iCash)) {
							cEgo.SpeechView = SCRATCH;
							cEgo.Say("Still working on that.");
							cEgo.SpeechView = VIEW4;
						}
						else if(cEgo.HasInventory(iDollars)|| cEgo.HasInventory(iCash)) {
							cEgo.Say("As a matter of fact, I do.");
							cEgo.Walk(50,112,eBlock,eAnywhere);
							cEgo.FaceLocation(300,107,eBlock);
							cEgo.LockView(FESTERHANDMID);
							cBeggar.LockView(BEGGARTAKECASH);
							cBeggar.Loop = 1;
							Wait(30);
							cEgo.UnlockView();
							// Payment takes iDollars first. With iCash the player keeps the change
							// as iCoin: two dollars and 20 cents minus the two-dollar fee leaves
							// the 20-cent coin.
							if(cEgo.HasInventory(iDollars))
								cEgo.LoseInventory(iDollars);
							else if(cEgo.HasInventory(iCash)) {
								cEgo.LoseInventory(iCash);
								cEgo.AddInventory(iCoin);
							}
							// The beggar's take animation runs without blocking, so cEgo can walk
							// back at the same time. WhileBeggarAnimates then holds the script
							// until the animation finishes, before the loop is reset and the view
							// unlocked.
							cBeggar.Animate(1,7,eOnce,eNoBlock);
							cEgo.Walk(41,123,eBlock,eAnywhere);
							cEgo.FaceLocation(310,95,eBlock);
							WhileBeggarAnimates();
							cBeggar.Loop = 0;
							cBeggar.UnlockView();
							Wait(5);
							cBeggar.Say("Thanks!");
							SetVariable("GBV._GBV.beggarHasMoney",true);
						}
					}
					EndMovePlayer();
				}
				else if(cEgo.ActiveInventory == iDollars) {
					MovePlayer(41,123);
					MonkeyJob();
					GUIOff(0);
					GUIOff(1);
					StartCutscene();
					cEgo.FaceLocation(310,95,eBlock);
					cBeggar.UnlockView();
					cBeggar.SetIdleView(-1, 0);
					Wait(8);
					cEgo.Say("Here's the two dollars.");
					cEgo.Walk(50,112,eBlock,eAnywhere);
					cEgo.FaceLocation(300,107,eBlock);
					cEgo.LockView(FESTERHANDMID);
					cBeggar.LockView(BEGGARTAKECASH);					
					Wait(30);
					cEgo.UnlockView();
					cEgo.LoseInventory(iDollars);
					cBeggar.Animate(1,7,eOnce,eNoBlock);
					cEgo.Walk(41,123,eBlock,eAnywhere);
					cEgo.FaceLocation(310,95,eBlock);
					WhileBeggarAnimates();
					cBeggar.Loop = 0;
					cBeggar.UnlockView();
					Wait(5);
					cBeggar.Say("Thanks!");
					SetVariable("GBV._GBV.beggarHasMoney",true);
					if(!GBV._GBV.beggarHasPhoto) {
						cBeggar.Say("Do you have the photo?");
						if(!cEgo.HasInventory(iNewspaper)) {
							cEgo.SpeechView = SCRATCH;
							cEgo.Say("Still working on that.");
							cEgo.SpeechView = VIEW4;
						}
						else if(cEgo.HasInventory(iNewspaper)) {
							cEgo.Say("Can you use this newspaper as a photo?");
							cEgo.Walk(50,112,eBlock,eAnywhere);
							cEgo.FaceLocation(300,107,eBlock);
							cEgo.LockView(FESTERHANDMID);
							cBeggar.LockView(BEGGARTAKENEWS);							
							Wait(30);
							cEgo.UnlockView();
							cEgo.LoseInventory(iNewspaper);
							SetVariable("GBV._GBV.beggarHasPhoto",true);
							cBeggar.Loop = 1;
							cEgo.Walk(41,123,eBlock,eAnywhere);
							cEgo.FaceLocation(310,95,eBlock);
							Wait(15);
							cBeggar.SpeechView = BEGGARNEWSTALK;
							cBeggar.Loop = 0;
							cBeggar.Say("Sure! This will do nicely.");
							cBeggar.Animate(2,7,eOnce,eBlock);
							cBeggar.Loop = 0;
							cBeggar.UnlockView();
							Wait(10);
							cBeggar.SpeechView = BEGGARTALK;
						}
					}
					EndMovePlayer();
				}
				else if(cEgo.ActiveInventory == iCash) {
					MovePlayer(41,123);
					MonkeyJob();
					GUIOff(0);
					GUIOff(1);
					StartCutscene();
					cEgo.FaceLocation(310,95,eBlock);
					cBeggar.UnlockView();
					cBeggar.SetIdleView(-1, 0);
					Wait(8);
					cEgo.Say("Here's the two dollars.");
					cEgo.Walk(50,112,eBlock,eAnywhere);
					cEgo.FaceLocation(300,107,eBlock);
					cEgo.LockView(FESTERHANDMID);
					cBeggar.LockView(BEGGARTAKECASH);					
					Wait(30);
					cEgo.UnlockView();
					cEgo.LoseInventory(iCash);
					cEgo.AddInventory(iCoin);
					cBeggar.Animate(1,7,eOnce,eNoBlock);
					cEgo.Walk(41,123,eBlock,eAnywhere);
					cEgo.FaceLocation(310,95,eBlock);
					WhileBeggarAnimates();
					cBeggar.Loop = 0;
					cBeggar.UnlockView();
					Wait(5);
					cBeggar.Say("Thanks!");
					SetVariable("GBV._GBV.beggarHasMoney",true);
					if(!GBV._GBV.beggarHasPhoto) {
						cBeggar.Say("Do you have the photo?");
						if(!cEgo.HasInventory(iNewspaper)) {
							cEgo.SpeechView = SCRATCH;
							cEgo.Say("Still working on that.");
							cEgo.SpeechView = VIEW4;
						}
						else if(cEgo.HasInventory(iNewspaper)) {
							cEgo.Say("Can you use this newspaper as a photo?");
							cEgo.Walk(50,112,eBlock,eAnywhere);
							cEgo.FaceLocation(300,107,eBlock);
							cEgo.LockView(FESTERHANDMID);
							cBeggar.LockView(BEGGARTAKENEWS);							
							Wait(30);
							cEgo.UnlockView();
							cEgo.LoseInventory(iNewspaper);
							SetVariable("GBV._GBV.beggarHasPhoto",true);
							cBeggar.Loop = 1;
							cEgo.Walk(41,123,eBlock,eAnywhere);
							cEgo.FaceLocation(310,95,eBlock);
							Wait(15);
							cBeggar.SpeechView = BEGGARNEWSTALK;
							cBeggar.Loop = 0;
							cBeggar.Say("Sure! This will do nicely.");
							cBeggar.Animate(2,7,eOnce,eBlock);
							cBeggar.Loop = 0;
							cBeggar.UnlockView();
							Wait(10);
							cBeggar.SpeechView = BEGGARTALK;
						}
					}
					// Only the iCash branch ends the cutscene itself. For all three branches, the
					// queued EndBeggarUseInv ends it and switches the GUIs back on.
					EndCutscene();
					EndMovePlayer();
				}
				// Two follow-ups are queued by method name in this order: the ID-making check
				// first, then the clean-up.
				ScriptManager._sm.addScriptEvent("cBeggarHasPhotoHasMoney",name,_dummyParam);
				ScriptManager._sm.addScriptEvent("EndBeggarUseInv",name,_dummyParam);
			}
			else Unhandled();
		}
		else Unhandled();
	}

	/// <summary>
	/// Makes the ID card once both halves are paid and no iIDCard is held yet. The card is added at
	/// the end, so later runs skip the scene. The scene swaps locked views between cEgo and the
	/// beggar to show the paper being passed, filled in and turned into the card.
	/// </summary>
	void cBeggarHasPhotoHasMoney() {
		if(!cEgo.HasInventory(iIDCard) && GBV._GBV.beggarHasMoney && GBV._GBV.beggarHasPhoto) {
			StartCutscene();
			Wait(30);
			cBeggar.Say("Now all I need is some personal information.");
			Wait(10);
			cBeggar.LockView(BEGGARPAPGRAB);
			cBeggar.Animate(0,7,eOnce,eBlock);
			cBeggar.ChangeView(BEGGARPAPER);
			cBeggar.UnlockView();
			cBeggar.SpeechView = BEGGARPAPTALK;
			Wait(20);
			cBeggar.Say("Your name, please?");
			cEgo.Say("Fester Mudd.");
			Wait(20);
			cBeggar.Say("Dexter Bud?");
			Wait(20);
			cEgo.Say("Uh, no. It's FES-TER MUDD. With two D's.");
			Wait(20);
			cBeggar.Say("Jester Hudd?");
			Wait(20);
			cEgo.Say("No. It's, uh...");
			Wait(15);
			cEgo.Say("Maybe it's better if I just write this stuff down for you?");
			cBeggar.Say("Yes, we can do that.");
			cEgo.Walk(50,112,eBlock,eAnywhere);
			cEgo.FaceLocation(300,107,eBlock);
			cBeggar.LockView(BEGGARGIVPAP);			
			Wait(15);
			cBeggar.ChangeView(BEGGARSTAND);
			cBeggar.UnlockView();
			cEgo.LockView(FESTERTAKIDPAP);
			Wait(15);
			cEgo.LockView(FESTERWRITEPAP);
			Wait(15);
			// The writing loop repeats without blocking for 50 ticks. LockViewFrame then pins cEgo
			// on whatever frame the loop had reached, freezing it in place.
			cEgo.Animate(2,5,eRepeat,eNoBlock);
			Wait(50);
			cEgo.LockViewFrame(FESTERWRITEPAP,2,cEgo.frame);
			Wait(15);
			cEgo.LockView(FESTERTAKIDPAP);
			cBeggar.LockView(BEGGARTAKECASH);					
			Wait(15);
			cBeggar.ChangeView(BEGGARPAPER);
			cBeggar.UnlockView();
			cEgo.UnlockView();
			Wait(40);
			cBeggar.LockViewFrame(BEGGARPAPGRAB,0,1);
			Wait(7);
			cBeggar.LockView(BEGGARIDGRAB);
			Wait(20);
			cBeggar.Animate(0,7,eOnce,eBlock);
			Wait(15);
			cBeggar.SpeechView = BEGGARIDTALK;
			cBeggar.Say("Here you go!");
			cEgo.LockView(FESTERHANDMIDH);
			cBeggar.SpeechView = BEGGARTALK;
			Wait(30);
			cEgo.UnlockView();
			cBeggar.UnlockView();
			cBeggar.ChangeView(BEGGARSTAND);
			cEgo.AddInventory(iIDCard);
			Wait(15);
			cEgo.Say("Woohoo! Thanks!");
			Wait(15);
			cBeggar.Say("Pleasure doing business with you.");
		}
	}
	
	/// <summary>
	/// Queued after every beggar trade. It puts the beggar back on idle view 83, ends the cutscene
	/// and switches both GUIs on.
	/// </summary>
	void EndBeggarUseInv() {
		cBeggar.SetIdleView(83,1);
		
		EndCutscene();
		GUIOn(0);
		GUIOn(1);
	}
	
	void cWildbill_Talk() {
		SayBg("I don't think he wants to be disturbed right now.");
	}

	void cWildbill_Look() {
		// Answers only while hiccupInt is 2. Any other value gets no line.
		if(GBV._GBV.hiccupInt == 2) {
			SayBg("He's shining his gold tooth.");
		}
	}
	
	void cMartha_Mode9() {
		MovePlayer(102,131);
		MonkeyJob();
		cEgo.FaceLocation(0,131,eBlock);
		EndMovePlayer();
	}

	void cMartha_PickUp() {
		cEgo.FaceLocation(80,115,eBlock);
		SayBg("She's a bit too heavy for me.");
	}
	
	/// <summary>
	/// Riding off is refused in every case. The line depends on whether Martha is awake and whether
	/// the shopping list is held.
	/// </summary>
	void cMartha_Interact() {
		cEgo.FaceLocation(80,115,eBlock);
		if(!GBV._GBV.room1_hasFesterWokenUpMartha)
			SayBg("I need to wake her up first.");		
		else if(GBV._GBV.room1_hasFesterWokenUpMartha){
			if(cEgo.HasInventory(iShoppingList))
				SayBg("As much as I hate to admit it, it's probably not smart to leave without Lance.");
			else if(!cEgo.HasInventory(iShoppingList))
				SayBg("I'm not leaving until I know where Bud is.");
		}
	}

	/// <summary>
	/// From PreviousRoom 5 the talk returns before MovePlayer, so there is no EndMovePlayer to
	/// match. The first yell while Martha sleeps sets talkedWithMartha. Later attempts, and the
	/// awake case, get single lines.
	/// </summary>
	void cMartha_Talk() {
		if(cEgo.PreviousRoom == 5){
			SayBg("I should get down first.");
			return;
		}

		MovePlayer(102,131);
		MonkeyJob();
		cEgo.FaceLocation(0,131,eBlock);

		if(!GBV._GBV.room1_hasFesterWokenUpMartha) {
			if(!GBV._GBV.talkedWithMartha) {
				StartCutscene();
				cEgo.Say("WAKE UP, MARTHA!! THE BARN IS ON FIRE!!");
				cEgo.Say("OH NOOO!! YOUR BUTT IS IN FLAMES!!");
				cEgo.Say("QUICKLY! TO THE WELL! We need to...");
				cEgo.Say("Put the fire out with the...");
				Wait(15);
				SayBg("Bleh. This ain't working.");
				EndCutscene();
				SetVariable("GBV._GBV.talkedWithMartha",true);
			}
			else if(GBV._GBV.talkedWithMartha){
				SayBg("I'm not going to wake her up by yelling and screaming.");
			}
		}
		else if(GBV._GBV.room1_hasFesterWokenUpMartha) {
			SayBg("Now don't you go falling asleep on me again.");
		}
		
		EndMovePlayer();
	}	
	
	/// <summary>
	/// MOVE reuses the pick-up reply. KICK has a line only while Martha sleeps; kicking her once
	/// she is awake goes to Unhandled.
	/// </summary>
	void cMartha_Mode8() {
		if (UsedMode(MOVE))
			cMartha_PickUp();
		else if(UsedMode(KICK) && !GBV._GBV.room1_hasFesterWokenUpMartha)
			SayBg("That doesn't work with Martha... Trust me, I've tried it. Several times.");
		else Unhandled();
	}

	/// <summary>
	/// timesLookedAtMartha goes from 0 to 1 after the first sleeping look and stays at 1.
	/// </summary>
	void cMartha_Look() {
		if(cEgo.PreviousRoom == 5){
			SayBg("I can't see her too well from up here.");
			return;
		}

		if(GBV._GBV.room1_hasFesterWokenUpMartha) {
			cEgo.FaceLocation(80,115,eBlock);
			SayBg("Looks like she's ready to hit the road!");
		}
		else if(!GBV._GBV.room1_hasFesterWokenUpMartha) {
			cEgo.FaceLocation(80,115,eBlock);
			if(GBV._GBV.timesLookedAtMartha == 0) {
				cEgo.Say("Seems like two months of nonstop riding was a bit too much for Martha.");
				SayBg("What a lazy mule.");
				SetVariable("GBV._GBV.timesLookedAtMartha",1);
			}
			else if(GBV._GBV.timesLookedAtMartha == 1) {
				cEgo.Say("As long as she's sleeping, I haven't got a ride.");
				SayBg("I gotta think of something to wake her up.");
			}
		}
	}

	/// <summary>
	/// The funnel is accepted only while Martha shows MARTHASLEEP. It is consumed, Martha is locked
	/// to a repeating MARTHAFUNNEL animation and object 5 is shown. room1_hasFesterWokenUpMartha is
	/// not written here.
	/// </summary>
	void cMartha_UseInv() {
		if (UsedMode(USE) && cEgo.ActiveInventory == iFunnel) {
			if(cMartha.View != MARTHASLEEP.ID) {
				cEgo.FaceCharacter(cMartha,eBlock);
				SayBg("No need to do that again. She's ready to hit the road!");
				return;
			}

			
			if(!GBV._GBV.room1_hasFesterWokenUpMartha) {
				MovePlayer(102,131);
				MonkeyJob();
				StartCutscene();
				cEgo.FaceLocation(0,131,eBlock);
				Wait(15);
				cEgo.LockView(FESTERHANDLOW);
				Wait(25);
				cEgo.UnlockView();
				cEgo.LoseInventory(iFunnel);
				cMartha.LockView(MARTHAFUNNEL);
				cMartha.Animate(2,5,eRepeat,eNoBlock);
				ObjectOn(5);
				EndCutscene();
				EndMovePlayer();
			}
		}
		else if (cEgo.ActiveInventory == iBoostAMule) {
			MovePlayer(102,131);
			MonkeyJob();
			cEgo.FaceLocation(0,131,eBlock);
			// With the Boost-A-Mule, room1_hasFesterWokenUpMartha is tested first: while it is
			// false, the "take your medicine" scene plays. The funnel hint needs that flag set and
			// Martha still in MARTHAFUNNEL.
			if(!GBV._GBV.room1_hasFesterWokenUpMartha) {
				StartCutscene();
				Wait(15);
				cEgo.Say("Martha... Time to take your medicine.");
				Wait(15);
				cEgo.Say("Say ahhh...");
				Wait(45);
				EndCutscene();
				SayBg("Hmmm. I'm not going to get the stuff down her throat like this.");
			}			
			else if(cMartha.View == MARTHAFUNNEL.ID) {
				SayBg("I should pour this into the funnel.");
			}
			EndMovePlayer();
		}
		else if (cEgo.ActiveInventory == iDonut) {
			cEgo.FaceCharacter(cMartha,eBlock);
			SayBg("Nah. That's not going to wake her up.");
		}
		else Unhandled();
	}
	
	void cBankClerk_Mode9() {
		MovePlayer(96,127);
		MonkeyJob();
		cEgo.FaceLocation(500,127,eBlock);
		EndMovePlayer();
	}

	/// <summary>
	/// The conversation lives in several flags. needIDForBankClerk blocks talking until an ID is
	/// presented, talkingWithBankClerk marks an open conversation, and shownBudsIDRecently and
	/// shownPasswordRecently mark progress. The first talk ends one of two ways. With iIDCard held,
	/// the ID need is cleared and the conversation stays open. Without it, the flags are set to
	/// need an ID and the conversation closes.
	/// </summary>
	void cBankClerk_Talk() {
		MovePlayer(96,127);
		MonkeyJob();
		cEgo.FaceLocation(500,127,eBlock);

		if(!GBV._GBV.needIDForBankClerk) {
			cBankClerk.UnlockView();
			SetVariable("GBV._GBV.talkingWithBankClerk",true);
			if(!GBV._GBV.shownBudsIDRecently) {
				Wait(15);
				if(!GBV._GBV.talkedWithBankClerk) {
					StartCutscene(1);
					cEgo.SpeechView = FESTERTALKPOIN;
					cEgo.Say("Hands up! Gimme all your money!");
					Wait(80);
					cEgo.SpeechView = FESTERTALKDIF;
					cEgo.Say("I'm just joking. Tee hee.");
					Wait(15);
					cBankClerk.Say("Hilarious.");
					Wait(15);
					cBankClerk.Say("What can I do for you?");
					cEgo.SpeechView = VIEW4;
					cEgo.Say("Well, uh... What options do I have?");
					cEgo.SpeechView = SCRATCH;
					Wait(20);
					cEgo.Say("I've never been much of a bank person.");
					cEgo.SpeechView = VIEW4;
					Wait(15);
					cBankClerk.SpeechView = BANKCLERK_SIT;
					cBankClerk.Say("(...someone please shoot me...)");
					cBankClerk.SpeechView = BANKCLERK_TALK;
					Wait(30);
					cBankClerk.Say("Well, if you have an account, you can deposit or withdraw money.");
					cBankClerk.Say("You can also use your personal safe deposit box.");
					Wait(15);
					cBankClerk.Say("But first you need to show me your ID.");
					SetVariable("GBV._GBV.talkedWithBankClerk",true);
					if(cEgo.HasInventory(iIDCard)) {
						SetVariable("GBV._GBV.needIDForBankClerk",false);
						cEgo.Say("Okay. Just a second...");
					}
					else if(!cEgo.HasInventory(iIDCard)) {
						cEgo.SpeechView = SCRATCH;
						cEgo.Say("I, uh, don't have one.");
						cEgo.SpeechView = VIEW4;
						cBankClerk.Say("In that case I can't help you.");
						Wait(15);
						cBankClerk.Say("Have a nice day.");
						SetVariable("GBV._GBV.needIDForBankClerk",true);
						SetVariable("GBV._GBV.talkingWithBankClerk",false);
						cBankClerk.LockView(BANKCLERK_WORK);
					}	
					EndCutscene();
				}
				else if(GBV._GBV.talkedWithBankClerk){
					StartCutscene();
					cEgo.ShutUp();
					cBankClerk.Say("How can I help you, sir?");
					cEgo.SpeechView = HANDOUT;
					cEgo.Say("I'd like to access my account.");
					cEgo.SpeechView = VIEW4;
					cBankClerk.Say("Alright. Can you show me your ID, please?");
					cEgo.Say("Okay. Just a second...");
					EndCutscene();
				}
			}
			else if(GBV._GBV.shownBudsIDRecently) {
				if(!GBV._GBV.shownPasswordRecently)
					cBankClerk.Say("Can you provide me your security password, please?");
				else if(GBV._GBV.shownPasswordRecently){
				
				
					Wait(15);
					cEgo.ShutUp();
					cBankClerk.Say("Anything else I can do for you, Mr. Mudd?");
					Wait(15);
					GUIOff(0);
					GUIOff(1);
					dBankClerk.StartDialog();
				}
			}
		}
		else if(GBV._GBV.needIDForBankClerk) {
			SayBg("I should get myself an ID first.");
		}
		EndMovePlayer();
	}
	
	/// <summary>
	/// While a conversation is open, looking gets one line. Otherwise a short exchange plays in
	/// which the clerk overhears.
	/// </summary>
	void cBankClerk_Look() {
		if(!GBV._GBV.talkingWithBankClerk) {
			StartCutscene();
			cEgo.FaceLocation(114,76,eBlock);
			cEgo.Say("She looks rather stuck up.");
			cBankClerk.Say("I heard that!");
			cEgo.Say("Eep!");
			EndCutscene();
		}
		else if(GBV._GBV.talkingWithBankClerk)
			SayBg("She's waiting.");
	}
	
	/// <summary>
	/// Presenting an ID or the key while no conversation is open either re-enters through
	/// cBankClerk_Talk, after clearing needIDForBankClerk, or asks the player to talk first. During
	/// a conversation, each item is then tested in its own if block.
	/// </summary>
	void cBankClerk_UseInv() {
		if (cEgo.ActiveInventory == iIDCard || cEgo.ActiveInventory == iBudsIDCard || cEgo.ActiveInventory == iKey) {
			if (!GBV._GBV.talkingWithBankClerk) {
				if(GBV._GBV.needIDForBankClerk) {
					SetVariable("GBV._GBV.needIDForBankClerk",false);
					cBankClerk_Talk();
				}
				else if(!GBV._GBV.needIDForBankClerk)
					SayBg("I should talk with her first.");
			}
			else if(GBV._GBV.talkingWithBankClerk) {
				MonkeyJob();
				// MonkeyJob runs here without a MovePlayer, and cEgo is turned to loop 2 before
				// any item is shown.
				cEgo.Loop = 2;
				Wait(15);
				if (cEgo.ActiveInventory == iBudsIDCard) {
					
					// Bud's card is judged by its Graphic. 800, Bud's own photo, is refused and
					// closes the conversation. 1599 gets the missing-photo reply. 1598, Fester's
					// photo, is accepted and sets shownBudsIDRecently and shownBudsID. The
					// password explanation plays only while shownPassword is false.
					if(iBudsIDCard.Graphic == 800) {
						if(!GBV._GBV.shownBudsIDRecently) {
							StartCutscene();
							cEgo.LockView(FESTSHOWID);
							Wait(60);
							cEgo.ShutUp();
							cBankClerk.Say("What are you trying to pull?");
							cBankClerk.Say("Clearly you're not the person in the ID card.");
							Wait(15);
							cEgo.UnlockView();
							Wait(15);
							cEgo.SpeechView = SCRATCH;
							cEgo.Say("I, uh, err... Nevermind.");
							cEgo.SpeechView = VIEW4;
							cBankClerk.Say("Have a nice day.");
							SetVariable("GBV._GBV.talkingWithBankClerk",false);
							cBankClerk.LockView(BANKCLERK_WORK);
							EndCutscene();
						}
						else if(GBV._GBV.shownBudsIDRecently)
							SayBg("I already showed her my ID.");
					}
					else if(iBudsIDCard.Graphic == 1599) {
						if(!GBV._GBV.shownBudsIDRecently) {
							StartCutscene();
							cEgo.LockView(FESTSHOWID);
							Wait(60);
							cEgo.ShutUp();
							cBankClerk.Say("I'm sorry, but your ID card is missing the photo.");
							Wait(10);
							cEgo.UnlockView();
							cEgo.SpeechView = SCRATCH;
							cEgo.Say("Ah, so it is. Whoopsie.");
							cEgo.SpeechView = VIEW4;
							EndCutscene();
						}
						else if(GBV._GBV.shownBudsIDRecently)
							SayBg("I already showed her my ID.");
					}
					else if(iBudsIDCard.Graphic == 1598) {
						StartCutscene();
						if(!GBV._GBV.shownBudsIDRecently) {
							cEgo.LockView(FESTSHOWID);
							Wait(60);
							cEgo.ShutUp();
							cBankClerk.Say("Thank you, Mr. Mudd.");
							cEgo.UnlockView();
							cBankClerk.Say("Can you provide me your security password?");
							SetVariable("GBV._GBV.shownBudsIDRecently",true);
							SetVariable("GBV._GBV.shownBudsID",true);
							if(!GBV._GBV.shownPassword) {
								cEgo.SpeechView = SCRATCH;
								cEgo.Say("Security password?");
								cEgo.SpeechView = VIEW4;
								cBankClerk.Say("Yes. The password that you chose to use when opening your account.");
								cEgo.Say("Oh, that one...");
								cEgo.Say("I, uh... must have written it down somewhere. Just a sec.");
								SetVariable("GBV._GBV.shownPassword",true);
							}
						}
						else if(GBV._GBV.shownBudsIDRecently) {
							cBankClerk.Say("No need to show your ID again, Mr. Mudd.");
							cBankClerk.Say("Can you provide me your security password?");
						}
						EndCutscene();
					}
				}

				// The key answers the password request. Once Bud's ID has been accepted, the first
				// showing sets shownPasswordRecently and opens dBankClerk, and later showings go
				// straight to the dialog. This whole block is skipped once receivedBox is set.
				if(cEgo.ActiveInventory == iKey && !GBV._GBV.receivedBox) {
					if(GBV._GBV.shownBudsIDRecently) {
						if(!GBV._GBV.shownPasswordRecently) {
							StartCutscene();
							cEgo.LockView(FESTSHOWKEY);
							Wait(60);
							cEgo.ShutUp();
							cBankClerk.Say("Thank you, Mr. Mudd.");
							cEgo.UnlockView();
							cBankClerk.Say("What can I do for you?");
							SetVariable("GBV._GBV.shownPasswordRecently",true);
							EndCutscene();
							dBankClerk.StartDialog();
						}
						else if(GBV._GBV.shownPasswordRecently){
							StartCutscene();
							cEgo.ShutUp();
							cBankClerk.Say("No need to show me your password again, Mr. Mudd.");
							cBankClerk.Say("Is there anything I can do for you?");
							EndCutscene();
							dBankClerk.StartDialog();
						}
					}
					else if(!GBV._GBV.shownBudsIDRecently) {
						if(!GBV._GBV.talkingWithBankClerk) {
							if(GBV._GBV.shownBudsID)
								SayBg("I should probably show her my ID again.");
							else if(!GBV._GBV.shownBudsID)
								Unhandled();
						}
						else if(GBV._GBV.talkedWithBankClerk)
							SayBg("I should show her my ID first.");
					}
				}
				
				// Fester's card at Graphic 3 reveals there is no account. shownFestersID skips the
				// lookup on later showings, and either way he declines and the conversation
				// closes. Graphic 1600 gets the missing-photo reply. Once Bud's ID has been
				// accepted, this card only gets a line.
				if (cEgo.ActiveInventory == iIDCard) {
					StartCutscene();
					if(!GBV._GBV.shownBudsIDRecently) {
						if(cEgo.ActiveInventory.Graphic == 3) {
							if(GBV._GBV.shownFestersID)
								cBankClerk.Say("Changed your mind about the account, Mr. Mudd?");
							else if(!GBV._GBV.shownFestersID){
								cEgo.LockView(FESTSHOWID);
								Wait(60);
								cEgo.ShutUp();
								cBankClerk.Say("Thank you, Mr. Mudd.");
								Wait(8);
								cEgo.UnlockView();
								Wait(15);
								cBankClerk.Say("Just a moment.");
								cBankClerk.LockView(BANKCLERK_WORK);
								Wait(100);
								cBankClerk.SpeechView = BANKCLERK_WORK;
								cBankClerk.Say("Hmmm...");
								Wait(25);
								cBankClerk.SpeechView = BANKCLERK_TALK;
								cBankClerk.UnlockView();
								Wait(5);
								cBankClerk.Say("Looks like we don't have an account under the name of Fester Mudd.");
								cBankClerk.Say("Would you like to open an account?");
								SetVariable("GBV._GBV.shownFestersID",true);
							}
							cEgo.Say("Nah. I think I'll survive without one.");
							cBankClerk.Say("If you say so.");
							Wait(15);
							cBankClerk.Say("Have a pleasant day.");
							SetVariable("GBV._GBV.talkingWithBankClerk",false);
							cBankClerk.LockView(BANKCLERK_WORK);
						}
						else if(cEgo.ActiveInventory.Graphic == 1600) {
							cEgo.LockView(FESTSHOWID);
							Wait(60);
							cEgo.ShutUp();
							cBankClerk.Say("I'm sorry, but your ID card is missing the photo.");
							Wait(10);
							cEgo.UnlockView();
							cEgo.SpeechView = SCRATCH;
							cEgo.Say("Ah, so it is. Whoopsie.");
							cEgo.SpeechView = VIEW4;
						}
					}
					else if(GBV._GBV.shownBudsIDRecently)
						SayBg("I already showed her the other ID.");
					EndCutscene();					
				}
			}
		}
		else if(cEgo.ActiveInventory == iDepositBox){
			StartCutscene();
			cEgo.LockView(FESTERHANDMID);
			Wait(20);
			cEgo.UnlockView();
			cEgo.LoseInventory(iDepositBox);
			iDepositBox.Graphic = 1633;
			cBankClerk.x = 123;
			cBankClerk.y = 98;
			cBankClerk.LockViewFrame(BANKCLERK_GET,0,10);
			Wait(15);
			cBankClerk.SpeechView = BANKCLERK_BOXT;
			cBankClerk.Say("Thank you.");
			cBankClerk.Loop = 1;
			cBankClerk.LockView(BANKCLERK_GET);
			cBankClerk.Animate(1,7,eOnce,eBlock);
			cBankClerk.UnlockView();
			cBankClerk.x = 114;
			cBankClerk.y = 94;
			cBankClerk.SpeechView = BANKCLERK_TALK;
			Wait(15);
			cBankClerk.Say("Is there anything else I can do for you?");
			EndCutscene();
			dBankClerk.SetOptionState(4,eOptionOn);
			GUIOff(0);
			GUIOff(1);
			dBankClerk.StartDialog();
		}
		else if(GBV._GBV.talkingWithBankClerk && cEgo.ActiveInventory == iStoveNote && !GBV._GBV.receivedBox && !GBV._GBV.shownPasswordRecently && GBV._GBV.shownBudsIDRecently) {
			StartCutscene();
			cEgo.LockView(FESTERHANDMID);
			Wait(35);
			cEgo.ShutUp();
			cBankClerk.Say("Uh, no. That's not it.");
			Wait(15);
			cEgo.UnlockView();
			Wait(15);
			cEgo.Say("Ah, whoops. My bad.");
			EndCutscene();
		}
		else if(cEgo.ActiveInventory == iShoppingList || cEgo.ActiveInventory == iCoupon || cEgo.ActiveInventory == iNewspaper) {
			if(GBV._GBV.talkingWithBankClerk && !GBV._GBV.receivedBox && !GBV._GBV.shownPasswordRecently && GBV._GBV.shownBudsIDRecently)
				SayBg("No, that can't be it.");
			else Unhandled();
		}
		else Unhandled();
	}
	
	void cClown_Mode9() {
		MovePlayer(135,114);
		MonkeyJob();
		cEgo.FaceLocation(300,114,eBlock);
		EndMovePlayer();
	}
	
	/// <summary>
	/// Options are trimmed before the view check, whatever the clown's state: the bullet turns off
	/// option 5, and the gun turns off options 1 to 4. CLOWNSIT is the view before the nose and
	/// CLOWNHSIT the view after it. Before the nose, the long scene plays once and
	/// timesTalkedWithClown becomes 1. After it, dClown opens unless both gun and bullet are held.
	/// </summary>
	public void cClown_Talk() {
		MovePlayer(135,114);
		MonkeyJob();
		cEgo.FaceLocation(300,114,eBlock);

			if(cEgo.HasInventory(iBullet)){
				dClown.SetOptionState(5, eOptionOff);
			}
			if(cEgo.HasInventory(iGun)){
				dClown.SetOptionState(1, eOptionOff);
				dClown.SetOptionState(2, eOptionOff);
				dClown.SetOptionState(3, eOptionOff);
				dClown.SetOptionState(4, eOptionOff);
			}			

		if(cClown.View == CLOWNSIT.ID){
			if(GBV._GBV.timesTalkedWithClown == 0) {
				StartCutscene(1);
				Wait(10);
				GUIOff(0);
				GUIOff(1);
				Wait(20);
				cEgo.ShutUp();
				cClown.Say("What d'ya want, douchebag?");
				cEgo.SpeechView = HANDSSPREAD;
				cEgo.Say("Hey, that's not a nice thing to say!");
				cClown.Say("Cry me a river, pea-brain.");
				Wait(10);
				cClown.Say("You want something or not?");
				Wait(20);
				cEgo.SpeechView = SCRATCH;
				cEgo.Say("Well, uh...");
				Wait(25);
				cEgo.SpeechView = HANDOUT;
				cEgo.Say("What's your cheapest gun model?");
				Wait(5);
				cClown.Say("I don't sell guns.");
				Wait(30);
				cEgo.SpeechView = SCRATCH;
				cEgo.Say("I'm confused.");
				Wait(20);
				cClown.Say("Not until I get a new friggin' nose!");
				Wait(10);
				cClown.Say("Why I oughta rip that guy's head off and shove it up his butt!");
				cEgo.SpeechView = VIEW4;
				Wait(10);
				cEgo.Say("Did someone steal it?");
				cClown.Say("No, you turd biscuit!");
				Wait(20);
				cClown.Say("I lost it in a gunfight. Shot right off my face.");
				Wait(10);
				cEgo.Say("Wow! Your face looks remarkably intact, considering.");
				cClown.Say("Reconstructive greasepaint.");
				Wait(30);
				cEgo.Say("Oh, I see.");
				Wait(28);
				cEgo.LockView(SCRATCHNOTALK);
				cEgo.Animate(2,5,eRepeat,eNoBlock);
				Wait(25);
				cEgo.UnlockView();
				Wait(35);
				cClown.Say("Look, buttwipe. Unless you're about to give me a new nose, I'm through talking.");
				Wait(15);
				GUIOn(0);
				GUIOn(1);
				SetVariable("GBV._GBV.timesTalkedWithClown",1);
				EndCutscene();
			}
			else if(GBV._GBV.timesTalkedWithClown == 1) {
				cEgo.ShutUp();
				cClown.Say("I don't want to hear it unless you've got a new nose for me.");
			}
		}
		else if(cClown.View == CLOWNHSIT.ID){
			cEgo.ShutUp();
			cClown.Say("What can I do you for?");
			
			if(cEgo.HasInventory(iBullet) && cEgo.HasInventory(iGun)){
				StartCutscene();
				cEgo.Say("Actually, I think I've got everything I need.");
				cClown.Say("If you say so. Have a jolly day!");
				EndCutscene();
			}
			else{
				GUIOff(0);
				GUIOff(1);
				dClown.StartDialog();
			}
		}
		
		EndMovePlayer();
	}
	
	/// <summary>
	/// The license counts only after the nose. The clown takes it and hands over iGun, with wording
	/// chosen by hasClownPromisedGun. After the cutscene the gun close-up follow-up is queued.
	/// Before the nose, the license only gets his refusal.
	/// </summary>
	void cClown_UseInv() {
		if (cEgo.ActiveInventory == iLicense) {
			MovePlayer(135,114);
			MonkeyJob();
			cEgo.FaceLocation(300,114,eBlock);
			
			if(cClown.View == CLOWNHSIT.ID) {
				StartCutscene(1);
				GUIOff(0);
				GUIOff(1);
				cEgo.Say("This must be yours?");
				cEgo.LockView(FESTERHANDMIDH);		
				Wait(15);
				cEgo.UnlockView();
				cEgo.LoseInventory(iLicense);
				ObjectOn(0);	
				cClown.LockView(CLOWNSSIT2);
				Wait(45);
				cClown.UnlockView();
				cClown.Say("I can't believe my eyes... You found it!");
				Wait(10);
				cClown.LockView(CLOWNTAKPAP);
				cClown.Animate(0,6,eOnce,eBlock);
				ObjectOff(0);
				cClown.Animate(1,6,eOnce,eBlock);
				cClown.LockViewFrame(CLOWNTAKPAP, 0,0);
				Wait(25);
				cClown.UnlockView();
				cClown.Loop = 0;
				
				if(GBV._GBV.hasClownPromisedGun){
					cClown.Say("Here's your gun...");
					cClown.LockView(CLOWNGIVGUN);
					cClown.Animate(0,6,eOnce,eBlock);
					ObjectOn(1);
					cClown.UnlockView();
					Wait(10);
					cClown.Say("Free of charge, as promised!");
				}
				else if(!GBV._GBV.hasClownPromisedGun){
					cClown.Say("Why don't you take this gun...");
					cClown.LockView(CLOWNGIVGUN);
					cClown.Animate(0,6,eOnce,eBlock);
					ObjectOn(1);
					cClown.UnlockView();
					Wait(10);
					cClown.Say("Free of charge.");
				}
				Wait(60);
				cEgo.Say("Uhh...");
				Wait(45);
				cEgo.Say("Couldn't you give me something that's a bit more...");
				cEgo.SpeechView = FESTERTALKDIF;
				cEgo.Say("Ummm... manly?");
				Wait(15);
				cClown.Say("Look, buddy. I just gave you a free gun.");
				cClown.Say("Do you want it or not?");
				cEgo.SpeechView = VIEW4;
				cEgo.Say("I'll take it, I'll take it!");
				cEgo.LockView(FESTERHANDMIDH);		
				Wait(15);
				cEgo.AddInventory(iGun);
				cEgo.UnlockView();
				ObjectOff(1);
				if(!cEgo.HasInventory(iBullet)){
					Wait(25);
					cEgo.SpeechView = HANDOUT;
					cEgo.Say("You wouldn't want to throw in some bullets too?");
					cEgo.SpeechView = VIEW4;
					cClown.Say("Sheesh! I'm trying to run a business here!");
					cClown.Say("Not some friggin' charity!");
					cEgo.SpeechView = HANDSSPREAD;
					cEgo.Say("Okay, okay... Just asking!");
					cEgo.SpeechView = VIEW4;
				}
				GUIOn(0);
				GUIOn(1);
				
				EndCutscene();
				ScriptManager._sm.addScriptEvent("changeToInventoryCloseUpAfterFoundGun",name,_dummyParam);
			}
			else if(cClown.View != CLOWNHSIT.ID){
				cClown.Say("I don't want to hear it unless you've got a new nose for me.");
			}
			
			EndMovePlayer();
		}
		else if (cEgo.ActiveInventory == iNoseSponge) {
			if(cClown.View != CLOWNHSIT.ID){
				MovePlayer(135,114);
				MonkeyJob();
				StartCutscene(1);
				GUIOff(0);
				GUIOff(1);
				cEgo.FaceLocation(300,114,eBlock);
				cEgo.Say("Can you use this?");
				cEgo.LockView(FESTERHANDMIDH);		
				Wait(15);
				cEgo.UnlockView();
				cEgo.LoseInventory(iNoseSponge);
				SetVariable("GBV._GBV.spongeQuantity",GBV._GBV.spongeQuantity - 1);
				cClown.ChangeView(CLOWNSSIT);
				cClown.SpeechView = CLOWNSTALK;
				Wait(40);
				cClown.LockView(CLOWNNOSE);
				cClown.Animate(0,6,eOnce,eBlock);
				cClown.LockViewFrame(CLOWNHTALK,0, 0);
				Wait(35);
				cClown.ChangeView(CLOWNHSIT);
				cClown.dialogueOffsetYProperty = 36;
				cClown.UnlockView();
				cClown.SpeechView = CLOWNHTALK;
				cClown.Say("Sure! Thanks a lot!");
				Wait(25);
				cClown.Say("Smells a little funky, but I think I can get used to that!");
				Wait(25);
				cClown.Say("Grudges the Clown at your service. How can I help?");
				cClown.RealName = "Grudges the Clown";

				Wait(10);
				EndCutscene();
				dClown.StartDialog();
				EndMovePlayer();
			}
			else if(cClown.View == CLOWNHSIT.ID) {
				clownAlreadyHasNose();
			}
		}
		else if (cEgo.ActiveInventory == iRedSponge) {
			if(cClown.View != CLOWNHSIT.ID){
				cEgo.FaceCharacter(cClown);
				SayBg("I still need to do something so that it doesn't fall off his nose.");
			}
			else if(cClown.View == CLOWNHSIT.ID) {
				clownAlreadyHasNose();
			}
		}
		else if (cEgo.ActiveInventory == iHoleSponge) {
			if(cClown.View != CLOWNHSIT.ID){
				cEgo.FaceCharacter(cClown);
				SayBg("I doubt he'd be happy with a nose that has such a dull color.");
			}
			else if(cClown.View == CLOWNHSIT.ID) {
				clownAlreadyHasNose();
			}
		}
		else if (cEgo.ActiveInventory == iSponge) {
			if(cClown.View != CLOWNHSIT.ID){
				cEgo.FaceCharacter(cClown);
				SayBg("Hmmm... Maybe if I worked on the sponge a bit...");
			}
			else if(cClown.View == CLOWNHSIT.ID) {
				clownAlreadyHasNose();
			}
		}
		else if (cEgo.ActiveInventory == iGun) {
			cEgo.FaceLocation(158,71,eBlock);
			SayBg("I seriously doubt he's going to change it to a better one.");
		}
		else if (cEgo.ActiveInventory == iBullet) {
			cEgo.FaceLocation(158,71,eBlock);
			SayBg("Why would I do that?");
		}
		else Unhandled();
	}

	/// <summary>
	/// Shared reply for every sponge state offered once the clown is in CLOWNHSIT.
	/// </summary>
	void clownAlreadyHasNose() {
		cEgo.FaceLocation(158,69,eBlock);
		SayBg("I doubt he needs another nose.");
	}

	/// <summary>
	/// Queued after the gun is received. Only when the shopping list is held does it set
	/// hasFesterFoundGun and open the close-up on the list, item 1.
	/// changeToInventoryCloseUpAfterFoundWatch does the same with hasFesterFoundWatch.
	/// </summary>
	void changeToInventoryCloseUpAfterFoundGun(List<string> prams) {
		if(cEgo.HasInventory(iShoppingList)){
			Wait(20);
			SetVariable("GBV._GBV.hasFesterFoundGun",true);
			InventoryCloseUp(1);
		}
	}

	void cClown_Look() {
		cEgo.FaceLocation(163,66,eBlock);
		if(cClown.View == CLOWNSIT.ID)
			SayBg("He looks rather miserable.");
		else if(cClown.View == CLOWNHSIT.ID)
			SayBg("The nose really brought him back to life.");
	}
	
	void cGeneral_Mode9() {
		MovePlayer(90,111);
		MonkeyJob();
		cEgo.FaceLocation(0,111,eBlock);
		EndMovePlayer();
	}

	void cGeneral_Look() {
		cEgo.FaceCharacter(cGeneral,eBlock);
		SayBg("He's really hogging that newspaper.");
	}

	void cGeneral_PickUp() {
		MovePlayer(90,111);
		MonkeyJob();
		cEgo.FaceLocation(0,111,eBlock);
		cGeneral.Say("I know I'm a likeable person, but I'm not for sale. Sorry.");
		EndMovePlayer();
	}

	/// <summary>
	/// Option 4 of dGeneral goes off once Martha is awake. The coupon is redeemed here when it was
	/// shown before, couponItemCount has reached 5 and the items are not yet collected. Otherwise
	/// the first talk introduces the General and sets his RealName and hasFesterTalkedWithGeneral,
	/// later talks greet briefly, and both open dGeneral.
	/// </summary>
	void cGeneral_Talk() {
		MovePlayer(90,111);
		MonkeyJob();
		
		if(GBV._GBV.room1_hasFesterWokenUpMartha)
			dGeneral.SetOptionState(4, eOptionOff);
		
		if(GBV._GBV.hasPlayerShownCoupon && GBV._GBV.couponItemCount == 5 && !GBV._GBV.hasPlayerCollectedCouponItems){

	  		StartCutscene();
	  		
			cEgo.FaceLocation(0,111,eBlock);
			cEgo.Say("Okay, so I took the shovel, the funnel...");
			cEgo.Say("...the heat resistant gloves and the whoopie cushion.");
			cEgo.Say("That makes five dollars, right?");
			
			// The General is stepped by hand through frames 1 to 3 of view 130, with short waits,
			// before his speech view is set to 132.
			cGeneral.LockView(130);
			cGeneral.Loop = 0;
			cGeneral.Frame = 1;
			Wait(5);
			cGeneral.Frame = 2;
			Wait(5);
			cGeneral.Frame = 3;
			Wait(1);
			cGeneral.SpeechViewN = 132;
			cGeneral.Say("Right.");
			
			Wait(5);	
			cEgo.Say("Here's the coupon.");
			Wait(5);	
			cEgo.LockView(16);
			Wait(20);	
			cEgo.UnlockView();
			cEgo.LoseInventory(iCoupon);
			
			ObjectOn(6);
			Wait(7);	
			cGeneral.LockView(GSCLERKCOUP);
			cGeneral.Animate(0, 5, eOnce, eBlock);
			ObjectOff(6);
			cGeneral.Animate(1, 5, eOnce, eBlock);
			cGeneral.Loop = 0;
			cGeneral.UnlockView();
			cGeneral.Say("Thanks.");
			cGeneral.SpeechViewN = 131;
			cGeneral.LockView(130);
			cGeneral.Animate(1,6,eOnce,eNoBlock);
	
			EndCutscene();
	

			// Redeeming clears couponItemCount and sets hasPlayerCollectedCouponItems, which
			// closes this branch for later talks.
			SetVariable("GBV._GBV.hasPlayerShownCoupon",true);		//Shown for second time
			SetVariable("GBV._GBV.couponItemCount",0);
			SetVariable("GBV._GBV.hasPlayerCollectedCouponItems",true);
			
		}
		else {
			GUIOff(0);
			GUIOff(1);
			Wait(8);
		
			if(!GBV._GBV.hasFesterTalkedWithGeneral){
		
				StartCutscene();
				cEgo.FaceLocation(0,111,eBlock);
				Wait(8);
				cEgo.Say("So, this is the General Store.");
				Wait(5);
				cGeneral.LockView(130);
				cGeneral.Loop = 0;
				cGeneral.Frame = 1;
				Wait(5);
				cGeneral.Frame = 2;
				Wait(5);
				cGeneral.Frame = 3;
				Wait(1);
				cGeneral.SpeechViewN = 132;
				Wait(8);
				cGeneral.Say("Yup! General Sherman P. Store, retired, at your service.");
				Wait(30);
				cEgo.SpeechView = FESTERTALKDIF;
				cEgo.Say("Wait a sec... So your NAME is General Store?");
				Wait(8);
				cEgo.SpeechView = VIEW4;
				cEgo.Say("I thought this PLACE was called General Store.");
				cGeneral.Say("No, no! I figured on naming the place \"Assorted Merchandise 'n' Stuff.\"");
				Wait(10);
				cGeneral.Say("Just haven't gotten around to make a big sign for it yet...");
				cGeneral.Say("So I put my name out front for the time being.");
				Wait(25);
				cGeneral.Say("But you're right. This is sort of a \"general store.\"");
				Wait(15);
				cEgo.SpeechView = SCRATCH;
				cEgo.Say("That's... quite some coincidence.");
				cEgo.SpeechView = VIEW4;
				cGeneral.Say("Yeah! I never noticed that before!");
				cGeneral.RealName = "General Sherman P. Store";
				SetVariable("GBV._GBV.hasFesterTalkedWithGeneral",true);
				Wait(10);
				EndCutscene();
				dGeneral.StartDialog();
			}
			else if(GBV._GBV.hasFesterTalkedWithGeneral){
				StartCutscene();
				cEgo.FaceLocation(0,111,eBlock);
				cEgo.Say("Hi again, uh, General Store.");
				Wait(5);
				cGeneral.LockView(130);
				cGeneral.Loop = 0;
				cGeneral.Frame = 1;
				Wait(5);
				cGeneral.Frame = 2;
				Wait(5);
				cGeneral.Frame = 3;
				Wait(1);
				cGeneral.SpeechViewN = 132;
				cGeneral.Say("What can I do for ya?");
				Wait(5);
				EndCutscene();
				dGeneral.StartDialog();
			}
		}
		EndMovePlayer();
	}

	/// <summary>
	/// Outcomes depend on whether the coupon was shown before and on couponItemCount. Not shown,
	/// count below 4: the General confirms its worth and hasPlayerShownCoupon is set. Not shown,
	/// count exactly 4: confirmation and redemption in one scene. Shown: a count of 5 redeems, 1 to
	/// 4 says more is needed, and 0 repeats its value. Every redemption ends with the count at 0
	/// and hasPlayerCollectedCouponItems set.
	/// </summary>
	void cGeneral_UseInv() {
		if (cEgo.ActiveInventory == iCoupon) {
			if(!GBV._GBV.hasPlayerShownCoupon) {
				if(GBV._GBV.couponItemCount < 4) {
					MovePlayer(90,111);
					MonkeyJob();
					StartCutscene();
					cEgo.FaceLocation(0,111,eBlock);
					cEgo.Say("Can I buy stuff with this?");
					
					cEgo.LockView(FESTSHOWCOUP);
					Wait(25);
					
					
					
					cGeneral.LockView(130);
					cGeneral.Loop = 0;
					cGeneral.Frame = 1;
					Wait(5);
					cGeneral.Frame = 2;
					Wait(30);
					cGeneral.Frame = 3;
					Wait(1);
					cGeneral.SpeechViewN = 132;
					cGeneral.Say("Ah, crap.");
					Wait(15);
					cGeneral.Say("I knew I shouldn't have given those away.");
					Wait(5);
					cEgo.UnlockView();
					Wait(5);
					cGeneral.Say("Yeah, it's worth five dollars.");
					cEgo.Say("Right on!");
					cGeneral.Say("Just hand me the coupon once you've gathered the stuff you want to buy.");
					SetVariable("GBV._GBV.hasPlayerShownCoupon",true);
					cGeneral.SpeechViewN = 131;
					EndCutscene();
					cGeneral.Animate(1,6,eOnce,eNoBlock);
					EndMovePlayer();
				}
				else if(GBV._GBV.couponItemCount == 4){
					MovePlayer(90,111);
					MonkeyJob();
					StartCutscene();
					cEgo.FaceLocation(0,111,eBlock);
					cEgo.Say("Can I buy stuff with this?");
					
					cEgo.LockView(FESTSHOWCOUP);
					Wait(25);
					
					cGeneral.LockView(130);
					cGeneral.Loop = 0;
					cGeneral.Frame = 1;
					Wait(5);
					cGeneral.Frame = 2;
					Wait(30);
					cGeneral.Frame = 3;
					Wait(1);
					cGeneral.SpeechViewN = 132;
					cGeneral.Say("Ah, crap.");
					Wait(15);
					cGeneral.Say("I knew I shouldn't have given those away.");
					Wait(5);
					cEgo.UnlockView();
					Wait(5);
					cGeneral.Say("Yeah, it's worth five dollars.");
					cEgo.Say("Right on!");
					Wait(5);
					cEgo.Say("So, let's see...");
					cEgo.Say("I took the shovel, the funnel...");
					cEgo.Say("...the heat resistant gloves and the whoopie cushion.");
					cEgo.Say("That makes five dollars, right?");
					cGeneral.Say("Right.");
					
					Wait(5);	
					cEgo.Say("Here's the coupon.");
					Wait(5);	
					cEgo.LockView(16);
					Wait(20);	
					cEgo.UnlockView();
					cEgo.LoseInventory(iCoupon);
					
					ObjectOn(6);
					Wait(7);	
					cGeneral.LockView(GSCLERKCOUP);
					cGeneral.Animate(0, 5, eOnce, eBlock);
					ObjectOff(6);
					cGeneral.Animate(1, 5, eOnce, eBlock);
					cGeneral.Loop = 0;
					cGeneral.UnlockView();
					cGeneral.Say("Thanks.");
					cGeneral.SpeechViewN = 131;
					cGeneral.LockView(130);
					
					EndCutscene();
					cGeneral.Animate(1,6,eOnce,eNoBlock);
	
					SetVariable("GBV._GBV.hasPlayerShownCoupon",true);
					SetVariable("GBV._GBV.couponItemCount",0);
					SetVariable("GBV._GBV.hasPlayerCollectedCouponItems",true);
					EndMovePlayer();
				}
			}
			else if(GBV._GBV.hasPlayerShownCoupon) {
				if(GBV._GBV.couponItemCount == 5){
					MovePlayer(90,111);
					MonkeyJob();
					StartCutscene();
					cEgo.FaceLocation(0,111,eBlock);
					cEgo.Say("Okay, so I took the shovel, the funnel...");
					cEgo.Say("...the heat resistant gloves and the whoopie cushion.");
					cEgo.Say("That makes five dollars, right?");
					
					cGeneral.LockView(130);
					cGeneral.Loop = 0;
					cGeneral.Frame = 1;
					Wait(5);
					cGeneral.Frame = 2;
					Wait(5);
					cGeneral.Frame = 3;
					Wait(1);
					cGeneral.SpeechViewN = 132;
					cGeneral.Say("Right.");
					
					Wait(5);	
					cEgo.Say("Here's the coupon.");
					Wait(5);	
					cEgo.LockView(16);
					Wait(20);	
					cEgo.UnlockView();
					cEgo.LoseInventory(iCoupon);
					
					ObjectOn(6);
					Wait(7);	
					cGeneral.LockView(GSCLERKCOUP);
					cGeneral.Animate(0, 5, eOnce, eBlock);
					ObjectOff(6);
					cGeneral.Animate(1, 5, eOnce, eBlock);
					cGeneral.Loop = 0;
					cGeneral.UnlockView();
					cGeneral.Say("Thanks.");
					cGeneral.SpeechViewN = 131;
					cGeneral.LockView(130);
			
					EndCutscene();
					cGeneral.Animate(1,6,eOnce,eNoBlock);
		
					SetVariable("GBV._GBV.couponItemCount",0);
					SetVariable("GBV._GBV.hasPlayerCollectedCouponItems",true);
					EndMovePlayer();
				}
				else if(GBV._GBV.couponItemCount > 0 && GBV._GBV.couponItemCount < 5) {
					cEgo.Say("I haven't gathered enough stuff yet.");
					SayBg("The coupon's worth five dollars.");
				}
				else if(GBV._GBV.couponItemCount == 0) {
					MovePlayer(90,111);
					MonkeyJob();
					StartCutscene();
					cEgo.FaceLocation(0,111,eBlock);
					cEgo.Say("So this is worth five dollars here?");
					
					cEgo.LockView(FESTSHOWCOUP);
					Wait(15);
					
					cGeneral.Say("Unfortunately, yes.");
					cEgo.UnlockView();
					Wait(5);
					cGeneral.Say("Go ahead and buy anything you want with it.");
					cEgo.Say("Will do.");
					EndCutscene();
					EndMovePlayer();
				}
			}
		}
		else Unhandled();
	}
	
	/// <summary>
	/// The first of three release checks for the sheriff, each registered by its parameterless
	/// overload. This one releases when he stops animating. WaitForSheriffLoop releases when his
	/// Loop leaves 1. WhileSheriffAnimatesLoop releases when he is neither on loop 3 nor animating.
	/// </summary>
	void WhileSheriffAnimates(List<string> pram) {
		if (!cSheriff.Animating)
			ScriptManager._sm.stopBlocking(name);
	}
	
	void WhileSheriffAnimates() {
		ScriptManager._sm.addScriptEventWhileFunction("WhileSheriffAnimates",name,_dummyParam);
	}
	
	void WaitForSheriffLoop(List<string> pram) {
		if (cSheriff.Loop != 1)
			ScriptManager._sm.stopBlocking(name);
	}
	
	void WaitForSheriffLoop() {
		ScriptManager._sm.addScriptEventWhileFunction("WaitForSheriffLoop",name,_dummyParam);
	}
	
	void WhileSheriffAnimatesLoop(List<string> pram) {
		if (cSheriff.Loop != 3 && !cSheriff.Animating)
			ScriptManager._sm.stopBlocking(name);
	}
	
	void WhileSheriffAnimatesLoop() {
		ScriptManager._sm.addScriptEventWhileFunction("WhileSheriffAnimatesLoop",name,_dummyParam);
	}
	
	void cSheriff_Mode9() {
		MovePlayer(168,114);
		MonkeyJob();
		cEgo.FaceLocation(500,116,eBlock);
		EndMovePlayer();
	}
	
	/// <summary>
	/// Interrupts the sheriff when he is in view 135. Early in loop 1, at frame 6 or below, he is
	/// switched to idle view 133 at once. Otherwise the script first waits for his animation to
	/// end.
	/// </summary>
	void cSheriff_Talk() {
		MovePlayer(168,114);
		MonkeyJob();
		cEgo.FaceLocation(500,116,eBlock);
		GUIOff(0);
		GUIOff(1);
		StartCutscene();
		
		if(cSheriff.View == 135 && cSheriff.Loop == 1 && cSheriff.Frame <= 6){
			cSheriff.UnlockView();
			cSheriff.SetIdleView(133,0);
		}
		else if(cSheriff.View == 135 && cSheriff.Loop == 1 && cSheriff.Frame > 6 || cSheriff.View == 135 && cSheriff.Loop > 1){
			WhileSheriffAnimates();
			cSheriff.UnlockView();
			cSheriff.SetIdleView(133,0);
		}
		
		// timesTalkedWithSheriff goes 0→1 on the first talk and then alternates 1→2→1, so the two
		// repeat exchanges take turns. Every branch sets room16_isFesterTalkingWithSheriff and
		// opens dSheriff. Timer 1 is set to 400 at the end.
		if(GBV._GBV.timesTalkedWithSheriff == 0){

			Wait(8);
			cEgo.Say("Hi, I'm Fester.");
			cSheriff.Say("What is it?");
			Wait(20);
			cEgo.SpeechViewN = 30;
			cEgo.Say("Well, uh...");
			cEgo.SpeechViewN = 31;
			Wait(30);
			cEgo.Say("How's it hanging?");
			Wait(10);
			cSheriff.Say("Can't you see I'm busy?");
			cSheriff.Say("Don't bother me unless you have something important to say.");
			cEgo.SpeechViewN = 4;
			SetVariable("GBV._GBV.timesTalkedWithSheriff",1);
			SetVariable("GBV._GBV.room16_isFesterTalkingWithSheriff",true);
			EndCutscene();
			dSheriff.StartDialog();
		}
		else if(GBV._GBV.timesTalkedWithSheriff == 1){
			StartCutscene();
			cEgo.Say("Hello again.");
			cSheriff.Say("Didn't I tell you I'm busy?");
			EndCutscene();
			SetVariable("GBV._GBV.timesTalkedWithSheriff",2);
			SetVariable("GBV._GBV.room16_isFesterTalkingWithSheriff",true);
			dSheriff.StartDialog();
		}
		else if(GBV._GBV.timesTalkedWithSheriff == 2){
			StartCutscene();
			cEgo.Say("Still busy?");
			cSheriff.Say("Yes! Stop bothering me!");
			EndCutscene();
			SetVariable("GBV._GBV.timesTalkedWithSheriff",1);
			SetVariable("GBV._GBV.room16_isFesterTalkingWithSheriff",true);
			dSheriff.StartDialog();
		}		
		EndMovePlayer();
		SetTimer(1,400);
	}
	
	void cSheriff_Look() {
		cEgo.FaceLocation(209,83,eBlock);
		SayBg("He looks busy.");
	}
	
	void cPrisoner_Mode9() {
		MovePlayer(170,99);
		MonkeyJob();
		cEgo.FaceLocation(0,99,eBlock);
		EndMovePlayer();
	}
	
	/// <summary>
	/// With the sheriff in room 16, he cuts the talk short, and his reaction depends on his view,
	/// loop and frame. Otherwise prisonerProgression picks the scene. At 0 the request plays and
	/// festerKnowsAboutStinkyGringo is set. At 1 he asks the player to hurry, at 2 he checks for
	/// the bottle, and at 3 he only thanks. Trading iHandBottle for iPocketWatch moves the
	/// progression to 3 and queues the watch close-up.
	/// </summary>
	void cPrisoner_Talk() {
		MovePlayer(170,99);
		MonkeyJob();
		cEgo.FaceLocation(0,99,eBlock);
		StartCutscene();
		
		if(cSheriff.Room == 16) {
			cEgo.Say("Hi there.");
			if(cSheriff.View == 133) {
				cSheriff.Say("No talking with the prisoner!");
			}
			else if(cSheriff.View == 135) {
				// In loop 1 before frame 7, he speaks, stops and returns to idle at once. From
				// frame 7 on, the script waits for his Loop to leave 1, then he speaks using
				// speech view 146 and resumes loop 2 without blocking, with a longer timer. Loops
				// 3 and 4 go straight back to idle.
				if(cSheriff.Loop == 1) {
					if(cSheriff.Frame < 7) {
						cSheriff.Say("No talking with the prisoner!");
						cSheriff.UnlockView();
						cSheriff.SetIdleView(133,0);
						SetTimer(1,300);
					}
					else if(cSheriff.Frame >= 7) {
						WaitForSheriffLoop();
						cSheriff.SpeechViewN = 146;
						cSheriff.Loop = 1;
						cSheriff.Say("No talking with the prisoner!");
						cSheriff.SpeechViewN = 134;
						SetTimer(1,600);
						cSheriff.Animate(2,4,eOnce,eNoBlock);
					}
				}
				else if(cSheriff.Loop == 2) {
					cSheriff.SpeechViewN = 146;
					cSheriff.Loop = 1;
					cSheriff.Say("No talking with the prisoner!");
					cSheriff.SpeechViewN = 134;
					SetTimer(1,600);
					cSheriff.Animate(2,4,eOnce,eNoBlock);
				}
				else if(cSheriff.Loop == 3){
					cSheriff.Loop = 1;
					cSheriff.Say("No talking with the prisoner!");
					cSheriff.UnlockView();
					cSheriff.SetIdleView(133,0);
					SetTimer(1,600);
				}
				else if(cSheriff.Loop == 4){
					cSheriff.Loop = 1;
					cSheriff.Say("No talking with the prisoner!");
					cSheriff.UnlockView();
					cSheriff.SetIdleView(133,0);
					SetTimer(1,600);
				}
			}
		}
		else if(cSheriff.Room != 16) {
			if(GBV._GBV.prisonerProgression == 0) {
				StartCutscene();
				GUIOff(0);
				GUIOff(1);
				Wait(8);
				cPrisoner.Say("I know what you're thinking.");
				Wait(20);
				cEgo.Say("I'm thinking of something?");
				Wait(5);
				cPrisoner.Say("You're thinking that I'm going to persuade you to free me.");
				Wait(15);
				cPrisoner.Say("But that's not the case, man.");
				cPrisoner.Say("I may be a thieving scumbag, but I'm still a nice guy.");
				cPrisoner.Say("I don't want to drag you into trouble.");
				Wait(25);
				cPrisoner.Say("Could you do me one small favor though?");
				Wait(15);
				cEgo.Say("What kind of a favor?");
				cPrisoner.Say("I'm really thirsty.");
				Wait(15);
				cPrisoner.Say("I'd really appreciate it if you could get me a bottle of Stinky Gringo from the saloon.");
				SetVariable("GBV._GBV.festerKnowsAboutStinkyGringo",true);
				cEgo.SpeechViewN = 142;
				Wait(20);
				cEgo.Say("Stinky Gringo, you say?");
				cEgo.Say("I don't know... What's in it for me?");
				cEgo.SpeechViewN = 4;
				cPrisoner.LockView(147);
				cPrisoner.Animate(0,6,eOnce,eBlock);
				Wait(10);
				cPrisoner.SpeechViewN = 148;
				cPrisoner.Say("You can have this silver pocket watch.");
				Wait(30);
				
				// If the bottle is already held at the first talk, the trade happens in the same
				// scene. Otherwise the progression becomes 1, and the bottle is handed over on a
				// later talk or use.
				if(!cEgo.HasInventory(iHandBottle)) {
					cEgo.Say("Sure, okay. I'll get you that bottle.");
					cPrisoner.Say("Great!");
					cPrisoner.LockView(147);
					cPrisoner.Animate(0,7,eOnce,eBlock,eBackwards);
					cPrisoner.UnlockView();
					cPrisoner.SpeechViewN = 145;
					Wait(15);
					cPrisoner.Say("I knew I could trust you, man.");
					SetVariable("GBV._GBV.prisonerProgression",1);
				}
				else if(cEgo.HasInventory(iHandBottle)) {
					cEgo.SpeechViewN = 4;
					cEgo.Say("Sure, okay....");
					cEgo.SpeechViewN = 31;
					cEgo.Say("I actually happen to have one of those bottles with me right now.");
					cPrisoner.Say("Really? That's great, man!");
					cPrisoner.LockView(147);
					cPrisoner.Animate(0,7,eOnce,eBlock,eBackwards);
					cPrisoner.UnlockView();
					cPrisoner.SpeechViewN = 145;
					cPrisoner.Say("Quickly, hand it over!");
					cPrisoner.LockViewFrame(149, 0, 0);
					Wait(17);
					cEgo.LockView(49);
					cPrisoner.LockViewFrame(149, 0, 1);
					cEgo.LoseInventory(iHandBottle);
					Wait(27);
					cEgo.UnlockView();
					Wait(13);
					cPrisoner.LockView(147);
					cPrisoner.Frame = 2;
					Wait(7);
					cPrisoner.Frame = 1;
					Wait(15);
					cPrisoner.Frame = 2;
					Wait(5);
					cPrisoner.UnlockView();
					Wait(8);
					cPrisoner.Say("Thanks.");
					cPrisoner.Say("Here, you can have the watch.");
					cPrisoner.LockView(147);
					cPrisoner.Animate(0,6);
					cEgo.LockView(49);
					Wait(25);

					cEgo.AddInventory(iPocketWatch);
					cEgo.UnlockView();
					cPrisoner.UnlockView();
					Wait(15);
					cEgo.SpeechViewN = 4;
					cEgo.Say("Much obliged.");
					Wait(70);
					cEgo.SpeechViewN = 31;
					cEgo.Say("Well?");
					Wait(15);
					cPrisoner.Say("Well what?");
					Wait(10);
					cEgo.Say("Aren't you going to drink it?");
					cPrisoner.Say("I'm saving it for later.");
					Wait(20);
					cEgo.SpeechViewN = 31;
					cEgo.Say("I thought you said you were really thirsty?");
					cEgo.SpeechViewN = 4;
					cPrisoner.Say("Yes, yes, I am.");
					Wait(35);
					cPrisoner.Say("Look, why don't you just run along now?");
					
					EndCutscene();
					SetVariable("GBV._GBV.prisonerProgression",3);
					
					Wait(15);
					EndCutscene();
					Wait(5);
					ScriptManager._sm.addScriptEvent("changeToInventoryCloseUpAfterFoundWatch",name,_dummyParam);
				}
			}
			else if(GBV._GBV.prisonerProgression == 1) {
				StartCutscene();
				cPrisoner.Say("I'm really thirsty, man.");
				cPrisoner.Say("Could you hurry up?");
				EndCutscene();
			}
			else if(GBV._GBV.prisonerProgression == 2) {
				// At 2 without the bottle, the progression drops back to 1. With the bottle, the
				// trade runs.
				if(!cEgo.HasInventory(iHandBottle)) {
					StartCutscene();
					cPrisoner.Say("Did you get the Stinky Gringo?");
					cEgo.Say("Nah, I'm still working on it.");
					cPrisoner.Say("Please, hurry up.");
					EndCutscene();
					SetVariable("GBV._GBV.prisonerProgression",1);
				}
				else if(cEgo.HasInventory(iHandBottle)) {
					StartCutscene(1);
					GUIOff(0);
					GUIOff(1);
					Wait(8);
					cPrisoner.Say("Did you get the Stinky Gringo?");
					cEgo.Say("As a matter of fact, yes, I did.");
					cPrisoner.Say("Great!");
					cPrisoner.Say("Quickly, hand it over!");
					cPrisoner.LockViewFrame(149, 0, 0);
					Wait(17);
					cEgo.LockView(49);
					cPrisoner.LockViewFrame(149, 0, 1);
					cEgo.LoseInventory(iHandBottle);
					Wait(27);
					cEgo.UnlockView();
					Wait(13);
					cPrisoner.LockView(147);
					cPrisoner.Frame = 2;
					Wait(7);
					cPrisoner.Frame = 1;
					Wait(15);
					cPrisoner.Frame = 2;
					Wait(5);
					cPrisoner.UnlockView();
					Wait(8);
					cPrisoner.Say("Thanks.");
					cPrisoner.Say("Here, you can have the watch.");
					cPrisoner.LockView(147);
					cPrisoner.Animate(0,6);
					cEgo.LockView(49);
					Wait(25);
					
					cEgo.AddInventory(iPocketWatch);
					cEgo.UnlockView();
					cPrisoner.UnlockView();
					Wait(15);
					cEgo.SpeechViewN = 4;
					cEgo.Say("Much obliged.");
					Wait(70);
					cEgo.SpeechViewN = 31;
					cEgo.Say("Well?");
					Wait(15);
					cPrisoner.Say("Well what?");
					Wait(10);
					cEgo.Say("Aren't you going to drink it?");
					cPrisoner.Say("I'm saving it for later.");
					Wait(20);
					cEgo.SpeechViewN = 31;
					cEgo.Say("I thought you said you were really thirsty?");
					cEgo.SpeechViewN = 4;
					cPrisoner.Say("Yes, yes, I am.");
					Wait(35);
					cPrisoner.Say("Look, why don't you just run along now?");
					SetVariable("GBV._GBV.prisonerProgression",3);
					EndCutscene();
					Wait(5);
					ScriptManager._sm.addScriptEvent("changeToInventoryCloseUpAfterFoundWatch",name,_dummyParam);
				}
			}
			else if(GBV._GBV.prisonerProgression == 3) {
				cPrisoner.Say("Thanks for the Stinky Gringo, man.");
			}
		}
		
		EndCutscene();
		
		EndMovePlayer();
	
		GUIOn(0);
		GUIOn(1);
	}
	
	/// <summary>
	/// Runs after the watch is received. With the shopping list held, it sets hasFesterFoundWatch
	/// and opens the list close-up.
	/// </summary>
	void changeToInventoryCloseUpAfterFoundWatch(List<string> prams) {
		if(cEgo.HasInventory(iShoppingList)){
			Wait(20);
			SetVariable("GBV._GBV.hasFesterFoundWatch",true);
			InventoryCloseUp(1);
		}
	}
	
	/// <summary>
	/// Using the bottle on the prisoner works at any progression above 0 and runs the same trade as
	/// the talk branches, ending at 3 with the watch close-up queued. At 0 it goes to Unhandled, so
	/// the request scene has to come first.
	/// </summary>
	void cPrisoner_UseInv() {
		if (cEgo.ActiveInventory == iHandBottle && GBV._GBV.prisonerProgression > 0) {
			MovePlayer(170,99);
			MonkeyJob();
			StartCutscene(1);
			cEgo.FaceLocation(0,99,eBlock);
			cPrisoner.Say("Did you get the liquor, man?");
			cEgo.Say("As a matter of fact, yes, I did.");
			cPrisoner.Say("Great!");
			cPrisoner.Say("Quickly, hand it over!");
			cPrisoner.LockViewFrame(149, 0, 0);
			Wait(17);
			cEgo.LockView(49);
			cPrisoner.LockViewFrame(149, 0, 1);
			cEgo.LoseInventory(iHandBottle);
			Wait(27);
			cEgo.UnlockView();
			Wait(13);
			cPrisoner.LockView(147);
			cPrisoner.Frame = 2;
			Wait(7);
			cPrisoner.Frame = 1;
			Wait(15);
			cPrisoner.Frame = 2;
			Wait(5);
			cPrisoner.UnlockView();
			Wait(8);
			cPrisoner.Say("Thanks.");
			cPrisoner.Say("Here, you can have the watch.");
			cPrisoner.LockView(147);
			cPrisoner.Animate(0,6);
			cEgo.LockView(49);
			Wait(25);
			
			cEgo.AddInventory(iPocketWatch);
			cEgo.UnlockView();
			cPrisoner.UnlockView();
			Wait(15);
			cEgo.Say("Much obliged.");
			Wait(70);
			cEgo.SpeechViewN = 31;
			cEgo.Say("Well?");
			Wait(15);
			cPrisoner.Say("Well what?");
			Wait(10);
			cEgo.Say("Aren't you going to drink it?");
			cPrisoner.Say("I'm saving it for later.");
			Wait(20);
			cEgo.SpeechViewN = 31;
			cEgo.Say("I thought you said you were really thirsty?");
			cEgo.SpeechViewN = 4;
			cPrisoner.Say("Yes, yes, I am.");
			Wait(35);
			cPrisoner.Say("Look, why don't you just run along now?");
			SetVariable("GBV._GBV.prisonerProgression",3);
			Wait(5);
			EndCutscene();
			ScriptManager._sm.addScriptEvent("changeToInventoryCloseUpAfterFoundWatch",name,_dummyParam);
			EndMovePlayer();
		}
		else Unhandled();
	}
	
	void cPrisoner_Look() {
		cEgo.FaceCharacter(cPrisoner,eBlock);
		SayBg("Bars are nice as long as you're not behind them.");
	}
	
	// ********** START UNHANDLED EVENTS HERE **********

	void iLicense_PickUp() { Unhandled();}	void iLicense_Interact() { Unhandled();}	void iLicense_Mode8() { Unhandled();}
	/// <summary>
	/// Every target and verb pair without a real handler above is declared in this block as a stub
	/// that calls Unhandled, and pairs that have a handler have no stub. Adding a handler means
	/// deleting its stub, because two methods with the same name and parameters do not compile.
	/// </summary>
	void iLicense_Talk() { Unhandled();}	void iLicense_UseInv() { Unhandled();}	void iLipstick_PickUp() { Unhandled();}
	void iLipstick_Interact() { Unhandled();}	void iLipstick_Mode8() { Unhandled();}	void iLipstick_Talk() { Unhandled();}
	void iLipstick_UseInv() { Unhandled();}	void iNoseSponge_PickUp() { Unhandled();}	void iNoseSponge_Interact() { Unhandled();}
	void iNoseSponge_Mode8() { Unhandled();}	void iNoseSponge_Talk() { Unhandled();}	void iRedSponge_PickUp() { Unhandled();}
	void iRedSponge_Interact() { Unhandled();}	void iRedSponge_Mode8() { Unhandled();}	void iRedSponge_Talk() { Unhandled();}
	void iHoleSponge_PickUp() { Unhandled();}	void iHoleSponge_Interact() { Unhandled();}	void iHoleSponge_Mode8() { Unhandled();}
	void iHoleSponge_Talk() { Unhandled();}	void iClothespins_PickUp() { Unhandled();}	void iClothespins_Mode8() { Unhandled();}
	void iClothespins_Talk() { Unhandled();}	void iClothespins_UseInv() { Unhandled();}	void iClothes_PickUp() { Unhandled();}
	void iClothes_Mode8() { Unhandled();}	void iClothes_Talk() { Unhandled();}	void iClothes_UseInv() { Unhandled();}
	void iStoveNote_PickUp() { Unhandled();}	void iStoveNote_Interact() { Unhandled();}	void iStoveNote_Mode8() { Unhandled();}
	void iStoveNote_Talk() { Unhandled();}	void iStoveNote_UseInv() { Unhandled();}	void iGobblesmack_PickUp() { Unhandled();}
	void iGobblesmack_Interact() { Unhandled();}	void iGobblesmack_Mode8() { Unhandled();}	void iGobblesmack_Talk() { Unhandled();}
	void iGobblesmack_UseInv() { Unhandled();}	void iNewspaper_PickUp() { Unhandled();}	void iNewspaper_Interact() { Unhandled();}
	void iNewspaper_Mode8() { Unhandled();}	void iNewspaper_Talk() { Unhandled();}	void iNewspaper_UseInv() { Unhandled();}
	void iHorseshoe_PickUp() { Unhandled();}	void iHorseshoe_Interact() { Unhandled();}	void iHorseshoe_Mode8() { Unhandled();}
	void iHorseshoe_Talk() { Unhandled();}	void iHorseshoe_UseInv() { Unhandled();}	void iBudsIDCard_PickUp() { Unhandled();}
	void iBudsIDCard_Interact() { Unhandled();}	void iBudsIDCard_Mode8() { Unhandled();}	void iBudsIDCard_Talk() { Unhandled();}
	void iPhotoFester_PickUp() { Unhandled();}	void iPhotoFester_Interact() { Unhandled();}	void iPhotoFester_Mode8() { Unhandled();}
	void iPhotoFester_Talk() { Unhandled();}	void iPhotoFester_UseInv() { Unhandled();}	void iPhotoBud_PickUp() { Unhandled();}
	void iPhotoBud_Interact() { Unhandled();}	void iPhotoBud_Mode8() { Unhandled();}	void iPhotoBud_Talk() { Unhandled();}
	void iPhotoBud_UseInv() { Unhandled();}	void iHandBottle_PickUp() { Unhandled();}	void iHandBottle_Interact() { Unhandled();}
	void iHandBottle_Talk() { Unhandled();}	void iHandBottle_UseInv() { Unhandled();}	void iBoostAMule_PickUp() { Unhandled();}
	void iBoostAMule_Interact() { Unhandled();}	void iBoostAMule_Mode8() { Unhandled();}	void iBoostAMule_Talk() { Unhandled();}
	void iBoostAMule_UseInv() { Unhandled();}	void iPocketWatch_PickUp() { Unhandled();}	void iPocketWatch_Interact() { Unhandled();}
	void iPocketWatch_Mode8() { Unhandled();}	void iPocketWatch_Talk() { Unhandled();}	void iPocketWatch_UseInv() { Unhandled();}
	void iDepositBox_PickUp() { Unhandled();}	void iDepositBox_Interact() { Unhandled();}	void iDepositBox_Talk() { Unhandled();}
	void iKey_PickUp() { Unhandled();}	void iKey_Interact() { Unhandled();}	void iKey_Mode8() { Unhandled();}
	void iKey_Talk() { Unhandled();}	void iKey_UseInv() { Unhandled();}	void iGun_PickUp() { Unhandled();}
	void iGun_Interact() { Unhandled();}	void iGun_Mode8() { Unhandled();}	void iGun_Talk() { Unhandled();}
	void iBullet_PickUp() { Unhandled();}	void iBullet_Interact() { Unhandled();}	void iBullet_Mode8() { Unhandled();}
	void iBullet_Talk() { Unhandled();}	void iBullet_UseInv() { Unhandled();}	void iGoldTooth_PickUp() { Unhandled();}
	void iGoldTooth_Interact() { Unhandled();}	void iGoldTooth_Mode8() { Unhandled();}	void iGoldTooth_Talk() { Unhandled();}
	void iGoldTooth_UseInv() { Unhandled();}	void iGloves_PickUp() { Unhandled();}	void iGloves_Mode8() { Unhandled();}
	void iGloves_Talk() { Unhandled();}	void iGloves_UseInv() { Unhandled();}	void iShoppingList_PickUp() { Unhandled();}
	void iShoppingList_Interact() { Unhandled();}	void iShoppingList_Mode8() { Unhandled();}	void iShoppingList_Talk() { Unhandled();}
	void iShoppingList_UseInv() { Unhandled();}	void iExpiredDrug_PickUp() { Unhandled();}	void iExpiredDrug_Interact() { Unhandled();}
	void iExpiredDrug_Talk() { Unhandled();}	void iExpiredDrug_UseInv() { Unhandled();}	void iDollars_PickUp() { Unhandled();}
	void iDollars_Interact() { Unhandled();}	void iDollars_Mode8() { Unhandled();}	void iDollars_Talk() { Unhandled();}
	void iDollars_UseInv() { Unhandled();}	void iClothespin_PickUp() { Unhandled();}	void iClothespin_Mode8() { Unhandled();}
	void iClothespin_Talk() { Unhandled();}	void iClothespin_UseInv() { Unhandled();}	void iJar_PickUp() { Unhandled();}
	void iJar_Interact() { Unhandled();}	void iJar_Talk() { Unhandled();}	void iJar_UseInv() { Unhandled();}
	void iFish_PickUp() { Unhandled();}	void iFish_Interact() { Unhandled();}	void iFish_UseInv() { Unhandled();}
	void iRope_PickUp() { Unhandled();}	void iRope_Interact() { Unhandled();}	void iRope_Mode8() { Unhandled();}
	void iRope_Talk() { Unhandled();}	void iRope_UseInv() { Unhandled();}	void iCutters_PickUp() { Unhandled();}
	void iCutters_Interact() { Unhandled();}	void iCutters_Mode8() { Unhandled();}	void iCutters_Talk() { Unhandled();}
	void iCutters_UseInv() { Unhandled();}	void iCoin_PickUp() { Unhandled();}	void iCoin_Interact() { Unhandled();}
	void iCoin_Mode8() { Unhandled();}	void iCoin_Talk() { Unhandled();}	void iCoin_UseInv() { Unhandled();}
	void iSponge_PickUp() { Unhandled();}	void iSponge_Interact() { Unhandled();}	void iSponge_Mode8() { Unhandled();}
	void iSponge_Talk() { Unhandled();}	void iCoupon_PickUp() { Unhandled();}	void iCoupon_Interact() { Unhandled();}
	void iCoupon_Mode8() { Unhandled();}	void iCoupon_Talk() { Unhandled();}	void iCoupon_UseInv() { Unhandled();}
	void iString_PickUp() { Unhandled();}	void iString_Interact() { Unhandled();}	void iString_Mode8() { Unhandled();}
	void iString_Talk() { Unhandled();}	void iString_UseInv() { Unhandled();}	void iShovel_PickUp() { Unhandled();}
	void iShovel_Interact() { Unhandled();}	void iShovel_Mode8() { Unhandled();}	void iShovel_Talk() { Unhandled();}
	void iShovel_UseInv() { Unhandled();}	void iCash_PickUp() { Unhandled();}	void iCash_Interact() { Unhandled();}
	void iCash_Mode8() { Unhandled();}	void iCash_Talk() { Unhandled();}	void iCash_UseInv() { Unhandled();}
	void iWhoopie_PickUp() { Unhandled();}	void iWhoopie_Mode8() { Unhandled();}	void iWhoopie_Talk() { Unhandled();}
	void iWhoopie_UseInv() { Unhandled();}	void iFunnel_PickUp() { Unhandled();}	void iFunnel_Interact() { Unhandled();}
	void iFunnel_Mode8() { Unhandled();}	void iFunnel_Talk() { Unhandled();}	void iFunnel_UseInv() { Unhandled();}
	void iDonut_PickUp() { Unhandled();}	void iDonut_Interact() { Unhandled();}	void iDonut_Mode8() { Unhandled();}
	void iDonut_Talk() { Unhandled();}	void iDonut_UseInv() { Unhandled();}	void iKnife_PickUp() { Unhandled();}
	void iKnife_Interact() { Unhandled();}	void iKnife_Mode8() { Unhandled();}	void iKnife_Talk() { Unhandled();}
	void iIDCard_PickUp() { Unhandled();}	void iIDCard_Interact() { Unhandled();}	void iIDCard_Mode8() { Unhandled();}
	void iIDCard_Talk() { Unhandled();}	void iBottle_PickUp() { Unhandled();}	void iBottle_Interact() { Unhandled();}
	void iBottle_Mode8() { Unhandled();}	void iBottle_Talk() { Unhandled();}	void iBottle_UseInv() { Unhandled();}
	void iPill_PickUp() { Unhandled();}	void iPill_Interact() { Unhandled();}	void iPill_Mode8() { Unhandled();}
	void iPill_Talk() { Unhandled();}	void iPill_UseInv() { Unhandled();}	void iFishCookie_PickUp() { Unhandled();}
	void iFishCookie_Interact() { Unhandled();}	void iFishCookie_Mode8() { Unhandled();}	void iFishCookie_Talk() { Unhandled();}
	void iFishCookie_UseInv() { Unhandled();}	void iHerbs_PickUp() { Unhandled();}	void iHerbs_Interact() { Unhandled();}
	void iHerbs_Mode8() { Unhandled();}	void iHerbs_Talk() { Unhandled();}	void iHerbs_UseInv() { Unhandled();}
	/// <summary>
	/// The character stubs include cCat_Mode9 and cDoggie_Mode9. Unlike the other characters, those
	/// two have no walk-to handler.
	/// </summary>
	void cAngryfella_PickUp() { Unhandled();}	void cAngryfella_Interact() { Unhandled();}	void cAngryfella_Mode8() { Unhandled();}
	void cAngryfella_UseInv() { Unhandled();}	void cBankClerk_PickUp() { Unhandled();}	void cBankClerk_Interact() { Unhandled();}
	void cBankClerk_Mode8() { Unhandled();}	void cBartend_PickUp() { Unhandled();}	void cBartend_Interact() { Unhandled();}
	void cBartend_Mode8() { Unhandled();}	void cBartend_UseInv() { Unhandled();}	void cBeggar_PickUp() { Unhandled();}
	void cBeggar_Interact() { Unhandled();}	void cBeggar_Mode8() { Unhandled();}	void cCat_Interact() { Unhandled();}
	void cCat_Mode9() { Unhandled();}	void cClown_PickUp() { Unhandled();}	void cClown_Interact() { Unhandled();}
	void cClown_Mode8() { Unhandled();}	void cDman_PickUp() { Unhandled();}	void cDman_Interact() { Unhandled();}
	void cDoggie_PickUp() { Unhandled();}	void cDoggie_Interact() { Unhandled();}	void cDoggie_Mode9() { Unhandled();}
	void cGeneral_Interact() { Unhandled();}	void cGeneral_Mode8() { Unhandled();}	void cLance_PickUp() { Unhandled();}
	void cLance_Interact() { Unhandled();}	void cLance_Mode8() { Unhandled();}	void cMeanie_PickUp() { Unhandled();}
	void cMeanie_Interact() { Unhandled();}	void cMeanie_Mode8() { Unhandled();}	void cMeanie_UseInv() { Unhandled();}
	void cPaperboy_PickUp() { Unhandled();}	void cPaperboy_Interact() { Unhandled();}	void cPaperboy_Mode8() { Unhandled();}
	void cPaperboy_UseInv() { Unhandled();}	void cPharm_PickUp() { Unhandled();}	void cPharm_Interact() { Unhandled();}
	void cPharm_Mode8() { Unhandled();}	void cPhotog_PickUp() { Unhandled();}	void cPhotog_Interact() { Unhandled();}
	void cPhotog_Mode8() { Unhandled();}	void cPhotog_UseInv() { Unhandled();}	void cPianoplayer_PickUp() { Unhandled();}
	void cPianoplayer_Interact() { Unhandled();}	void cPianoplayer_Mode8() { Unhandled();}	void cPianoplayer_UseInv() { Unhandled();}
	void cPrisoner_PickUp() { Unhandled();}	void cPrisoner_Interact() { Unhandled();}	void cPrisoner_Mode8() { Unhandled();}
	void cReporter_PickUp() { Unhandled();}	void cReporter_Interact() { Unhandled();}	void cReporter_Mode8() { Unhandled();}
	void cReporter_UseInv() { Unhandled();}	void cSheriff_PickUp() { Unhandled();}	void cSheriff_Interact() { Unhandled();}
	void cSheriff_Mode8() { Unhandled();}	void cSheriff_UseInv() { Unhandled();}	void cWildbill_PickUp() { Unhandled();}
	void cWildbill_Interact() { Unhandled();}	void cWildbill_Mode8() { Unhandled();}	void cWildbill_UseInv() { Unhandled();}
}
