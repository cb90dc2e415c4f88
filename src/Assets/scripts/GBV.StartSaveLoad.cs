/*
 * Sets up a single shared game-state object when a scene starts, and moves its variables to and
 * from an XML node. DirtyStart finds the scene's managers, wraps the named audio clips into
 * audioEffect fields, and caches the Item and Dialog components by object name. It then restores
 * saved values when IOManager reports a load is pending. saveNow writes every entry from
 * getAllVariables as an attribute on the node from IOManager and sets its "saved" flag; loadNow
 * reads all attributes back and hands them to setAllVariables. DirtyAwake must set the static _GBV
 * first, because Reset, saveNow, loadNow and the dialog-manager assignment all go through it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public partial class GBV : MonoBehaviour {

	//Description:
	//The Runtime Object Model that holds all object and scene ids.

	public void DirtyStart() {

		// GameObject.Find only returns active objects, and a miss gives null. The GetComponent
		// call on it then throws, which aborts the rest of DirtyStart, including the load step at
		// its end.
		views = GameObject.Find ("Views").GetComponent<Views> ();
		_rm = GameObject.Find ("Rooms").GetComponent<RoomManager>();
		_cursor = GameObject.Find ("Cursor").GetComponent<Cursor>();
		// This writes through the static _GBV rather than this, so DirtyAwake must already have
		// run on some instance. If _GBV is still null here, the assignment throws.
		_GBV._dialogmanager = GameObject.Find ("DialogManager").GetComponent<DialogManager>();

		//Hook up sounds from name to playback
		AudioClip[] source = GameObject.Find("Audio").GetComponent<Audio>()._audio;
		
		// Each clip is matched by exact, case-sensitive name against the chain below. A clip whose
		// name has no branch is ignored. If two clips share a name, the later one in the array
		// replaces the earlier wrapper. A field with no matching clip keeps whatever it held
		// before, which is null on a first start.
		foreach( AudioClip val in source){

			// Every run, including one started from Reset, builds new audioEffect wrappers for the
			// clips it finds. Existing wrappers are not reused.
			if (val.name == "aSound0")
				aSound0 = new audioEffect(val);

			else if (val.name == "aSound1")
				aSound1 = new audioEffect(val);

			else if (val.name == "aSound2")
				aSound2 = new audioEffect(val);

			else if (val.name == "aSound3")
				aSound3 = new audioEffect(val);

			else if (val.name == "aSound4")
				aSound4 = new audioEffect(val);

			else if (val.name == "aSound5")
				aSound5 = new audioEffect(val);

			else if (val.name == "aSound6")
				aSound6 = new audioEffect(val);

			else if (val.name == "aSound7")
				aSound7 = new audioEffect(val);

			else if (val.name == "aSound8")
				aSound8 = new audioEffect(val);

			else if (val.name == "aSound9")
				aSound9 = new audioEffect(val);

			else if (val.name == "aSound10")
				aSound10 = new audioEffect(val);

			else if (val.name == "aSound11")
				aSound11 = new audioEffect(val);

			else if (val.name == "aSound12")
				aSound12 = new audioEffect(val);

			else if (val.name == "aSound13")
				aSound13 = new audioEffect(val);

			else if (val.name == "aSound14")
				aSound14 = new audioEffect(val);

			else if (val.name == "aSound15")
				aSound15 = new audioEffect(val);

			else if (val.name == "aSound16")
				aSound16 = new audioEffect(val);

			else if (val.name == "aSound17")
				aSound17 = new audioEffect(val);

			else if (val.name == "aSound18")
				aSound18 = new audioEffect(val);

			else if (val.name == "aSound19")
				aSound19 = new audioEffect(val);

			else if (val.name == "aSound20")
				aSound20 = new audioEffect(val);

			else if (val.name == "aSound21")
				aSound21 = new audioEffect(val);

			else if (val.name == "aSound25")
				aSound25 = new audioEffect(val);

			else if (val.name == "aSound26")
				aSound26 = new audioEffect(val);

			else if (val.name == "aSound27")
				aSound27 = new audioEffect(val);

			else if (val.name == "aSound28")
				aSound28 = new audioEffect(val);

			else if (val.name == "aSound29")
				aSound29 = new audioEffect(val);

			else if (val.name == "aSound30")
				aSound30 = new audioEffect(val);

			else if (val.name == "aSound31")
				aSound31 = new audioEffect(val);

			else if (val.name == "aSound32")
				aSound32 = new audioEffect(val);

			else if (val.name == "aSound33")
				aSound33 = new audioEffect(val);

			else if (val.name == "aSound34")
				aSound34 = new audioEffect(val);

			else if (val.name == "aSound35")
				aSound35 = new audioEffect(val);

			else if (val.name == "aSound36")
				aSound36 = new audioEffect(val);

			else if (val.name == "aSound37")
				aSound37 = new audioEffect(val);

			else if (val.name == "aSound38")
				aSound38 = new audioEffect(val);

			else if (val.name == "aSound40")
				aSound40 = new audioEffect(val);

			else if (val.name == "aSound41")
				aSound41 = new audioEffect(val);

			else if (val.name == "aBackbreak")
				aBackbreak = new audioEffect(val);

			else if (val.name == "aBlink")
				aBlink = new audioEffect(val);

			else if (val.name == "aBody_drag")
				aBody_drag = new audioEffect(val);

			else if (val.name == "aBud_appear")
				aBud_appear = new audioEffect(val);

			else if (val.name == "aBud_appear1")
				aBud_appear1 = new audioEffect(val);

			else if (val.name == "aBullethit")
				aBullethit = new audioEffect(val);

			else if (val.name == "aCameraFlash")
				aCameraFlash = new audioEffect(val);

			else if (val.name == "aCartoon_whoop")
				aCartoon_whoop = new audioEffect(val);

			else if (val.name == "aClose_bottle")
				aClose_bottle = new audioEffect(val);

			else if (val.name == "aCoin_drops")
				aCoin_drops = new audioEffect(val);

			else if (val.name == "aDeposit_box_close")
				aDeposit_box_close = new audioEffect(val);

			else if (val.name == "aDeposit_box_open")
				aDeposit_box_open = new audioEffect(val);

			else if (val.name == "aFall")
				aFall = new audioEffect(val);

			else if (val.name == "aFall_short")
				aFall_short = new audioEffect(val);

			else if (val.name == "aFall_short1")
				aFall_short1 = new audioEffect(val);

			else if (val.name == "aFart1")
				aFart1 = new audioEffect(val);

			else if (val.name == "aFart2")
				aFart2 = new audioEffect(val);

			else if (val.name == "aFart3")
				aFart3 = new audioEffect(val);

			else if (val.name == "aFart_flame")
				aFart_flame = new audioEffect(val);

			else if (val.name == "aFester_drink")
				aFester_drink = new audioEffect(val);

			else if (val.name == "aFester_hit_ground")
				aFester_hit_ground = new audioEffect(val);

			else if (val.name == "aFloor_board")
				aFloor_board = new audioEffect(val);

			else if (val.name == "aGet_coin")
				aGet_coin = new audioEffect(val);

			else if (val.name == "aGhost_appear")
				aGhost_appear = new audioEffect(val);

			else if (val.name == "aGhost_attack")
				aGhost_attack = new audioEffect(val);

			else if (val.name == "aGlass_hit")
				aGlass_hit = new audioEffect(val);

			else if (val.name == "aGlass_hit1")
				aGlass_hit1 = new audioEffect(val);

			else if (val.name == "aGunshot")
				aGunshot = new audioEffect(val);

			else if (val.name == "aHiccup_dance")
				aHiccup_dance = new audioEffect(val);

			else if (val.name == "aHiccup_drink")
				aHiccup_drink = new audioEffect(val);

			else if (val.name == "aHiccup_hit_floor")
				aHiccup_hit_floor = new audioEffect(val);

			else if (val.name == "aHiccup_toe_walk")
				aHiccup_toe_walk = new audioEffect(val);

			else if (val.name == "aHorse_neigh")
				aHorse_neigh = new audioEffect(val);

			else if (val.name == "aHorse_run")
				aHorse_run = new audioEffect(val);

			else if (val.name == "aHorseshoe_detach")
				aHorseshoe_detach = new audioEffect(val);

			else if (val.name == "aIndians_step")
				aIndians_step = new audioEffect(val);

			else if (val.name == "aInsert_coin_get_bullet")
				aInsert_coin_get_bullet = new audioEffect(val);

			else if (val.name == "aKick_bottle_machine")
				aKick_bottle_machine = new audioEffect(val);

			else if (val.name == "aKick_door")
				aKick_door = new audioEffect(val);

			else if (val.name == "aLadder_step1")
				aLadder_step1 = new audioEffect(val);

			else if (val.name == "aLadder_step2")
				aLadder_step2 = new audioEffect(val);

			else if (val.name == "aLarry_fart")
				aLarry_fart = new audioEffect(val);

			else if (val.name == "aMartha_appear")
				aMartha_appear = new audioEffect(val);

			else if (val.name == "aMartha_run")
				aMartha_run = new audioEffect(val);

			else if (val.name == "aMartha_wakes_up")
				aMartha_wakes_up = new audioEffect(val);

			else if (val.name == "aMove_ladder")
				aMove_ladder = new audioEffect(val);

			else if (val.name == "aOpen_bottle")
				aOpen_bottle = new audioEffect(val);

			else if (val.name == "aOwl1")
				aOwl1 = new audioEffect(val);

			else if (val.name == "aOwl2")
				aOwl2 = new audioEffect(val);

			else if (val.name == "aPencil")
				aPencil = new audioEffect(val);

			else if (val.name == "aPlace_photo")
				aPlace_photo = new audioEffect(val);

			else if (val.name == "aPour_liquid_long")
				aPour_liquid_long = new audioEffect(val);

			else if (val.name == "aPour_liquid_short")
				aPour_liquid_short = new audioEffect(val);

			else if (val.name == "aPress_button")
				aPress_button = new audioEffect(val);

			else if (val.name == "aRecord_scratch")
				aRecord_scratch = new audioEffect(val);

			else if (val.name == "aRemove_photo")
				aRemove_photo = new audioEffect(val);

			else if (val.name == "aReturn_bottle")
				aReturn_bottle = new audioEffect(val);

			else if (val.name == "aRicochet")
				aRicochet = new audioEffect(val);

			else if (val.name == "aSmoke_puff")
				aSmoke_puff = new audioEffect(val);

			else if (val.name == "aShoot_gun")
				aShoot_gun = new audioEffect(val);

			else if (val.name == "aSpittoon")
				aSpittoon = new audioEffect(val);

			else if (val.name == "aSponge")
				aSponge = new audioEffect(val);

			else if (val.name == "aStep_on_board")
				aStep_on_board = new audioEffect(val);

			else if (val.name == "aStove_click")
				aStove_click = new audioEffect(val);

			else if (val.name == "aStove_open")
				aStove_open = new audioEffect(val);

			else if (val.name == "aTooth_pop")
				aTooth_pop = new audioEffect(val);

			else if (val.name == "aTooth_pull")
				aTooth_pull = new audioEffect(val);

			else if (val.name == "aTouch_puddle")
				aTouch_puddle = new audioEffect(val);

			else if (val.name == "aTurn_knob")
				aTurn_knob = new audioEffect(val);
		}

		// Items and dialogs are found by the GameObject name equal to the field name. Each object
		// must exist and be active in the scene, and must carry the requested component. Otherwise
		// the chain stops here and the lookups after it, and the load check, never run.
		iBoostAMule = GameObject.Find ("iBoostAMule").GetComponent<Item> ();
		iBottle = GameObject.Find ("iBottle").GetComponent<Item> ();
		iBudsIDCard = GameObject.Find ("iBudsIDCard").GetComponent<Item> ();
		iBullet = GameObject.Find ("iBullet").GetComponent<Item> ();
		iCash = GameObject.Find ("iCash").GetComponent<Item> ();
		iClothes = GameObject.Find ("iClothes").GetComponent<Item> ();
		iClothespin = GameObject.Find ("iClothespin").GetComponent<Item> ();
		iClothespins = GameObject.Find ("iClothespins").GetComponent<Item> ();
		iCoin = GameObject.Find ("iCoin").GetComponent<Item> ();
		iCoupon = GameObject.Find ("iCoupon").GetComponent<Item> ();
		iCutters = GameObject.Find ("iCutters").GetComponent<Item> ();
		iDepositBox = GameObject.Find ("iDepositBox").GetComponent<Item> ();
		iDollars = GameObject.Find ("iDollars").GetComponent<Item> ();
		iDonut = GameObject.Find ("iDonut").GetComponent<Item> ();
		iExpiredDrug = GameObject.Find ("iExpiredDrug").GetComponent<Item> ();
		iFish = GameObject.Find ("iFish").GetComponent<Item> ();
		iFishCookie = GameObject.Find ("iFishCookie").GetComponent<Item> ();
		iFunnel = GameObject.Find ("iFunnel").GetComponent<Item> ();
		iGloves = GameObject.Find ("iGloves").GetComponent<Item> ();
		iGobblesmack = GameObject.Find ("iGobblesmack").GetComponent<Item> ();
		iGoldTooth = GameObject.Find ("iGoldTooth").GetComponent<Item> ();
		iGun = GameObject.Find ("iGun").GetComponent<Item> ();
		iHandBottle = GameObject.Find ("iHandBottle").GetComponent<Item> ();
		iHerbs = GameObject.Find ("iHerbs").GetComponent<Item> ();
		iHoleSponge = GameObject.Find ("iHoleSponge").GetComponent<Item> ();
		iHorseshoe = GameObject.Find ("iHorseshoe").GetComponent<Item> ();
		iIDCard = GameObject.Find ("iIDCard").GetComponent<Item> ();
		iJar = GameObject.Find ("iJar").GetComponent<Item> ();
		iKey = GameObject.Find ("iKey").GetComponent<Item> ();
		iKnife = GameObject.Find ("iKnife").GetComponent<Item> ();
		iLicense = GameObject.Find ("iLicense").GetComponent<Item> ();
		iLipstick = GameObject.Find ("iLipstick").GetComponent<Item> ();
		iLumpOfGold = GameObject.Find ("iLumpOfGold").GetComponent<Item> ();
		iNewspaper = GameObject.Find ("iNewspaper").GetComponent<Item> ();
		iNoseSponge = GameObject.Find ("iNoseSponge").GetComponent<Item> ();
		iPhotoBud = GameObject.Find ("iPhotoBud").GetComponent<Item> ();
		iPhotoFester = GameObject.Find ("iPhotoFester").GetComponent<Item> ();
		iPill = GameObject.Find ("iPill").GetComponent<Item> ();
		iPocketWatch = GameObject.Find ("iPocketWatch").GetComponent<Item> ();
		iRedSponge = GameObject.Find ("iRedSponge").GetComponent<Item> ();
		iRope = GameObject.Find ("iRope").GetComponent<Item> ();
		iShoppingList = GameObject.Find ("iShoppingList").GetComponent<Item> ();
		iShovel = GameObject.Find ("iShovel").GetComponent<Item> ();
		iSponge = GameObject.Find ("iSponge").GetComponent<Item> ();
		iStoveNote = GameObject.Find ("iStoveNote").GetComponent<Item> ();
		iString = GameObject.Find ("iString").GetComponent<Item> ();
		iWhoopie = GameObject.Find ("iWhoopie").GetComponent<Item> ();
		
		// The dialog lookups follow the same rule as the items: one Find per name, each expected
		// to hold a Dialog component.
		dBankClerk = GameObject.Find ("dBankClerk").GetComponent<Dialog> ();
		dBartender = GameObject.Find ("dBartender").GetComponent<Dialog> ();
		dBartenderStory = GameObject.Find ("dBartenderStory").GetComponent<Dialog>();
		dBeggar = GameObject.Find ("dBeggar").GetComponent<Dialog> ();
		dBeggar2 = GameObject.Find ("dBeggar2").GetComponent<Dialog> ();
		dBob1 = GameObject.Find ("dBob1").GetComponent<Dialog> ();
		dClown = GameObject.Find ("dClown").GetComponent<Dialog>();
		dDoorman1 = GameObject.Find ("dDoorman1").GetComponent<Dialog> ();
		dDoorman2 = GameObject.Find ("dDoorman2").GetComponent<Dialog>();
		dDoorman3 = GameObject.Find ("dDoorman3").GetComponent<Dialog> ();
		dDoorman4 = GameObject.Find ("dDoorman4").GetComponent<Dialog> ();
		dDoorman6 = GameObject.Find ("dDoorman6").GetComponent<Dialog>();
		dDoorman_KnowID = GameObject.Find ("dDoorman_KnowID").GetComponent<Dialog>();
		dGeneral = GameObject.Find ("dGeneral").GetComponent<Dialog> ();
		dHiccup1 = GameObject.Find ("dHiccup1").GetComponent<Dialog> ();
		dHiccup2 = GameObject.Find ("dHiccup2").GetComponent<Dialog> ();
		dHiccup3 = GameObject.Find ("dHiccup3").GetComponent<Dialog>();
		dHiccup4 = GameObject.Find ("dHiccup4").GetComponent<Dialog> ();
		dHiccup5 = GameObject.Find ("dHiccup5").GetComponent<Dialog> ();
		dManinblack3 = GameObject.Find ("dManinblack3").GetComponent<Dialog> ();
		dMeanguy1 = GameObject.Find ("dMeanguy1").GetComponent<Dialog>();
		dMeanguy2 = GameObject.Find ("dMeanguy2").GetComponent<Dialog>();
		dPharmacist = GameObject.Find ("dPharmacist").GetComponent<Dialog>();
		dRoom1a = GameObject.Find ("dRoom1a").GetComponent<Dialog>();
		dRoom1b = GameObject.Find ("dRoom1b").GetComponent<Dialog>();
		dSheriff = GameObject.Find ("dSheriff").GetComponent<Dialog>();

		//See if we are loading
		if(IOManager.isReadyToLoad ())
		{
			// The load runs only after every lookup above has succeeded, so any exception earlier
			// in DirtyStart leaves the saved values unapplied.
			loadNow();
		}
	}	
	
	/// <summary>
	/// This reruns the whole start-up sequence on the shared instance: scene lookups, audio
	/// wrapping and a possible load. It throws if no instance has registered through DirtyAwake
	/// yet.
	/// </summary>
	public static void Reset(){
		_GBV.DirtyStart ();
	}
	
	/// <summary>
	/// The first instance to call this becomes the shared _GBV. A later instance, for example one
	/// in a newly loaded scene, leaves the existing reference in place.
	/// </summary>
	public void DirtyAwake(){
	
		//We're in a scene change...
		//and a script is calling GBV

		if(_GBV == null){
			// Only assigned when empty, so every static method in this file then works on this
			// first instance.
			_GBV = this;
		}
	}
	
	/// <summary>
	/// This only changes the XML node in memory; the method itself writes nothing to disk. It needs
	/// an instance registered in _GBV, and the node must already carry a "saved" attribute, or the
	/// flag line throws.
	/// </summary>
	public static void saveNow(){
		
		// The result is used as a dictionary keyed by attribute name. Each key becomes, or
		// updates, one attribute on the node.
		var getVars = _GBV.getAllVariables();
		
		// Setting the flag before the loop means the node is marked as saved even if a later step
		// throws partway through.
		var gbvNode = IOManager.getGBVNode();

		//Set the saved attribute to true for resuming!
		gbvNode.Attributes["saved"].Value = true.ToString();
		
		// bool.ToString() gives "True". That is the exact text loadNow compares against, so both
		// sides must keep using true.ToString() for a save to be recognised.
		XmlAttribute cAttri;
		
		//Save all gbv variables
		foreach(var key in getVars.Keys)
		{		
			// The attribute indexer returns null for a missing name. An existing attribute is
			// overwritten in place, so repeated saves update values instead of adding duplicates.
			cAttri = gbvNode.Attributes[key];
			if(cAttri == null)
			{
				// A key seen for the first time gets a new attribute from IOManager, appended to
				// the node before its value is set.
				cAttri = IOManager.createAttribute(key);
				gbvNode.Attributes.Append(cAttri);
			}
			
			// The "as string" cast turns any value that is not already a string into null instead
			// of converting it. Variables should therefore be supplied as strings to be stored as
			// text.
			cAttri.Value = getVars[key] as string;
		}
	}
	
	//Load the node as dictionary and then set
	static private void loadNow(){
		// This is private and runs from the end of DirtyStart, once IOManager.isReadyToLoad
		// returns true.
		var gbvNode = IOManager.getGBVNode();
		// A missing "saved" attribute makes the indexer return null, and reading Value then
		// throws. The "as string" cast leaves the string value unchanged.
		var saved = gbvNode.Attributes["saved"].Value as string;
		// Only a node flagged "True" by saveNow is loaded. Any other text, such as "False", skips
		// the restore and leaves every variable as DirtyStart set it.
		if(saved == true.ToString())
		{
			// Values go in as strings read from XML. setAllVariables receives them untyped and has
			// to do any conversion itself.
			var dictVars = new Dictionary<string, object>();
			
			// Every attribute is copied, including the "saved" flag itself. setAllVariables
			// therefore sees that key alongside the game variables.
			foreach(XmlAttribute vAttribute in gbvNode.Attributes)
			{
				// XML does not allow two attributes with the same name on one element, so Add does
				// not meet a duplicate key here. For example, a node with saved="True" and two
				// stored variables yields a dictionary of three entries.
				dictVars.Add (vAttribute.Name, vAttribute.Value);
			}
			
			// The restore goes through the shared instance, so it applies to whichever object
			// DirtyAwake registered, even when another instance called DirtyStart.
			_GBV.setAllVariables(dictVars);
		}
	}
}
