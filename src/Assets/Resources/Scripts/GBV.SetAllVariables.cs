/*
 * Converts the game's saved state between the fields of this partial class and a string-keyed
 * dictionary whose values are all strings. getAllVariables reads each field and adds it under a
 * key spelled like the field: it turns numbers and flags into text with ToString and stores
 * audioClipName as it is. setAllVariables does the reverse. It casts each value back to string and
 * parses it into the same field with bool.Parse, int.Parse or float.Parse. Both methods use
 * exactly the same set of keys, so a dictionary built by getAllVariables can be passed straight to
 * setAllVariables to restore that state.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class GBV : MonoBehaviour
{
    /// <summary>
    /// Restores the fields from data one assignment at a time, in the order written. A key that is
    /// not present throws KeyNotFoundException, and a value that is not a string fails the (string)
    /// cast with InvalidCastException. Text the parser rejects throws FormatException. Because
    /// fields are assigned one by one, an exception partway through leaves the earlier fields
    /// already overwritten and the later ones unchanged. A null data argument throws on the first
    /// lookup.
    /// </summary>
    void setAllVariables(Dictionary<string, object> data)
    {
		// Audio
		audioLoop = bool.Parse((string)data["audioLoop"]);
		// The clip name is the only field taken without parsing. A null stored value passes
		// through the cast and comes back as null.
		audioClipName = (string)data["audioClipName"];
		audioIsPlaying = bool.Parse((string)data["audioIsPlaying"]);
		// float.Parse without a format provider uses the current culture, as float.ToString does
		// in getAllVariables. A value of 12.5 written as "12.5" therefore reads back as 12.5 as
		// long as the culture is the same at save and load. A culture with a comma as the decimal
		// separator would write and expect "12,5".
		audioTime = float.Parse((string)data["audioTime"]);

		//General
		roomAfterFadeInDone = bool.Parse((string)data["roomAfterFadeInDone"]);
		// int.Parse accepts an optional sign and rejects fractions: "3" gives 3, "-1" gives -1,
		// and "3.0" throws FormatException. Text outside the int range throws OverflowException.
		hiccupInt = int.Parse((string)data["hiccupInt"]);
		screenshotSpriteNumber = int.Parse((string)data["screenshotSpriteNumber"]);
		couponItemCount = int.Parse((string)data["couponItemCount"]);		

		// paperBoyTimer is a float among the int counters and follows the same culture-dependent
		// parse as audioTime.
		paperBoyTimer = float.Parse((string)data["paperBoyTimer"]);
		photoPuzzleProgression = int.Parse((string)data["photoPuzzleProgression"]);
		// cegoX and cegoY are separate keys read independently. If only one of them is stored, the
		// load stops at the absent key instead of defaulting it.
		cegoX = int.Parse((string)data["cegoX"]);
		cegoY = int.Parse((string)data["cegoY"]);
		cegoSpeechView = int.Parse((string)data["cegoSpeechView"]);
		timesTalkedWithPaperboy = int.Parse((string)data["timesTalkedWithPaperboy"]);
		timesTalkedWithClown = int.Parse((string)data["timesTalkedWithClown"]);
		timesUsedWhoopieCushion = int.Parse((string)data["timesUsedWhoopieCushion"]);
		timesLookedAtBankClerk = int.Parse((string)data["timesLookedAtBankClerk"]);
		timesTalkedWithSheriff = int.Parse((string)data["timesTalkedWithSheriff"]);
		prisonerProgression = int.Parse((string)data["prisonerProgression"]);
		timesTalkedWithBob = int.Parse((string)data["timesTalkedWithBob"]);
		timesTalkedWithPharmacist = int.Parse((string)data["timesTalkedWithPharmacist"]);
	
		timesVisitedRoom4 = int.Parse((string)data["timesVisitedRoom4"]);
		timesLookedAtMartha = int.Parse((string)data["timesLookedAtMartha"]);
		pianoPlayerDialogueCycle = int.Parse((string)data["pianoPlayerDialogueCycle"]);
		catDialogueCycle = int.Parse((string)data["catDialogueCycle"]);
		spongeQuantity = int.Parse((string)data["spongeQuantity"]);
	
		// Every entry from here to isToothLoose is a flag. Lookups go by exact key text, and the
		// default string comparer of Dictionary is case-sensitive, so "GameCompleted" would not
		// find "gameCompleted".
		hasPlayerShownCoupon = bool.Parse((string)data["hasPlayerShownCoupon"]);
		isPaperBoyTalkingWithFester = bool.Parse((string)data["isPaperBoyTalkingWithFester"]);
		permissionToEnterSaloon = bool.Parse((string)data["permissionToEnterSaloon"]);
		hasBeggarOfferedID = bool.Parse((string)data["hasBeggarOfferedID"]);
		forceFadeIn  = bool.Parse((string)data["forceFadeIn"]);
		talkedWithBob  = bool.Parse((string)data["talkedWithBob"]);
		talkedWithMartha  = bool.Parse((string)data["talkedWithMartha"]);
		hasPlayerCollectedCouponItems  = bool.Parse((string)data["hasPlayerCollectedCouponItems"]);
		festerKnowsAboutStinkyGringo = bool.Parse((string)data["festerKnowsAboutStinkyGringo"]);
		hasBouncerAskedForID  = bool.Parse((string)data["hasBouncerAskedForID"]);
		isLocationLakeActive  = bool.Parse((string)data["isLocationLakeActive"]);
		isLocationShackActive  = bool.Parse((string)data["isLocationShackActive"]);
		isFesterWearingClothespin = bool.Parse((string)data["isFesterWearingClothespin"]);
		hasFesterTalkedWithMeanie  = bool.Parse((string)data["hasFesterTalkedWithMeanie"]);
		hasFesterWalkedCloseToDog  = bool.Parse((string)data["hasFesterWalkedCloseToDog"]);
		isCatFollowing  = bool.Parse((string)data["isCatFollowing"]);
		hasFesterTalkedWithGeneral = bool.Parse((string)data["hasFesterTalkedWithGeneral"]);
		// gameCompleted is restored like any other flag. Nothing in this method treats it
		// specially or stops after it.
		gameCompleted = bool.Parse((string)data["gameCompleted"]);
		hasFesterTalkedWithBouncer = bool.Parse((string)data["hasFesterTalkedWithBouncer"]);
		beggarHasMoney = bool.Parse((string)data["beggarHasMoney"]);
		beggarHasPhoto = bool.Parse((string)data["beggarHasPhoto"]);
		lanceKnowsAboutGun = bool.Parse((string)data["lanceKnowsAboutGun"]);
		lanceKnowsAboutWatch = bool.Parse((string)data["lanceKnowsAboutWatch"]);
		lanceKnowsAboutRide = bool.Parse((string)data["lanceKnowsAboutRide"]);
		lanceKnowsAboutAmmo = bool.Parse((string)data["lanceKnowsAboutAmmo"]);
		hasClownPromisedGun = bool.Parse((string)data["hasClownPromisedGun"]);
		isFesterAwareOfBoostAMule = bool.Parse((string)data["isFesterAwareOfBoostAMule"]);
		hasFesterBoughtBoostAMule = bool.Parse((string)data["hasFesterBoughtBoostAMule"]);
		hasFesterOfferedTooth = bool.Parse((string)data["hasFesterOfferedTooth"]);
		lookedAtGoldSign = bool.Parse((string)data["lookedAtGoldSign"]);
		isHiccupDialogOver = bool.Parse((string)data["isHiccupDialogOver"]);
		isHiccupPassedOut = bool.Parse((string)data["isHiccupPassedOut"]);
		isHiccupAttached = bool.Parse((string)data["isHiccupAttached"]);
		isHiccupInPosition = bool.Parse((string)data["isHiccupInPosition"]);
		isToothAttached = bool.Parse((string)data["isToothAttached"]);
		isToothLoose = bool.Parse((string)data["isToothLoose"]);
		
		// Each key in this block matches a data.Add in getAllVariables character for character,
		// which is what lets a saved dictionary round-trip.
		talkedWithBankClerk = bool.Parse((string)data["talkedWithBankClerk"]);
		shownBudsID = bool.Parse((string)data["shownBudsID"]);
		shownBudsIDRecently = bool.Parse((string)data["shownBudsIDRecently"]);
		shownFestersID = bool.Parse((string)data["shownFestersID"]);
		shownPasswordRecently = bool.Parse((string)data["shownPasswordRecently"]);
		shownPassword = bool.Parse((string)data["shownPassword"]);
		receivedBox = bool.Parse((string)data["receivedBox"]);
		festerGotLicense = bool.Parse((string)data["festerGotLicense"]);
		
		talkingWithBankClerk = bool.Parse((string)data["talkingWithBankClerk"]);
		needIDForBankClerk = bool.Parse((string)data["needIDForBankClerk"]);
		
		lookedAtNewspaper = bool.Parse((string)data["lookedAtNewspaper"]);
		lookedAtFesterID = bool.Parse((string)data["lookedAtFesterID"]);
		lookedAtBudID = bool.Parse((string)data["lookedAtBudID"]);
		lookedAtShoppingList = bool.Parse((string)data["lookedAtShoppingList"]);
		
		// These three flags are restored like the others, and no inventory or photo state is
		// recomputed here. The fields simply take the saved values.
		changeInventoryCloseup = bool.Parse((string)data["changeInventoryCloseup"]);
		festerPhotoVisible = bool.Parse((string)data["festerPhotoVisible"]);
		budPhotoVisible = bool.Parse((string)data["budPhotoVisible"]);
		
		hasFesterFoundAmmo = bool.Parse((string)data["hasFesterFoundAmmo"]);
		hasFesterFoundGun = bool.Parse((string)data["hasFesterFoundGun"]);
		hasFesterFoundRide = bool.Parse((string)data["hasFesterFoundRide"]);
		hasFesterFoundWatch = bool.Parse((string)data["hasFesterFoundWatch"]);
		
		// Room-prefixed keys carry the room number inside the string. Renaming a field here also
		// means renaming its key in getAllVariables, or loading a newly saved dictionary fails at
		// that key.
		room1_hasFesterLookedAtTrashCan = bool.Parse((string)data["room1_hasFesterLookedAtTrashCan"]);
		room1_isFesterOnRoof = bool.Parse((string)data["room1_isFesterOnRoof"]);
		room1_hasFesterWokenUpMartha = bool.Parse((string)data["room1_hasFesterWokenUpMartha"]);
		room1_catLeaveRight = bool.Parse((string)data["room1_catLeaveRight"]);
		room1_catLeaveToAlley = bool.Parse((string)data["room1_catLeaveToAlley"]);
		
		
		// room3_bottleMachineProgression is an int among the room 3 flags. int.Parse restores
		// whatever number was saved, negative ones included, because the parse does no clamping.
		room3_bottleMachineProgression = int.Parse((string)data["room3_bottleMachineProgression"]);
		room3_hasHorseshoeBeenDropped = bool.Parse((string)data["room3_hasHorseshoeBeenDropped"]);
		room3_hasCoinBeenMoved = bool.Parse((string)data["room3_hasCoinBeenMoved"]);
		room3_triedHorseshoeOnTray = bool.Parse((string)data["room3_triedHorseshoeOnTray"]);
		room3_hasButtonBeenPressed = bool.Parse((string)data["room3_hasButtonBeenPressed"]);
		room3_hasSheriffReturned = bool.Parse((string)data["room3_hasSheriffReturned"]);
		
		room4_hasFesterVisitedPharmacy = bool.Parse((string)data["room4_hasFesterVisitedPharmacy"]);
		room4_hasFesterTakenFishCookies = bool.Parse((string)data["room4_hasFesterTakenFishCookies"]);
		
		// room5_room1 and room5_room2 are ints, not flags, so they use int.Parse even though they
		// sit beside boolean entries.
		room5_room1 = int.Parse((string)data["room5_room1"]);
		room5_room2 = int.Parse((string)data["room5_room2"]);
		room5_hasFesterTriedToOpenWindow = bool.Parse((string)data["room5_hasFesterTriedToOpenWindow"]);
		
		room6_hasPlayerFailedToothPuzzle = bool.Parse((string)data["room6_hasPlayerFailedToothPuzzle"]);
		room6_hasPlayerKnockedOnDoor3 = bool.Parse((string)data["room6_hasPlayerKnockedOnDoor3"]);
		room6_hasFesterTalkedWithHiccup = bool.Parse((string)data["room6_hasFesterTalkedWithHiccup"]);
		
		room7_timesWalkedIntoSmell = int.Parse((string)data["room7_timesWalkedIntoSmell"]);
		
		room8_lipstickAppears = bool.Parse((string)data["room8_lipstickAppears"]);
		room8_catLeaveToAlley = bool.Parse((string)data["room8_catLeaveToAlley"]);
		room8_catLeaveLeft = bool.Parse((string)data["room8_catLeaveLeft"]);
		room8_catLeaveBottom = bool.Parse((string)data["room8_catLeaveBottom"]);
		
		room9_hasFesterTriedToOpenDoor = bool.Parse((string)data["room9_hasFesterTriedToOpenDoor"]);
		room9_hasFesterLookedAtChimney = bool.Parse((string)data["room9_hasFesterLookedAtChimney"]);
		room9_isSquirrelGone = bool.Parse((string)data["room9_isSquirrelGone"]);
		room9_hasFesterTriedToClimbTree = bool.Parse((string)data["room9_hasFesterTriedToClimbTree"]);
		
		room10_hasPlayerTalkedToBeggar = bool.Parse((string)data["room10_hasPlayerTalkedToBeggar"]);
		room10_hasPlayerLookedAtClothes = bool.Parse((string)data["room10_hasPlayerLookedAtClothes"]);
		room10_catLeaveLeft = bool.Parse((string)data["room10_catLeaveLeft"]);
		
		room11_shackNotifierShown = bool.Parse((string)data["room11_shackNotifierShown"]);
		
		// Room 13 mixes three value types. The phase, loop, frame and mug-contents entries are
		// ints, the outcome entries are bools, and room13_trans is a float, so each line's parser
		// must match its field's type.
		room13_toothPolishPhase = int.Parse((string)data["room13_toothPolishPhase"]);
		room13_hiccupLoop = int.Parse((string)data["room13_hiccupLoop"]);
		room13_hiccupFrame = int.Parse((string)data["room13_hiccupFrame"]);
		room13_hasFesterSeenLooseTooth = bool.Parse((string)data["room13_hasFesterSeenLooseTooth"]);
		room13_hasPlayerFailedToothPuzzle = bool.Parse((string)data["room13_hasPlayerFailedToothPuzzle"]);
		room13_hasFesterUsedSponge = bool.Parse((string)data["room13_hasFesterUsedSponge"]);	
		room13_mugContentsFester = int.Parse((string)data["room13_mugContentsFester"]);
		room13_mugContentsHiccup = int.Parse((string)data["room13_mugContentsHiccup"]);
		room13_mugPuzzleSuccess = bool.Parse((string)data["room13_mugPuzzleSuccess"]);
		room13_trans = float.Parse((string)data["room13_trans"]);
		
		room15_excuse = int.Parse((string)data["room15_excuse"]);
		room15_hasFesterTakenSponges = bool.Parse((string)data["room15_hasFesterTakenSponges"]);
		
		room16_timesTriedToStealDonut = int.Parse((string)data["room16_timesTriedToStealDonut"]);
		room16_isFesterTalkingWithSheriff = bool.Parse((string)data["room16_isFesterTalkingWithSheriff"]);
		
		// room17_barkSound is restored as the stored int. Nothing is re-picked on load, so the
		// same value comes back.
		room17_barkSound = int.Parse((string)data["room17_barkSound"]);
		room17_xpos = float.Parse((string)data["room17_xpos"]);
		room17_isBootFlying = bool.Parse((string)data["room17_isBootFlying"]);
		room17_dogLeavesScreen = bool.Parse((string)data["room17_dogLeavesScreen"]);
		room17_fester_does_something_stupid = bool.Parse((string)data["room17_fester_does_something_stupid"]);
		
		// room18_trans1 and room18_trans2 are floats and follow the culture rule described for
		// audioTime.
		room18_trans1 = float.Parse((string)data["room18_trans1"]);
		room18_trans2 = float.Parse((string)data["room18_trans2"]);
		
		// Room19
		room19_paperBoyDirection = int.Parse((string)data["room19_paperBoyDirection"]);
		// This block reads room19_paperBoyDirection before room19_isPaperBoyTalking, the reverse
		// of the order in getAllVariables. That does no harm, because dictionary lookups go by
		// key, not by position.
		room19_isPaperBoyTalking = bool.Parse((string)data["room19_isPaperBoyTalking"]);
		room19_newsRandomizer1 = int.Parse((string)data["room19_newsRandomizer1"]);
		room19_newsRandomizer2 = int.Parse((string)data["room19_newsRandomizer2"]);
		room19_catLeaveToAlley = bool.Parse((string)data["room19_catLeaveToAlley"]);
		room19_catLeaveLeft = bool.Parse((string)data["room19_catLeaveLeft"]);
		
		// Room20
		room20_isDoorOpen = bool.Parse((string)data["room20_isDoorOpen"]);
		room20_isStoveUnlocked = bool.Parse((string)data["room20_isStoveUnlocked"]);
		room20_hasFesterLookedAtNote = bool.Parse((string)data["room20_hasFesterLookedAtNote"]);
		room20_hasFesterTriedToOpenStove = bool.Parse((string)data["room20_hasFesterTriedToOpenStove"]);
		room20_isStoveOpen = bool.Parse((string)data["room20_isStoveOpen"]);
		
		//Room21
		room21_festerOnLadder = int.Parse((string)data["room21_festerOnLadder"]);
		
		//Room22
		room22_checkAmmo = bool.Parse((string)data["room22_checkAmmo"]);
		room22_checkGun = bool.Parse((string)data["room22_checkGun"]);
		room22_checkRide = bool.Parse((string)data["room22_checkRide"]);
		room22_checkWatch = bool.Parse((string)data["room22_checkWatch"]);
		room22_triggerPencilSound = bool.Parse((string)data["room22_triggerPencilSound"]);
		
		room22_mode = int.Parse((string)data["room22_mode"]);
		// Despite its flag-like name, room23_hasFesterVisitedBank is parsed as an int. The stored
		// text must be a number such as "1", and a stored "True" would throw FormatException.
		room23_hasFesterVisitedBank = int.Parse((string)data["room23_hasFesterVisitedBank"]);
		room23_hasFesterReadPlaque = bool.Parse((string)data["room23_hasFesterReadPlaque"]);
		room23_waitForBullet = bool.Parse((string)data["room23_waitForBullet"]);
		room23_waitForChandelier = bool.Parse((string)data["room23_waitForChandelier"]);
		
		// Room25: Wanted
		room25_trans = float.Parse((string)data["room25_trans"]);
		// room25_ambientVolume is an int between two floats. A stored "0.5" would fail int.Parse,
		// so the parser on each line must stay matched to its field's type.
		room25_ambientVolume = int.Parse((string)data["room25_ambientVolume"]);
		room25_ypos = float.Parse((string)data["room25_ypos"]);
		
		// Room26: Bust a Gut!
		room26_trans = float.Parse((string)data["room26_trans"]);
		
		// Room29: Bad Boots
		room29_ypos = float.Parse((string)data["room29_ypos"]);
	}
	
    /// <summary>
    /// Builds a new dictionary on each call, so the caller owns it, and later changes to the fields
    /// do not alter a dictionary already returned. Every value is a string. Bools become "True" or
    /// "False", ints become plain digits, and floats use the current culture's formatting. The set
    /// of keys mirrors setAllVariables one to one.
    /// </summary>
    Dictionary<string, object> getAllVariables()
    {
        // Add throws ArgumentException on a duplicate key, so each key may appear only once below.
        // A new saved field needs one Add here and one matching parse in setAllVariables.
        Dictionary<string, object> data = new Dictionary<string, object>();

		data.Add("audioLoop", audioLoop.ToString());
		// audioClipName is added without ToString, so a null field stores a null value, and
		// setAllVariables casts that back to null without error.
		data.Add("audioClipName", audioClipName);
		data.Add("audioIsPlaying", audioIsPlaying.ToString());
		// In a culture that uses '.' as the decimal separator, 0.25f is written as "0.25", and the
		// matching float.Parse reads it back as 0.25.
		data.Add("audioTime", audioTime.ToString());

        data.Add("roomAfterFadeInDone", roomAfterFadeInDone.ToString()); //used for enabling hud first time
		data.Add("hiccupInt", hiccupInt.ToString()); //destination room for hiccup
        data.Add("screenshotSpriteNumber", screenshotSpriteNumber.ToString()); //watermark placeholders
        data.Add("couponItemCount", couponItemCount.ToString()); //holds the amount of items collected to get the coupon (bud held 3)
        data.Add("paperBoyTimer", paperBoyTimer.ToString()); //determines how long it has been since the PaperBoy has had something to say
        // From here the counters are written with int.ToString, so 3 becomes "3", the form
        // int.Parse expects on load.
        data.Add("photoPuzzleProgression", photoPuzzleProgression.ToString());
        data.Add("cegoX", cegoX.ToString());
        data.Add("cegoY", cegoY.ToString());
        data.Add("cegoSpeechView", cegoSpeechView.ToString()); //used for the speech views
        data.Add("timesTalkedWithPaperboy", timesTalkedWithPaperboy.ToString());
        data.Add("timesTalkedWithClown", timesTalkedWithClown.ToString());
        data.Add("timesUsedWhoopieCushion", timesUsedWhoopieCushion.ToString());
        data.Add("timesLookedAtBankClerk", timesLookedAtBankClerk.ToString());
        data.Add("timesTalkedWithSheriff", timesTalkedWithSheriff.ToString());
        data.Add("prisonerProgression", prisonerProgression.ToString());
        data.Add("timesTalkedWithBob", timesTalkedWithBob.ToString());
        data.Add("timesTalkedWithPharmacist", timesTalkedWithPharmacist.ToString());
        data.Add("timesVisitedRoom4", timesVisitedRoom4.ToString()); //rooms 33, 34, and 35 use this
        data.Add("timesLookedAtMartha", timesLookedAtMartha.ToString());
        data.Add("pianoPlayerDialogueCycle", pianoPlayerDialogueCycle.ToString());
        data.Add("catDialogueCycle", catDialogueCycle.ToString());
        data.Add("spongeQuantity", spongeQuantity.ToString()); //Number of Sponges

        //coupon breakdown
        //Fester - 1 List - 1 Money - 1 Watch - 1 License - 1 Gun - 1
        //Bud - Photo - 1 Name - 1 Bag - 1 Suit - 1 Bad Hair - 1
        data.Add("hasPlayerShownCoupon", hasPlayerShownCoupon.ToString());
        // Flags are written as "True" or "False", which bool.Parse accepts on load regardless of
        // case.
        data.Add("isPaperBoyTalkingWithFester", isPaperBoyTalkingWithFester.ToString());
        data.Add("permissionToEnterSaloon", permissionToEnterSaloon.ToString());
        data.Add("hasBeggarOfferedID", hasBeggarOfferedID.ToString());
        data.Add("forceFadeIn", forceFadeIn.ToString());
        data.Add("talkedWithBob", talkedWithBob.ToString()); // used to permit walk-away talk w/Sheriff
        data.Add("talkedWithMartha", talkedWithMartha.ToString());
        data.Add("hasPlayerCollectedCouponItems", hasPlayerCollectedCouponItems.ToString()); //This is used for destructible objects
        data.Add("festerKnowsAboutStinkyGringo", festerKnowsAboutStinkyGringo.ToString()); //Originally named useGringoKey
        data.Add("hasBouncerAskedForID", hasBouncerAskedForID.ToString());
        data.Add("isLocationLakeActive", isLocationLakeActive.ToString());
        data.Add("isLocationShackActive", isLocationShackActive.ToString());
        data.Add("isFesterWearingClothespin", isFesterWearingClothespin.ToString());
        data.Add("hasFesterTalkedWithMeanie", hasFesterTalkedWithMeanie.ToString());
        data.Add("hasFesterWalkedCloseToDog", hasFesterWalkedCloseToDog.ToString());
        data.Add("isCatFollowing", isCatFollowing.ToString());
        data.Add("hasFesterTalkedWithGeneral", hasFesterTalkedWithGeneral.ToString());
        data.Add("gameCompleted", gameCompleted.ToString());
        data.Add("hasFesterTalkedWithBouncer", hasFesterTalkedWithBouncer.ToString());
        data.Add("beggarHasMoney", beggarHasMoney.ToString());
        data.Add("beggarHasPhoto", beggarHasPhoto.ToString());
        data.Add("lanceKnowsAboutGun", lanceKnowsAboutGun.ToString()); //reveals Boost-A-Mule's weakness
        data.Add("lanceKnowsAboutWatch", lanceKnowsAboutWatch.ToString());
        data.Add("lanceKnowsAboutRide", lanceKnowsAboutRide.ToString());
        data.Add("lanceKnowsAboutAmmo", lanceKnowsAboutAmmo.ToString());
        data.Add("hasClownPromisedGun", hasClownPromisedGun.ToString());
        data.Add("isFesterAwareOfBoostAMule", isFesterAwareOfBoostAMule.ToString());
        data.Add("hasFesterBoughtBoostAMule", hasFesterBoughtBoostAMule.ToString());
        data.Add("hasFesterOfferedTooth", hasFesterOfferedTooth.ToString());
        data.Add("lookedAtGoldSign", lookedAtGoldSign.ToString()); //effects Tooth Cartt and Greetings Card items
        data.Add("isHiccupDialogOver", isHiccupDialogOver.ToString());
        data.Add("isHiccupPassedOut", isHiccupPassedOut.ToString());
        data.Add("isHiccupAttached", isHiccupAttached.ToString());
        data.Add("isHiccupInPosition", isHiccupInPosition.ToString());
        data.Add("isToothAttached", isToothAttached.ToString());
        data.Add("isToothLoose", isToothLoose.ToString());

        //General - part 2
        data.Add("talkedWithBankClerk", talkedWithBankClerk.ToString());
        // These flags are stored independently, and nothing in this method keeps "shown" and
        // "shownRecently" pairs consistent with each other.
        data.Add("shownBudsID", shownBudsID.ToString());
        data.Add("shownBudsIDRecently", shownBudsIDRecently.ToString());
        data.Add("shownFestersID", shownFestersID.ToString());
        data.Add("shownPasswordRecently", shownPasswordRecently.ToString());
        data.Add("shownPassword", shownPassword.ToString());
        data.Add("receivedBox", receivedBox.ToString());
        data.Add("festerGotLicense", festerGotLicense.ToString());

        data.Add("talkingWithBankClerk", talkingWithBankClerk.ToString()); // used to init CP for asking about ID
        data.Add("needIDForBankClerk", needIDForBankClerk.ToString()); //Dipping Pen item is visible after talking with Bank Clerk and being asked for ID

        data.Add("lookedAtNewspaper", lookedAtNewspaper.ToString());
        data.Add("lookedAtFesterID", lookedAtFesterID.ToString());
        data.Add("lookedAtBudID", lookedAtBudID.ToString());
        data.Add("lookedAtShoppingList", lookedAtShoppingList.ToString());

        data.Add("changeInventoryCloseup", changeInventoryCloseup.ToString()); // another approach (see Chimney Inventory handling)
        data.Add("festerPhotoVisible", festerPhotoVisible.ToString()); // Another approach
        data.Add("budPhotoVisible", budPhotoVisible.ToString()); // Another approach

        //list privvies:
        data.Add("hasFesterFoundAmmo", hasFesterFoundAmmo.ToString());
        // The found flags are saved separately from the room22 check flags further down. Both sets
        // are independent bools, and nothing here ties one to the other.
        data.Add("hasFesterFoundGun", hasFesterFoundGun.ToString());
        data.Add("hasFesterFoundRide", hasFesterFoundRide.ToString());
        data.Add("hasFesterFoundWatch", hasFesterFoundWatch.ToString());

        //Room by Room Privvies and Globals

        //Room1
        data.Add("room1_hasFesterLookedAtTrashCan", room1_hasFesterLookedAtTrashCan.ToString()); //triggers fester to go up to roof
        data.Add("room1_isFesterOnRoof", room1_isFesterOnRoof.ToString()); //activates bottle stack
        data.Add("room1_hasFesterWokenUpMartha", room1_hasFesterWokenUpMartha.ToString()); //fester has awakened martha (both need to be true to play martha scene)
        data.Add("room1_catLeaveRight", room1_catLeaveRight.ToString());
        data.Add("room1_catLeaveToAlley", room1_catLeaveToAlley.ToString());

        //Room3
        data.Add("room3_bottleMachineProgression", room3_bottleMachineProgression.ToString()); //init at 0 to handle underflow
        data.Add("room3_hasHorseshoeBeenDropped", room3_hasHorseshoeBeenDropped.ToString());
        data.Add("room3_hasCoinBeenMoved", room3_hasCoinBeenMoved.ToString());
        data.Add("room3_triedHorseshoeOnTray", room3_triedHorseshoeOnTray.ToString());
        data.Add("room3_hasButtonBeenPressed", room3_hasButtonBeenPressed.ToString()); //once clicked, you get prompted to give bottles
        data.Add("room3_hasSheriffReturned", room3_hasSheriffReturned.ToString()); //if true, fester stops into room if watch has been discovered

        //Room4
        data.Add("room4_hasFesterVisitedPharmacy", room4_hasFesterVisitedPharmacy.ToString()); //after giving the list to the Pharmacist, Cego is missing
        data.Add("room4_hasFesterTakenFishCookies", room4_hasFesterTakenFishCookies.ToString()); //cookies revealed if second option in get_fishcakes chosen

        //Room5
        data.Add("room5_room1", room5_room1.ToString()); //for controlling cats entrance from hiccup or alley
        data.Add("room5_room2", room5_room2.ToString()); //for controlling dogs location
        data.Add("room5_hasFesterTriedToOpenWindow", room5_hasFesterTriedToOpenWindow.ToString()); //dog is revealed to be a stuffed animal after first attempt

        //Room6
        data.Add("room6_hasPlayerFailedToothPuzzle", room6_hasPlayerFailedToothPuzzle.ToString());
        data.Add("room6_hasPlayerKnockedOnDoor3", room6_hasPlayerKnockedOnDoor3.ToString());
        data.Add("room6_hasFesterTalkedWithHiccup", room6_hasFesterTalkedWithHiccup.ToString()); //cant return to hiccup after talking the first time

        //Room7
        data.Add("room7_timesWalkedIntoSmell", room7_timesWalkedIntoSmell.ToString()); //handles dialogue when walking into the smell repeatedly

        //Room8
        data.Add("room8_lipstickAppears", room8_lipstickAppears.ToString()); //display lipstick after reading note
        data.Add("room8_catLeaveToAlley", room8_catLeaveToAlley.ToString());
        data.Add("room8_catLeaveLeft", room8_catLeaveLeft.ToString());
        data.Add("room8_catLeaveBottom", room8_catLeaveBottom.ToString());

        //Room9:
        data.Add("room9_hasFesterTriedToOpenDoor", room9_hasFesterTriedToOpenDoor.ToString());
        data.Add("room9_hasFesterLookedAtChimney", room9_hasFesterLookedAtChimney.ToString()); //enables outhouse loose board
        data.Add("room9_isSquirrelGone", room9_isSquirrelGone.ToString());
        data.Add("room9_hasFesterTriedToClimbTree", room9_hasFesterTriedToClimbTree.ToString());

        //Room10
        data.Add("room10_hasPlayerTalkedToBeggar", room10_hasPlayerTalkedToBeggar.ToString()); //gives player reason to access inventory
        data.Add("room10_hasPlayerLookedAtClothes", room10_hasPlayerLookedAtClothes.ToString()); //makes a cat disappear
        data.Add("room10_catLeaveLeft", room10_catLeaveLeft.ToString());

        //Room11:
        data.Add("room11_shackNotifierShown", room11_shackNotifierShown.ToString()); //toggles activation of hiccup and bud

        //Room13:
        data.Add("room13_toothPolishPhase", room13_toothPolishPhase.ToString());
        // room13_hiccupLoop and room13_hiccupFrame are saved as their current ints, so a load puts
        // them back at exactly these values.
        data.Add("room13_hiccupLoop", room13_hiccupLoop.ToString());
        data.Add("room13_hiccupFrame", room13_hiccupFrame.ToString());
        data.Add("room13_hasFesterSeenLooseTooth", room13_hasFesterSeenLooseTooth.ToString());
        data.Add("room13_hasPlayerFailedToothPuzzle", room13_hasPlayerFailedToothPuzzle.ToString());
        data.Add("room13_hasFesterUsedSponge", room13_hasFesterUsedSponge.ToString());
        data.Add("room13_mugContentsFester", room13_mugContentsFester.ToString()); //this is set via the hotspot and read from the puzzle script to display the contents of the live mug
        data.Add("room13_mugContentsHiccup", room13_mugContentsHiccup.ToString()); //this should be read during the puzzle from the hotspot to determine who becomes passed out
        data.Add("room13_mugPuzzleSuccess", room13_mugPuzzleSuccess.ToString());
        data.Add("room13_trans", room13_trans.ToString());

        //Room15
        data.Add("room15_excuse", room15_excuse.ToString()); //determines what fester says to the meanie when told to go outside
        data.Add("room15_hasFesterTakenSponges", room15_hasFesterTakenSponges.ToString());

        //Room16
        data.Add("room16_timesTriedToStealDonut", room16_timesTriedToStealDonut.ToString());
        data.Add("room16_isFesterTalkingWithSheriff", room16_isFesterTalkingWithSheriff.ToString()); //enables donut movement

        //Room17
        data.Add("room17_barkSound", room17_barkSound.ToString()); //randomizes based on 3 different barks
        data.Add("room17_xpos", room17_xpos.ToString()); //underflow prevention
        data.Add("room17_isBootFlying", room17_isBootFlying.ToString());
        data.Add("room17_dogLeavesScreen", room17_dogLeavesScreen.ToString());
        data.Add("room17_fester_does_something_stupid", room17_fester_does_something_stupid.ToString());

        //Room18
        data.Add("room18_trans1", room18_trans1.ToString()); //underflow prevention
        data.Add("room18_trans2", room18_trans2.ToString());

        //Room19 - Completed
        data.Add("room19_isPaperBoyTalking", room19_isPaperBoyTalking.ToString());
        // The two room19_newsRandomizer values are saved as their current ints, so loading
        // restores the same values rather than choosing new ones.
        data.Add("room19_paperBoyDirection", room19_paperBoyDirection.ToString());
        data.Add("room19_newsRandomizer1", room19_newsRandomizer1.ToString());
        data.Add("room19_newsRandomizer2", room19_newsRandomizer2.ToString());
        data.Add("room19_catLeaveToAlley", room19_catLeaveToAlley.ToString());
        data.Add("room19_catLeaveLeft", room19_catLeaveLeft.ToString());

        //Room20
        data.Add("room20_isDoorOpen", room20_isDoorOpen.ToString());
        data.Add("room20_isStoveUnlocked", room20_isStoveUnlocked.ToString());
        data.Add("room20_hasFesterLookedAtNote", room20_hasFesterLookedAtNote.ToString());
        data.Add("room20_hasFesterTriedToOpenStove", room20_hasFesterTriedToOpenStove.ToString());
        data.Add("room20_isStoveOpen", room20_isStoveOpen.ToString());

        //Room21
        data.Add("room21_festerOnLadder", room21_festerOnLadder.ToString());

        //Room22
        data.Add("room22_checkAmmo", room22_checkAmmo.ToString()); //activated/deactivated from scripts
        data.Add("room22_checkGun", room22_checkGun.ToString());
        data.Add("room22_checkRide", room22_checkRide.ToString());
        data.Add("room22_checkWatch", room22_checkWatch.ToString());
        data.Add("room22_triggerPencilSound", room22_triggerPencilSound.ToString());

        //17, 18, 19 and 20 privvie values
        //unknown = 0, used but nothing usefull = 1, 15 = 15, 17 = 17, 18 = 18, 19 = 19, 20 = 20
        data.Add("room22_mode", room22_mode.ToString());
        // This is an int written with int.ToString, matching the int.Parse in setAllVariables, not
        // a bool.
        data.Add("room23_hasFesterVisitedBank", room23_hasFesterVisitedBank.ToString()); //1 when visiting without bad hair
        data.Add("room23_hasFesterReadPlaque", room23_hasFesterReadPlaque.ToString());
        data.Add("room23_waitForBullet", room23_waitForBullet.ToString()); //used as a switch to delay door swing
        data.Add("room23_waitForChandelier", room23_waitForChandelier.ToString());  //used for the door bumper behind the glass
        // The remaining room entries have no section headers. The trans and ypos entries are
        // culture-formatted floats, and room25_ambientVolume is an int.
        data.Add("room25_trans", room25_trans.ToString());
        data.Add("room25_ambientVolume", room25_ambientVolume.ToString());
        data.Add("room25_ypos", room25_ypos.ToString());
        data.Add("room26_trans", room26_trans.ToString());
        data.Add("room29_ypos", room29_ypos.ToString());

        // The returned dictionary holds exactly the keys that setAllVariables reads, with no extra
        // keys and none left out.
        return data;
    }
}
