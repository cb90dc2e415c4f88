/*
 * Holds shared game state as public fields on one MonoBehaviour: counters, flags and float
 * positions, audioEffect, Item and Dialog references, and links to the RoomManager, Cursor,
 * ObjectPathFinder, Inventory, Gui, GlobalScript and DialogManager. The static field _GBV stores
 * the instance that the static View properties read through. On first access, each property looks
 * up a View by its own name through that instance's views and keeps the result in a private field,
 * so later reads skip the lookup. Because those getters dereference _GBV and _GBV.views, both must
 * be set before any of them is read. Most fields start at zero, false or null; the few with
 * initializers are overridden by values Unity has serialized into a scene or prefab.
 */
using UnityEngine;

public partial class GBV : MonoBehaviour
{
	/// <summary>
	/// Defaults to an empty string rather than null, so comparisons or Length work before any clip
	/// name has been stored.
	/// </summary>
	public string audioClipName = string.Empty;
	/// <summary>
	/// Starts true, while the other audio fields start false or zero. These fields hold a clip
	/// name, a playing flag, a loop flag and a time position as separate data, and nothing in the
	/// declarations links them, so code that writes one must keep the others consistent.
	/// </summary>
	public bool audioIsPlaying = true;
	public bool audioLoop;
	public float audioTime;
	/// <summary>
	/// Bool flags default to false, so each one reads as "not yet" until some code sets it. Nothing
	/// here resets them, so a flag stays true until it is written again.
	/// </summary>
	public bool roomAfterFadeInDone;
	/// <summary>
	/// A plain int that starts at 0. The declaration sets no range, so the meaning of each value
	/// depends entirely on the code that reads and writes it.
	/// </summary>
	public int hiccupInt;
	public int screenshotSpriteNumber;
	/// <summary>
	/// Kept apart from the hasPlayerCollectedCouponItems flag, so the count and the flag can
	/// disagree unless code that changes one also updates the other.
	/// </summary>
	public int couponItemCount;
	/// <summary>
	/// A float that starts at 0f and can hold fractional values. Nothing here clamps or wraps it.
	/// </summary>
	public float paperBoyTimer;
	public int photoPuzzleProgression;
	/// <summary>
	/// Two ints read as a pair by their X and Y suffixes. Both start at 0 until assigned.
	/// </summary>
	public int cegoX;
	public int cegoY;
	public int cegoSpeechView;
	/// <summary>
	/// Counters named timesX start at 0. Any increment is up to the callers, and the field sets no
	/// upper bound.
	/// </summary>
	public int timesTalkedWithPaperboy;
	public int timesTalkedWithClown;
	public int timesUsedWhoopieCushion;
	public int timesLookedAtBankClerk;
	public int timesTalkedWithSheriff;
	public int prisonerProgression;
	public int timesTalkedWithBob;
	public int timesTalkedWithPharmacist;
	public int timesVisitedRoom4;
	public int timesLookedAtMartha;
	/// <summary>
	/// These cycle values start at 0 and have no upper bound here. A caller that steps through a
	/// fixed set of lines must wrap the value itself, or it will run past the last one.
	/// </summary>
	public int pianoPlayerDialogueCycle;
	public int catDialogueCycle;
	/// <summary>
	/// A quantity stored as an int, so it can go below zero or above any count that makes sense
	/// unless callers check it.
	/// </summary>
	public int spongeQuantity;
	public bool hasPlayerShownCoupon;
	public bool isPaperBoyTalkingWithFester;
	public bool permissionToEnterSaloon;
	public bool hasBeggarOfferedID;
	public bool forceFadeIn;
	public bool talkedWithBob;
	public bool talkedWithMartha;
	public bool hasPlayerCollectedCouponItems;
	public bool festerKnowsAboutStinkyGringo;
	public bool hasBouncerAskedForID;
	public bool isLocationLakeActive;
	public bool isLocationShackActive;
	public bool isFesterWearingClothespin;
	public bool hasFesterTalkedWithMeanie;
	public bool hasFesterWalkedCloseToDog;
	public bool isCatFollowing;
	public bool hasFesterTalkedWithGeneral;
	public bool gameCompleted;
	public bool hasFesterTalkedWithBouncer;
	public bool beggarHasMoney;
	public bool beggarHasPhoto;
	public bool lanceKnowsAboutGun;
	public bool lanceKnowsAboutWatch;
	public bool lanceKnowsAboutRide;
	public bool lanceKnowsAboutAmmo;
	public bool hasClownPromisedGun;
	public bool isFesterAwareOfBoostAMule;
	public bool hasFesterBoughtBoostAMule;
	public bool hasFesterOfferedTooth;
	public bool lookedAtGoldSign;
	/// <summary>
	/// Four independent hiccup flags. Nothing makes them mutually exclusive, so any mix of true and
	/// false can be stored.
	/// </summary>
	public bool isHiccupDialogOver;
	public bool isHiccupPassedOut;
	public bool isHiccupAttached;
	public bool isHiccupInPosition;
	public bool isToothAttached;
	public bool isToothLoose;
	public bool talkedWithBankClerk;
	/// <summary>
	/// shownBudsID and shownBudsIDRecently are separate fields, so one can be true while the other
	/// is false. Clearing one does not clear the other.
	/// </summary>
	public bool shownBudsID;
	public bool shownBudsIDRecently;
	public bool shownFestersID;
	/// <summary>
	/// The "Recently" flag and the plain flag on the next line are independent, the same as the ID
	/// pair above.
	/// </summary>
	public bool shownPasswordRecently;
	public bool shownPassword;
	public bool receivedBox;
	public bool festerGotLicense;
	public bool talkingWithBankClerk;
	public bool needIDForBankClerk;
	public bool lookedAtNewspaper;
	public bool lookedAtFesterID;
	public bool lookedAtBudID;
	public bool lookedAtShoppingList;
	public bool changeInventoryCloseup;
	public bool festerPhotoVisible;
	public bool budPhotoVisible;
	public bool hasFesterFoundAmmo;
	public bool hasFesterFoundGun;
	public bool hasFesterFoundRide;
	public bool hasFesterFoundWatch;
	/// <summary>
	/// The room1_, room3_ and similar prefixes group state by the number in the name. The prefix is
	/// only a naming convention, and the compiler ties these fields to no room object.
	/// </summary>
	public bool room1_hasFesterLookedAtTrashCan;
	public bool room1_isFesterOnRoof;
	public bool room1_hasFesterWokenUpMartha;
	public bool room1_catLeaveRight;
	public bool room1_catLeaveToAlley;
	/// <summary>
	/// A progression value stored as an int that starts at 0. The steps it moves through are set by
	/// the code that advances it; none are listed here.
	/// </summary>
	public int room3_bottleMachineProgression;
	public bool room3_hasHorseshoeBeenDropped;
	public bool room3_hasCoinBeenMoved;
	public bool room3_triedHorseshoeOnTray;
	public bool room3_hasButtonBeenPressed;
	public bool room3_hasSheriffReturned;
	public bool room4_hasFesterVisitedPharmacy;
	public bool room4_hasFesterTakenFishCookies;
	public int room5_room1;
	public int room5_room2;
	public bool room5_hasFesterTriedToOpenWindow;
	public bool room6_hasPlayerFailedToothPuzzle;
	public bool room6_hasPlayerKnockedOnDoor3;
	public bool room6_hasFesterTalkedWithHiccup;
	public int room7_timesWalkedIntoSmell;
	public bool room8_lipstickAppears;
	public bool room8_catLeaveToAlley;
	public bool room8_catLeaveLeft;
	public bool room8_catLeaveBottom;
	public bool room9_hasFesterTriedToOpenDoor;
	public bool room9_hasFesterLookedAtChimney;
	public bool room9_isSquirrelGone;
	public bool room9_hasFesterTriedToClimbTree;
	public bool room10_hasPlayerTalkedToBeggar;
	public bool room10_hasPlayerLookedAtClothes;
	public bool room10_catLeaveLeft;
	public bool room11_shackNotifierShown;
	/// <summary>
	/// Phase, loop and frame for room13 are three separate ints, all starting at 0. Keeping them in
	/// step is left to whatever code updates them.
	/// </summary>
	public int room13_toothPolishPhase;
	public int room13_hiccupLoop;
	public int room13_hiccupFrame;
	public bool room13_hasFesterSeenLooseTooth;
	public bool room13_hasPlayerFailedToothPuzzle;
	public bool room13_hasFesterUsedSponge;
	/// <summary>
	/// The two mug contents are stored separately as ints starting at 0. Comparing or combining
	/// them is left to the caller.
	/// </summary>
	public int room13_mugContentsFester;
	public int room13_mugContentsHiccup;
	public bool room13_mugPuzzleSuccess;
	/// <summary>
	/// Starts at 100f, while room18_trans1, room18_trans2, room25_trans and room26_trans start at
	/// 0f. Code that reads any of them before writing sees these different starting values.
	/// </summary>
	public float room13_trans = 100f;
	public int room15_excuse;
	public bool room15_hasFesterTakenSponges;
	public int room16_timesTriedToStealDonut;
	public bool room16_isFesterTalkingWithSheriff;
	public int room17_barkSound;
	public bool room17_isBootFlying;
	public bool room17_dogLeavesScreen;
	public bool room17_fester_does_something_stupid;
	public float room18_trans1;
	public float room18_trans2;
	public bool room19_isPaperBoyTalking;
	public int room19_paperBoyDirection;
	/// <summary>
	/// Both randomizer ints start at 0, so reading one before it is set gives 0, not a random
	/// value.
	/// </summary>
	public int room19_newsRandomizer1;
	public int room19_newsRandomizer2;
	public bool room19_catLeaveToAlley;
	public bool room19_catLeaveLeft;
	/// <summary>
	/// room20_isDoorOpen, room20_isStoveUnlocked and room20_isStoveOpen are separate bools, so the
	/// declarations allow a stove that is open but not unlocked. Any order between them is kept
	/// only by the code that sets them.
	/// </summary>
	public bool room20_isDoorOpen;
	public bool room20_isStoveUnlocked;
	public bool room20_hasFesterLookedAtNote;
	public bool room20_hasFesterTriedToOpenStove;
	public bool room20_isStoveOpen;
	/// <summary>
	/// An int rather than a bool, so it can hold more than two states. It starts at 0.
	/// </summary>
	public int room21_festerOnLadder;
	/// <summary>
	/// One flag per name in the suffix. They are independent of the matching hasFesterFound fields
	/// above, so setting one does not set the other.
	/// </summary>
	public bool room22_checkAmmo;
	public bool room22_checkGun;
	public bool room22_checkRide;
	public bool room22_checkWatch;
	public bool room22_triggerPencilSound;
	public int room22_mode;
	/// <summary>
	/// Declared as an int despite its has- prefix, so it is assigned and tested as a number,
	/// starting at 0.
	/// </summary>
	public int room23_hasFesterVisitedBank;
	public bool room23_hasFesterReadPlaque;
	public bool room23_waitForBullet;
	public bool room23_waitForChandelier;
	public float room25_trans;
	/// <summary>
	/// An int that starts at 0. The declaration gives it no unit or range.
	/// </summary>
	public int room25_ambientVolume;
	public float room25_ypos;
	public float room26_trans;
	public float room29_ypos;
	
	// Sounds
	public audioEffect aBackbreak;
	/// <summary>
	/// Each audioEffect field is a reference that stays null unless Unity fills it from serialized
	/// data or code assigns it. Calling a member through one that was never set throws a
	/// NullReferenceException.
	/// </summary>
	public audioEffect aBlink;
	public audioEffect aBody_drag;
	public audioEffect aBud_appear;
	public audioEffect aBud_appear1;
	public audioEffect aBullethit;
	public audioEffect aCameraFlash;
	public audioEffect aCartoon_whoop;
	public audioEffect aClose_bottle;
	public audioEffect aCoin_drops;
	public audioEffect aDeposit_box_close;
	public audioEffect aDeposit_box_open;
	public audioEffect aFall;
	public audioEffect aFall_short;
	public audioEffect aFall_short1;
	public audioEffect aFart1;
	public audioEffect aFart2;
	public audioEffect aFart3;
	public audioEffect aFart_flame;
	public audioEffect aFester_drink;
	public audioEffect aFester_hit_ground;
	public audioEffect aFloor_board;
	public audioEffect aGet_coin;
	public audioEffect aGhost_appear;
	public audioEffect aGhost_attack;
	public audioEffect aGlass_hit;
	public audioEffect aGlass_hit1;
	public audioEffect aGunshot;
	public audioEffect aHiccup_dance;
	public audioEffect aHiccup_drink;
	public audioEffect aHiccup_hit_floor;
	public audioEffect aHiccup_toe_walk;
	public audioEffect aHorse_neigh;
	public audioEffect aHorse_run;
	public audioEffect aHorseshoe_detach;
	public audioEffect aIndians_step;
	public audioEffect aInsert_coin_get_bullet;
	public audioEffect aKick_bottle_machine;
	public audioEffect aKick_door;
	public audioEffect aLadder_step1;
	public audioEffect aLadder_step2;
	public audioEffect aLarry_fart;
	public audioEffect aMartha_appear;
	public audioEffect aMartha_run;
	public audioEffect aMartha_wakes_up;
	public audioEffect aMove_ladder;
	public audioEffect aOpen_bottle;
	public audioEffect aOwl1;
	public audioEffect aOwl2;
	public audioEffect aPencil;
	public audioEffect aPlace_photo;
	public audioEffect aPour_liquid_long;
	public audioEffect aPour_liquid_short;
	public audioEffect aPress_button;
	public audioEffect aRecord_scratch;
	public audioEffect aRemove_photo;
	public audioEffect aReturn_bottle;
	public audioEffect aRicochet;
	public audioEffect aShoot_gun;
	public audioEffect aSmoke_puff;
	
	/// <summary>
	/// These sounds are told apart only by the number in their names. Because they are separate
	/// fields and not an array, code cannot loop over them or pick one by a computed number without
	/// its own mapping.
	/// </summary>
	public audioEffect aSound0;
	public audioEffect aSound1;
	public audioEffect aSound2;
	public audioEffect aSound3;
	public audioEffect aSound4;
	public audioEffect aSound5;
	public audioEffect aSound6;
	public audioEffect aSound7;
	public audioEffect aSound8;
	public audioEffect aSound9;
	public audioEffect aSound10;
	public audioEffect aSound11;
	public audioEffect aSound12;
	public audioEffect aSound13;
	public audioEffect aSound14;
	public audioEffect aSound15;
	public audioEffect aSound16;
	public audioEffect aSound17;
	public audioEffect aSound18;
	public audioEffect aSound19;
	public audioEffect aSound20;
	public audioEffect aSound21;
	public audioEffect aSound25;
	public audioEffect aSound26;
	public audioEffect aSound27;
	public audioEffect aSound28;
	public audioEffect aSound29;
	public audioEffect aSound30;
	public audioEffect aSound31;
	public audioEffect aSound32;
	public audioEffect aSound33;
	public audioEffect aSound34;
	public audioEffect aSound35;
	public audioEffect aSound36;
	public audioEffect aSound37;
	public audioEffect aSound38;
	public audioEffect aSound40;
	public audioEffect aSound41;
	
	public audioEffect aSpittoon;
	public audioEffect aSponge;
	public audioEffect aStep_on_board;
	public audioEffect aStove_click;
	public audioEffect aStove_open;
	public audioEffect aTooth_pop;
	public audioEffect aTooth_pull;
	public audioEffect aTouch_puddle;
	public audioEffect aTurn_knob;
	
	//Characters
	
	public Views views;
	/// <summary>
	/// Like the views reference just above, this starts null until assigned. The static View
	/// properties below use views, not this field.
	/// </summary>
	public CharacterManager characters;
	
	//Views
	private View _BANKBOY_STAND;
	/// <summary>
	/// A lazily cached View lookup that reads through the static _GBV instance rather than this. It
	/// can be used from static code, but _GBV and _GBV.views must be assigned first. On the first
	/// read, _GBV._BANKBOY_STAND is null, so getView("BANKBOY_STAND") runs and its result is
	/// stored. Later reads return the stored View with no lookup.
	/// </summary>
	public static View BANKBOY_STAND{
		get{
	// This null test is the whole cache. If getView returns null, the field stays null and the
	// next read repeats the lookup instead of remembering the miss.
	if (_GBV._BANKBOY_STAND == null)
			{
				// The lookup key is a string literal that matches the property name. Renaming the
				// property does not change the key, so the two must be edited together.
				_GBV._BANKBOY_STAND = _GBV.views.getView("BANKBOY_STAND");
			}
			// The cache lives on the instance held in _GBV. If _GBV is later pointed at another
			// GBV, every lookup starts again on that instance.
			return _GBV._BANKBOY_STAND;
		}
	}
	private View _BANKBOY_TALK;
	/// <summary>
	/// Same pattern as BANKBOY_STAND. Each property needs its own backing field and key; two
	/// properties sharing one field would both return whichever View was cached first.
	/// </summary>
	public static View BANKBOY_TALK{
		get{
	if (_GBV._BANKBOY_TALK == null)
			{
				_GBV._BANKBOY_TALK = _GBV.views.getView("BANKBOY_TALK");
			}
			return _GBV._BANKBOY_TALK;
		}
	}
	private View _BANKCLERK_BOXT;
	public static View BANKCLERK_BOXT{
		get{
	if (_GBV._BANKCLERK_BOXT == null)
			{
				_GBV._BANKCLERK_BOXT = _GBV.views.getView("BANKCLERK_BOXT");
			}
			return _GBV._BANKCLERK_BOXT;
		}
	}
	private View _BANKCLERK_GET;
	public static View BANKCLERK_GET{
		get{
	if (_GBV._BANKCLERK_GET == null)
			{
				_GBV._BANKCLERK_GET = _GBV.views.getView("BANKCLERK_GET");
			}
			return _GBV._BANKCLERK_GET;
		}
	}
	private View _BANKCLERK_SIT;
	public static View BANKCLERK_SIT{
		get{
	if (_GBV._BANKCLERK_SIT == null)
			{
				_GBV._BANKCLERK_SIT = _GBV.views.getView("BANKCLERK_SIT");
			}
			return _GBV._BANKCLERK_SIT;
		}
	}
	private View _BANKCLERK_TALK;
	public static View BANKCLERK_TALK{
		get{
	if (_GBV._BANKCLERK_TALK == null)
			{
				_GBV._BANKCLERK_TALK = _GBV.views.getView("BANKCLERK_TALK");
			}
			return _GBV._BANKCLERK_TALK;
		}
	}
	private View _BANKCLERK_WORK;
	public static View BANKCLERK_WORK{
		get{
	if (_GBV._BANKCLERK_WORK == null)
			{
				_GBV._BANKCLERK_WORK = _GBV.views.getView("BANKCLERK_WORK");
			}
			return _GBV._BANKCLERK_WORK;
		}
	}
	private View _BARTENDER;
	public static View BARTENDER{
		get{
	if (_GBV._BARTENDER == null)
			{
				_GBV._BARTENDER = _GBV.views.getView("BARTENDER");
			}
			return _GBV._BARTENDER;
		}
	}
	private View _BARTENDERTALK;
	/// <summary>
	/// Each key is a plain string that the compiler cannot check, so a mistyped key surfaces only
	/// when the getter runs.
	/// </summary>
	public static View BARTENDERTALK{
		get{
	if (_GBV._BARTENDERTALK == null)
			{
				_GBV._BARTENDERTALK = _GBV.views.getView("BARTENDERTALK");
			}
			return _GBV._BARTENDERTALK;
		}
	}
	private View _BEGGARCOAT;
	public static View BEGGARCOAT{
		get{
	if (_GBV._BEGGARCOAT == null)
			{
				_GBV._BEGGARCOAT = _GBV.views.getView("BEGGARCOAT");
			}
			return _GBV._BEGGARCOAT;
		}
	}
	private View _BEGGARCOATTALK;
	public static View BEGGARCOATTALK{
		get{
	if (_GBV._BEGGARCOATTALK == null)
			{
				_GBV._BEGGARCOATTALK = _GBV.views.getView("BEGGARCOATTALK");
			}
			return _GBV._BEGGARCOATTALK;
		}
	}
	private View _BEGGARCOUGH;
	/// <summary>
	/// Last of the cached View properties. The pattern is the same, so adding another means
	/// declaring a private backing field and a getter with a matching key.
	/// </summary>
	public static View BEGGARCOUGH{
		get{
	if (_GBV._BEGGARCOUGH == null)
			{
				_GBV._BEGGARCOUGH = _GBV.views.getView("BEGGARCOUGH");
			}
			return _GBV._BEGGARCOUGH;
		}
	}
	
	//Characters
	
	private Character _cEgo;
	/// <summary>
	/// Private Character fields can be used only by members of GBV, including other parts of this
	/// partial class. None is assigned in this file, so each starts null.
	/// </summary>
	private Character _cDman;
	private Character _cPianoplayer;
	private Character _cLance;
	private Character _cMeanie;
	private Character _cAngryfella;
	private Character _cBartend;
	private Character _cPharm;
	private Character _cDoggie;
	private Character _cFish1;
	private Character _cFish2;
	private Character _cFish3;
	private Character _cFish4;
	private Character _cFish5;
	private Character _cFish6;
	private Character _cBubble1;
	private Character _cBubble2;
	private Character _cBubble3;
	private Character _cBubble4;
	private Character _cCat;
	private Character _cBeggar;
	private Character _cPsst;
	private Character _cMartha;
	private Character _cRoom1;
	private Character _cWildbill;
	private Character _cMirrorfester;
	private Character _cTweed;
	private Character _cGeneral;
	private Character _cSheriff;
	private Character _cPrisoner;
	private Character _cFestersdog;
	private Character _cCredits;
	private Character _cFtalk;
	private Character _cBoot;
	private Character _cBigfester;
	private Character _cBottlemachine;
	private Character _cPaperboy;
	private Character _cMother;
	private Character _cBankBoy;
	private Character _cBankClerk;
	private Character _cBossRobber;
	private Character _cFatRobber;
	private Character _cToughRobber;
	private Character _cRobbers;
	private Character _cReporter;
	private Character _cPhotog;
	private Character _cClown;
	private Character _cFesterMartha;
	private Character _cMarthaOutro;
	private Character _cCamera;
	private Character _cBud;
	private Character _cGhost;
	private Character _cPianoPlayerPeek;
	
	
	/// <summary>
	/// Private View fields named in the same _NAME style as the cached backing fields above. None
	/// has a getter or an assignment in this file, so each holds null until another member of GBV
	/// sets it.
	/// </summary>
	private View _BEGGARGIVPAP;
	private View _BEGGARGRIN;
	private View _BEGGARIDLE;
	private View _BEGGARNEWSTALK;
	private View _BEGGARPAPER;
	private View _BEGGARPAPGRAB;
	private View _BEGGARPAPTALK;
	private View _BEGGARIDGRAB;
	private View _BEGGARIDTALK;
	private View _BEGGARSTAND;
	private View _BEGGARTAKECASH;
	private View _BEGGARTAKENEWS;
	private View _BEGGARTALK;
	private View _BEGGARTALKFING;
	private View _BIGFEST;
	private View _BIGFESTEYES;
	private View _BIGFESTTALK;
	private View _BOBCAMPFART;
	private View _BOBCAMPSIT;
	private View _BOBCAMPSURP;
	private View _BOBCAMPTALK;
	private View _BOBCAMPEAT;
	private View _BOBGIVELIST;
	private View _BOBHORSE;
	private View _BOBHORSERUN;
	private View _BOBHORSETALK;
	private View _BOBHORSETURN;
	private View _BOBIDLE;
	private View _BOBSIT;
	private View _BOBSTILL;
	private View _BOBTAKEWATCH;
	private View _BOBTALK;
	private View _BOOTFLY;
	private View _BOOTHITGROUND;
	private View _BOSS_GUNTALK;
	private View _BOSS_LOOKUP;
	private View _BOSS_POINTGUN;
	private View _BOSS_SHOOT1;
	private View _BOSS_SHOOT2;
	private View _BRANCHBREAK;
	private View _BUBBLE;
	private View _BUDAPPEAR;
	private View _BUDDEFAULT;
	private View _BUDSCARED;
	private View _BUDSCAREDT;
	private View _BUDTALK;
	private View _CAMPFIRE;
	private View _CATEAT;
	private View _CATEAT2;
	private View _CATIDLE;
	private View _CATMEOW;
	private View _CATWAIT;
	private View _CATWALK;
	private View _CATWATER;
	private View _CLOSEUPBG;
	private View _CLOTHESPIN;
	private View _CLOTHESPINTALK;
	private View _CLOWNGIVGUN;
	private View _CLOWNHSIT;
	private View _CLOWNHTALK;
	private View _CLOWNLIGHTS;
	private View _CLOWNNOSE;
	private View _CLOWNSIT;
	private View _CLOWNSSIT2;
	private View _CLOWNSSIT;
	private View _CLOWNSTALK;
	private View _CLOWNTAKPAP;
	private View _CLOWNTALK;
	private View _CPINTALKFINGER;
	private View _CURSOR;
	private View _DMANCHECKID;
	private View _DOGANGRY;
	private View _DOGRUN;
	private View _DOGRUNRIGHT;
	private View _DOGSLEEP;
	private View _DOGTURN;
	private View _DOORMAN;
	private View _DOORMANSMILE;
	private View _DOORMANTALK;
	private View _DUSTCLOUD;
	private View _EXITARROWD;
	private View _EXITARROWDL;
	private View _EXITARROWDR;
	private View _EXITARROWIN;
	private View _EXITARROWL;
	private View _EXITARROWR;
	private View _EXITARROWU;
	private View _EXITARROWUL;
	private View _FAT_LOOKUP;
	private View _FAT_POINTGUN;
	private View _FESTBGSPEECH;
	private View _FESTCAMPEAT;
	private View _FESTCAMPFART;
	private View _FESTCAMPSIT;
	private View _FESTCAMPTALK;
	private View _FESTCAMPWHAT;
	private View _FESTCAMPWHATT;
	private View _FESTCLIMBTREE;
	private View _FESTDOG;
	private View _FESTDOGSTILL;
	private View _FESTDOGWALK;
	private View _FESTDOGWALK2;
	private View _FESTERTAKIDPAP;
	private View _FESTERALERT;
	private View _FESTERBITE;
	private View _FESTERBLUSH;
	private View _FESTERBLUSHING;
	private View _FESTERCHIMNEY;
	private View _FESTERCRY;
	private View _FESTERCUTROPE;
	private View _FESTERDISGUST;
	private View _FESTERDOGTURN;
	private View _FESTERDOOR3;
	private View _FESTERDRINK;
	private View _FESTERDRUNK;
	private View _FESTEREYES;
	private View _FESTERFLASH;
	private View _FESTERGIVECASH;
	private View _FESTERGIVENEWS;
	private View _FESTERHANDHIGH;
	private View _FESTERHANDLOW;
	private View _FESTERHANDMID;
	private View _FESTERHANDMIDH;
	private View _FESTERHIGH2;
	private View _FESTERHNNGH;
	private View _FESTERHORSHOE;
	private View _FESTERKICK;
	private View _FESTERKNOCK;
	private View _FESTERLADDER;
	private View _FESTERLOOKAROU;
	private View _FESTERLYING;
	private View _FESTEROPENWIND;
	private View _FESTERPUTCPIN;
	private View _FESTERMAP;
	private View _FESTSHOWTOOTH;
	private View _FESTERSIT;
	private View _FESTERSITSCAR;
	private View _FESTERSITSCTAL;
	private View _FESTERSITTALK;
	private View _FESTERSITTALK2;
	private View _FESTERSLEEP;
	private View _FESTERSTEADY;
	private View _FESTERSTEADYTA;
	private View _FESTERSTILL;
	private View _FESTERTAKE;
	private View _FESTERTALK;
	private View _FESTERTALKDIF;
	private View _FESTERTALKPOIN;
	private View _FESTERTALKTHUM;
	private View _FESTERTURN;
	private View _FESTERUSEMUGS;
	private View _FESTERUSEWIND;
	private View _FESTERWALKDOWN;
	private View _FESTERWALKUP;
	private View _FESTERWINDOW;
	private View _FESTERWRITEPAP;
	private View _FESTERYAWN;
	private View _FESTETALKPOIN;
	private View _FESTFLY;
	private View _FESTGRABHAT;
	private View _FESTLETTERHAND;
	private View _FESTLETTERTAL;
	private View _FESTLETTERTALK;
	private View _FESTMART;
	private View _FESTMARTTALK;
	private View _FESTNOHAT;
	private View _FESTNOHATT;
	private View _FESTNOSHOES;
	private View _FESTNOSHOEST;
	private View _FESTOPWINKNIFE;
	private View _FESTPOURBOOST;
	private View _FESTRUNHATHND;
	private View _FESTRUNNOHAT;
	private View _FESTSCARED;
	private View _FESTSCAREWALK;
	private View _FESTSHOWCOUP;
	private View _FESTSHOWID;
	private View _FESTSHOWKEY;
	private View _FESTTOOTHTALK;
	private View _FESTWAKEUP;
	private View _FISHJUMP;
	private View _FRAMEAPPEAR;
	private View _GHOSTAPPEAR;
	private View _GHOSTATTACK;
	private View _GHOSTFLOAT;
	private View _GHOSTFLOATMC;
	private View _GHOSTTALK;
	private View _GOLDTOOTH;
	private View _GSCLERKCOUP;
	private View _GSCLERKIDLE;
	private View _GSCLERKLOOK;
	private View _GSCLERKTALK;
	private View _GSCLERKTALK2;
	private View _GSLAMP;
	private View _GUNONTABLE;
	private View _HANDOUT;
	private View _HANDSCROSSED;
	private View _HANDSSPREAD;
	private View _HATFLY;
	private View _HICCUP;
	private View _HICCUPBOTTALK;
	private View _HICCUPBOTTLE;
	private View _HICCUPCLOSEB;
	private View _HICCUPDANCE;
	private View _HICCUPDANCE2;
	private View _HICCUPDANCE3;
	private View _HICCUPDRINK;
	private View _HICCUPDTURN;
	private View _HICCUPFALL;
	private View _HICCUPFINGER;
	private View _HICCUPHANDOUT;
	private View _HICCUPHEADT;
	private View _HICCUPLAUGH;
	private View _HICCUPLIE;
	private View _HICCUPLIEIDLE;
	private View _HICCUPMADPOINT;
	private View _HICCUPMADTALK;
	private View _HICCUPMOONWALK;
	private View _HICCUPOPENB;
	private View _HICCUPPOLISH;
	private View _HICCUPPOLSTOP;
	private View _HICCUPPOLTALK;
	private View _HICCUPPOUR;
	private View _HICCUPSIT;
	private View _HICCUPSITDTALK;
	private View _HICCUPSITLAUGH;
	private View _HICCUPSITPOINT;
	private View _HICCUPSITPTALK;
	private View _HICCUPSITTALK;
	private View _HICCUPSPIN;
	private View _HICCUPSTANDUP;
	private View _HICCUPSTARTD;
	private View _HICCUPTAKBOT;
	private View _HICCUPTALK;
	private View _HICCUPTALKHAND;
	private View _HICCUPTOOTH;
	private View _HICCUPWAKE;
	private View _HICCUPWAKET;
	private View _HICCUPWBLINK;
	private View _HICCUPWDRINK;
	private View _HICCUPWGASPT;
	private View _HICCUPWSHOCKT;
	private View _HICCUPWTOOTH;
	private View _INDIANS;
	private View _INTROMARTHA;
	private View _INVISIBLE;
	private View _LAKEAARGH;
	private View _LAKEANGRYTALK;
	private View _LAKEBACK;
	private View _LAKEBACKTALK;
	private View _LAKECATCH;
	private View _LAKECATCHTALK;
	private View _LAKECHECKJAR;
	private View _LAKECROUCH;
	private View _LAKEFINISH;
	private View _LAKEGRAB;
	private View _LAKEJARTALK;
	private View _LAKESEARCH;
	private View _LAKETALK;
	private View _LAKEYEOUCH;
	private View _LOAMSMOUTH;
	private View _MARTHACAMP;
	private View _MARTHACOLLAPSE;
	private View _MARTHAFUNNEL;
	private View _MARTHAFUNNOZ;
	private View _MARTHARUN;
	private View _MARTHASADDLE;
	private View _MARTHASLEEP;
	private View _MARTHAWAKEIDL;
	private View _MARTHAWAKEUP;
	private View _MARTHAWALK;
	private View _MOTHER_STAND;
	private View _NEWLOCATION;
	private View _NEWSCLOSEUP;
	private View _NOTHING;
	private View _PAPERBOYSTAND;
	private View _PAPERBOYTALK1;
	private View _PAPERBOYTALK2;
	private View _PHARMACIST;
	private View _PHARMACISTBLIN;
	private View _PHARMACISTHAND;
	private View _PHARMACISTTALK;
	private View _PHARMBOOSTALK;
	private View _PHARMGETBOOST;
	private View _PHARMGIVECASH;
	private View _PHARMTAKEHERB;
	private View _PHARMTAKTOOTH;
	private View _PHOTOGEXITCAM;
	private View _PHOTOGFLASH;
	private View _PHOTOGSCRABBLE;
	private View _PHOTOGSTAND;
	private View _PHOTOGTALK;
	private View _PHOTOGTALKCAM;
	private View _PHOTOGUSECAM;
	private View _PIANOPEEK;
	private View _PIANOPEEKIDLE;
	private View _PIANOPEEKTALK;
	private View _PIANOPLAYERPLA;
	private View _PIANOPLAYERTAL;
	private View _POINTFINGER;
	private View _PRISONERGETBOTTLE;
	private View _PRISONERPOCKET;
	private View _PRISONERSTAND;
	private View _PRISONERTALK;
	private View _PRISONERWATCHTALK;
	private View _PRISOUSEBOTTLE;
	private View _PUDDLE;
	private View _REPORTERBUSY;
	private View _REPORTERFLASH;
	private View _REPORTERSTAND;
	private View _REPORTERTALK;
	private View _REPORTERWRITE;
	private View _ROBBERS_BLINK;
	private View _ROBBERS_DEF;
	private View _ROBBERS_DEF2;
	private View _ROBBERS_TALK;
	private View _ROPEFALL;
	private View _SALOONDOORIN;
	private View _SALOONDOOROUT;
	private View _SCRATCH;
	private View _SCRATCHNOTALK;
	private View _SHERIFFGETUP;
	private View _SHERIFFPAPER;
	private View _SHERIFFPAPERTA;
	private View _SHERIFFSIT;
	private View _SHERIFFSITTALK;
	private View _SHERIFFSTILL;
	private View _SHERIFFTALK;
	private View _SHERIFFTALKFIN;
	private View _SHERIFFWALK;
	private View _SHERRIFLAMP;
	private View _SHOOTINGSTAR;
	private View _SMELL;
	private View _SQSMOKE;
	private View _SQUIRRELHEAD;
	private View _SQUIRRELPEEK;
	private View _SQUIRRELRUN;
	private View _SQUIRRELSIT;
	private View _STARANIM;
	private View _STARS1;
	private View _STARS2;
	private View _STARS3;
	private View _STARS4;
	private View _STRANGER1DRINK;
	private View _STRANGER1EMB;
	private View _STRANGER1SIT;
	private View _STRANGER1TALK;
	private View _STRANGER2SIT;
	private View _SUNANIM;
	
	private View _TOUGH_LOOKUP;
	private View _TOUGH_POINTGUN;
	private View _TUMBLEWEED;
	private View _VIEW3;
	private View _VIEW4;
	
	/// <summary>
	/// These names use mixed case after _View_, unlike the upper-case fields above. A field's name
	/// sets no lookup key by itself, since keys are whatever strings are passed to getView.
	/// </summary>
	private View _View_clownSit;
	private View _View_festerSpeech;
	private View _View_festerStand;
	private View _View_festerWalk;
//****************************************************
// INVENTORY
//****************************************************
	
	public Item iBoostAMule;
	/// <summary>
	/// Inventory Item references, each null until assigned. Nothing here keeps them distinct, so
	/// two fields could point at the same Item.
	/// </summary>
	public Item iBottle;
	public Item iBudsIDCard;
	public Item iBullet;
	public Item iBullets;
	public Item iCash;
	public Item iClothes;
	public Item iClothespin;
	public Item iClothespins;
	public Item iClowNose;
	public Item iCoin;
	public Item iCoupon;
	public Item iCutters;
	public Item iDepositBox;
	public Item iDollars;
	public Item iDonut;
	public Item iDynamite;
	public Item iExpiredDrug;
	public Item iFish;
	public Item iFishCookie;
	public Item iFunnel;
	public Item iGloves;
	public Item iGlue;
	public Item iGobblesmack;
	public Item iGoldTooth;
	public Item iGun;
	public Item iHandBottle;
	public Item iHerbs;
	public Item iHoleSponge;
	public Item iHorseshoe;
	public Item iIDCard;
	public Item iJar;
	public Item iKey;
	public Item iKnife;
	public Item iLicense;
	public Item iLipstick;
	public Item iLumpOfGold;
	public Item iNewspaper;
	public Item iNoseSponge;
	public Item iPhotoBud;
	public Item iPhotoFester;
	public Item iPill;
	public Item iPocketWatch;
	public Item iRedSponge;
	public Item iRope;
	public Item iShoppingList;
	public Item iShovel;
	public Item iSponge;
	public Item iStoveNote;
	public Item iString;
	public Item iWhoopie;
	
//****************************************************
// Dialogs
//****************************************************
	
	public Dialog dDoorman1;
	/// <summary>
	/// Dialog references that are null until assigned. The numeric suffixes are part of the names
	/// only and imply no order that the code enforces.
	/// </summary>
	public Dialog dDoorman2;
	public Dialog dDoorman3;
	public Dialog dDoorman4;
	public Dialog dDoorman6;
	public Dialog dMeanguy1;
	public Dialog dMeanguy2;
	public Dialog dHiccup1;
	public Dialog dHiccup2;
	public Dialog dHiccup3;
	public Dialog dHiccup4;
	public Dialog dHiccup5;
	public Dialog dBartender;
	public Dialog dPharmacist;
	public Dialog dManinblack3;
	public Dialog dBeggar;
	public Dialog dRoom1a;
	public Dialog dRoom1b;
	public Dialog dBartenderStory;
	public Dialog dBob1;
	public Dialog dBeggar2;
	public Dialog dGeneral;
	public Dialog dBankClerk;
	public Dialog dDoorman_KnowID;
	public Dialog dClown;
	public Dialog dSheriff;
//****************************************************
// GLOBALS
//****************************************************
	
	public RoomManager _rm;
	/// <summary>
	/// Manager references shared through this one object. Each is null until assigned, so code that
	/// reaches a manager through GBV must run after that assignment.
	/// </summary>
	public Cursor _cursor;
	public ObjectPathFinder _opf;
	public Inventory _inventory;
	public Gui _gui;
	/// <summary>
	/// Starts at 21f rather than 0f. It sits among the manager references, but it is room state
	/// like the room17_ fields above; where a field is declared does not change how it behaves.
	/// </summary>
	public float room17_xpos = 21f;
	public GlobalScript _globalscript;
	public DialogManager _dialogmanager;
	/// <summary>
	/// Static, so one value is shared by every GBV component. The View getters above dereference
	/// it, so it must hold an instance with views set before any getter runs. If several GBV
	/// components exist, only the one stored here backs the cached Views.
	/// </summary>
	public static GBV _GBV;
}
