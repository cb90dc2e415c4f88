/*
 * Base class for room scripts. It supplies verb and option codes, pass-through properties onto the
 * global state held by GBV, default handlers for every player verb, and a library of scripted
 * commands. Most commands come in pairs: a typed overload packs its arguments into a List<string>
 * and queues an event through ScriptManager._sm.addScriptEvent, and the List<string> overload of
 * the same name parses those strings and makes the change to the GUI, audio, rooms, timers or
 * global flags. DirtyStart has to run before the other members, because it fills _rm, musicSource,
 * _dummyParam and the two modes. ObjectType and ActionType record the current target type and
 * verb, which UsedMode and Unhandled read to choose a fallback reply.
 */
using UnityEngine;
using System.Collections.Generic;
using Object = Object_o;

/// <summary>
/// Being a MonoBehaviour, each room script is a component, and the name it passes as an event
/// target is the name of its GameObject.
/// </summary>
public class RoomScriptBase : MonoBehaviour {
    /// <summary>
    /// Verb codes compared against _modeActionType by UsedMode. Unhandled has a branch for every
    /// one of these except EXIT and DEFAULT, so those two get no fallback reply. They are instance
    /// fields rather than constants, but nothing in this class writes to them.
    /// </summary>
    protected int LOOK = 1, TALK = 2, PICKUP = 3, OPEN = 4, CLOSE = 5, MOVE = 6,
            KICK = 7, USE = 8, GIVE = 9, EXIT = 10, DEFAULT = -1;

    /// <summary>
    /// Option codes in the style of script calls. Several share a value: WALK, eBlock, eOnce,
    /// eAnywhere, eForwards, eOptionOff and eTransitionFade are all 0, so a value alone does not
    /// show which group it came from. Within this class only WALK (in Unhandled) and
    /// eTransitionInstant (in InventoryCloseUp) are used.
    /// </summary>
    protected int WALK = 0, eNoBlock = 1, eBlock = 0, eOnce = 0, eRepeat = 1, eAnywhere = 0, eWalkableAreas = 1,
                    eForwards = 0, eBackwards = 1, eOptionOn = 1, eOptionOff = 0, eOptionOffForever = 2,
                    eTransitionInstant = 1, eTransitionFade = 0, eTransitionDissolve = 2, eTransitionBoxout = 3,
                    eTransitionCrossfade = 4, eGUIInventoryBox = 1, eGUIClick = 2, eKeepPlayerControl = 1;
    /// <summary>
    /// StartCutscene(int) accepts this value but ignores its argument, so every cutscene type
    /// queues the same StartCutscene event.
    /// </summary>
    protected static class Cutscene { public const int PlayerPress = 1; }

    public static bool fadeOutMusic;
    /// <summary>
    /// Room manager, copied from GBV._GBV._rm in DirtyStart. The region, walkable-area and object
    /// commands reach the current room through it, so they depend on DirtyStart having run.
    /// </summary>
    public RoomManager _rm;
    /// <summary>
    /// AudioSource on the GameObject named "Audio", looked up once in DirtyStart. SetMusicRepeat,
    /// PlayMusic, StopMusicInstant and IsMusicPlaying use it directly.
    /// </summary>
    protected AudioSource musicSource;
    public bool _firstLoad;

    /// <summary>
    /// Target type of the current interaction, set by ObjectType. Unhandled only tells apart 2,
    /// values of 4 or more, and values below 4. It starts at 10, the same value as EXIT, and
    /// DirtyStart sets it to EXIT again.
    /// </summary>
    protected int _modeObjectType = 10;
    /// <summary>
    /// Current verb, set by ActionType and tested by UsedMode. The starting value 10 equals EXIT,
    /// for which Unhandled has no reply.
    /// </summary>
    protected int _modeActionType = 10;
    /// <summary>
    /// Parameter list passed with every event that takes no arguments. Each DirtyStart call adds
    /// one empty string, so after one call the handlers receive a list with a single entry.
    /// </summary>
    protected List<string> _dummyParam = new List<string>();

    #region itemCaching
    /// <summary>
    /// Despite the region name, each property reads GBV._GBV on every access and stores nothing
    /// itself, so room code always sees whatever item the global instance holds at that moment.
    /// </summary>
    protected Item iBoostAMule      { get { return GBV._GBV.iBoostAMule;        } }
    protected Item iBottle          { get { return GBV._GBV.iBottle;            } }
    protected Item iBudsIDCard      { get { return GBV._GBV.iBudsIDCard;        } }
    protected Item iBullet          { get { return GBV._GBV.iBullet;            } }
    protected Item iBullets         { get { return GBV._GBV.iBullets;           } }
    protected Item iCash            { get { return GBV._GBV.iCash;              } }
    protected Item iClothes         { get { return GBV._GBV.iClothes;           } }
    protected Item iClothespin      { get { return GBV._GBV.iClothespin;        } }
    protected Item iClothespins     { get { return GBV._GBV.iClothespins;       } }
    protected Item iClowNose        { get { return GBV._GBV.iClowNose;          } }
    protected Item iCoin            { get { return GBV._GBV.iCoin;              } }
    protected Item iCoupon          { get { return GBV._GBV.iCoupon;            } }
    protected Item iCutters         { get { return GBV._GBV.iCutters;           } }
    protected Item iDepositBox      { get { return GBV._GBV.iDepositBox;        } }
    protected Item iDollars         { get { return GBV._GBV.iDollars;           } }
    protected Item iDonut           { get { return GBV._GBV.iDonut;             } }
    protected Item iDynamite        { get { return GBV._GBV.iDynamite;          } }
    protected Item iExpiredDrug     { get { return GBV._GBV.iExpiredDrug;       } }
    protected Item iFish            { get { return GBV._GBV.iFish;              } }
    protected Item iFishCookie      { get { return GBV._GBV.iFishCookie;        } }
    protected Item iFunnel          { get { return GBV._GBV.iFunnel;            } }
    protected Item iGloves          { get { return GBV._GBV.iGloves;            } }
    protected Item iGlue            { get { return GBV._GBV.iGlue;              } }
    protected Item iGobblesmack     { get { return GBV._GBV.iGobblesmack;       } }
    protected Item iGoldTooth       { get { return GBV._GBV.iGoldTooth;         } }
    /// <summary>
    /// Unhandled compares cEgo.ActiveInventory with this item to give a separate USE reply when the
    /// gun is active.
    /// </summary>
    protected Item iGun             { get { return GBV._GBV.iGun;               } }
    protected Item iHandBottle      { get { return GBV._GBV.iHandBottle;        } }
    protected Item iHerbs           { get { return GBV._GBV.iHerbs;             } }
    protected Item iHoleSponge      { get { return GBV._GBV.iHoleSponge;        } }
    protected Item iHorseshoe       { get { return GBV._GBV.iHorseshoe;         } }
    protected Item iIDCard          { get { return GBV._GBV.iIDCard;            } }
    protected Item iJar             { get { return GBV._GBV.iJar;               } }
    protected Item iKey             { get { return GBV._GBV.iKey;               } }
    protected Item iKnife           { get { return GBV._GBV.iKnife;             } }
    protected Item iLicense         { get { return GBV._GBV.iLicense;           } }
    protected Item iLipstick        { get { return GBV._GBV.iLipstick;          } }
    protected Item iLumpOfGold      { get { return GBV._GBV.iLumpOfGold;        } }
    protected Item iNewspaper       { get { return GBV._GBV.iNewspaper;         } }
    protected Item iNoseSponge      { get { return GBV._GBV.iNoseSponge;        } }
    protected Item iPhotoBud        { get { return GBV._GBV.iPhotoBud;          } }
    protected Item iPhotoFester     { get { return GBV._GBV.iPhotoFester;       } }
    protected Item iPill            { get { return GBV._GBV.iPill;              } }
    protected Item iPocketWatch     { get { return GBV._GBV.iPocketWatch;       } }
    protected Item iRedSponge       { get { return GBV._GBV.iRedSponge;         } }
    protected Item iRope            { get { return GBV._GBV.iRope;              } }
    protected Item iShoppingList    { get { return GBV._GBV.iShoppingList;      } }
    protected Item iShovel          { get { return GBV._GBV.iShovel;            } }
    protected Item iSponge          { get { return GBV._GBV.iSponge;            } }
    protected Item iStoveNote       { get { return GBV._GBV.iStoveNote;         } }
    protected Item iString          { get { return GBV._GBV.iString;            } }
    protected Item iWhoopie         { get { return GBV._GBV.iWhoopie;           } }
    #endregion
    
    #region dialogCaching
    /// <summary>
    /// Dialogs are also read through the GBV._GBV instance on every access. GoToDialog takes a
    /// numeric id, not one of these Dialog objects.
    /// </summary>
    protected Dialog dDoorman1          { get { return GBV._GBV.dDoorman1;          } }
    protected Dialog dDoorman2          { get { return GBV._GBV.dDoorman2;          } }
    protected Dialog dDoorman3          { get { return GBV._GBV.dDoorman3;          } }
    protected Dialog dDoorman4          { get { return GBV._GBV.dDoorman4;          } }
    protected Dialog dDoorman6          { get { return GBV._GBV.dDoorman6;          } }
    protected Dialog dMeanguy1          { get { return GBV._GBV.dMeanguy1;          } }
    protected Dialog dMeanguy2          { get { return GBV._GBV.dMeanguy2;          } }
    protected Dialog dHiccup1           { get { return GBV._GBV.dHiccup1;           } }
    protected Dialog dHiccup2           { get { return GBV._GBV.dHiccup2;           } }
    protected Dialog dHiccup3           { get { return GBV._GBV.dHiccup3;           } }
    protected Dialog dHiccup4           { get { return GBV._GBV.dHiccup4;           } }
    protected Dialog dHiccup5           { get { return GBV._GBV.dHiccup5;           } }
    protected Dialog dBartender         { get { return GBV._GBV.dBartender;         } }
    protected Dialog dPharmacist        { get { return GBV._GBV.dPharmacist;        } }
    protected Dialog dManinblack3       { get { return GBV._GBV.dManinblack3;       } }
    protected Dialog dBeggar            { get { return GBV._GBV.dBeggar;            } }
    protected Dialog dRoom1a            { get { return GBV._GBV.dRoom1a;            } }
    protected Dialog dRoom1b            { get { return GBV._GBV.dRoom1b;            } }
    protected Dialog dBartenderStory    { get { return GBV._GBV.dBartenderStory;    } }
    protected Dialog dBob1              { get { return GBV._GBV.dBob1;              } }
    protected Dialog dBeggar2           { get { return GBV._GBV.dBeggar2;           } }
    protected Dialog dGeneral           { get { return GBV._GBV.dGeneral;           } }
    protected Dialog dBankClerk         { get { return GBV._GBV.dBankClerk;         } }
    protected Dialog dDoorman_KnowID    { get { return GBV._GBV.dDoorman_KnowID;    } }
    protected Dialog dClown             { get { return GBV._GBV.dClown;             } }
    protected Dialog dSheriff           { get { return GBV._GBV.dSheriff;           } }
    #endregion
    
    #region characterCaching
    /// <summary>
    /// Characters come from static members of GBV, not from the GBV._GBV instance used for items
    /// and dialogs. cEgo is the character that Unhandled, SayBg, InventoryCloseUp and MovePlayer
    /// act on.
    /// </summary>
    protected Character cEgo              { get { return GBV.cEgo;              } }
    protected Character cDman             { get { return GBV.cDman;             } } 
    protected Character cPianoplayer      { get { return GBV.cPianoplayer;      } } 
    protected Character cLance            { get { return GBV.cLance;            } } 
    protected Character cMeanie           { get { return GBV.cMeanie;           } } 
    protected Character cAngryfella       { get { return GBV.cAngryfella;       } } 
    protected Character cBartend          { get { return GBV.cBartend;          } } 
    protected Character cPharm            { get { return GBV.cPharm;            } } 
    protected Character cDoggie           { get { return GBV.cDoggie;           } } 
    protected Character cFish1            { get { return GBV.cFish1;            } } 
    protected Character cFish2            { get { return GBV.cFish2;            } } 
    protected Character cFish3            { get { return GBV.cFish3;            } } 
    protected Character cFish4            { get { return GBV.cFish4;            } } 
    protected Character cFish5            { get { return GBV.cFish5;            } } 
    protected Character cFish6            { get { return GBV.cFish6;            } } 
    protected Character cBubble1          { get { return GBV.cBubble1;          } } 
    protected Character cBubble2          { get { return GBV.cBubble2;          } } 
    protected Character cBubble3          { get { return GBV.cBubble3;          } } 
    protected Character cBubble4          { get { return GBV.cBubble4;          } } 
    protected Character cCat              { get { return GBV.cCat;              } } 
    protected Character cBeggar           { get { return GBV.cBeggar;           } } 
    protected Character cPsst             { get { return GBV.cPsst;             } } 
    protected Character cMartha           { get { return GBV.cMartha;           } } 
    protected Character cRoom1            { get { return GBV.cRoom1;            } } 
    protected Character cWildbill         { get { return GBV.cWildbill;         } } 
    protected Character cMirrorfester     { get { return GBV.cMirrorfester;     } } 
    protected Character cTweed            { get { return GBV.cTweed;            } } 
    protected Character cGeneral          { get { return GBV.cGeneral;          } } 
    protected Character cSheriff          { get { return GBV.cSheriff;          } } 
    protected Character cPrisoner         { get { return GBV.cPrisoner;         } } 
    protected Character cFestersdog       { get { return GBV.cFestersdog;       } } 
    protected Character cCredits          { get { return GBV.cCredits;          } } 
    protected Character cFtalk            { get { return GBV.cFtalk;            } } 
    protected Character cBoot             { get { return GBV.cBoot;             } } 
    protected Character cBigfester        { get { return GBV.cBigfester;        } } 
    protected Character cBottlemachine    { get { return GBV.cBottlemachine;    } } 
    protected Character cPaperboy         { get { return GBV.cPaperboy;         } } 
    protected Character cMother           { get { return GBV.cMother;           } } 
    protected Character cBankBoy          { get { return GBV.cBankBoy;          } } 
    protected Character cBankClerk        { get { return GBV.cBankClerk;        } } 
    protected Character cBossRobber       { get { return GBV.cBossRobber;       } } 
    protected Character cFatRobber        { get { return GBV.cFatRobber;        } } 
    protected Character cToughRobber      { get { return GBV.cToughRobber;      } } 
    protected Character cRobbers          { get { return GBV.cRobbers;          } } 
    protected Character cReporter         { get { return GBV.cReporter;         } } 
    protected Character cPhotog           { get { return GBV.cPhotog;           } } 
    protected Character cClown            { get { return GBV.cClown;            } } 
    protected Character cFesterMartha     { get { return GBV.cFesterMartha;     } } 
    protected Character cMarthaOutro      { get { return GBV.cMarthaOutro;      } } 
    protected Character cCamera           { get { return GBV.cCamera;           } } 
    protected Character cBud              { get { return GBV.cBud;              } } 
    protected Character cGhost            { get { return GBV.cGhost;            } } 
    protected Character cPianoPlayerPeek  { get { return GBV.cPianoPlayerPeek;  } } 
    #endregion

    #region viewCaching
    /// <summary>
    /// Animation views, also read from static GBV members on each access. Nothing inside this class
    /// uses them; they reach derived room scripts through protected access.
    /// </summary>
    protected View BANKBOY_STAND {  get { return GBV.BANKBOY_STAND; } }
    protected View BANKBOY_TALK {  get { return GBV.BANKBOY_TALK; } }
    protected View BANKCLERK_BOXT {  get { return GBV.BANKCLERK_BOXT; } }
    protected View BANKCLERK_GET {  get { return GBV.BANKCLERK_GET; } }
    protected View BANKCLERK_SIT {  get { return GBV.BANKCLERK_SIT; } }
    protected View BANKCLERK_TALK {  get { return GBV.BANKCLERK_TALK; } }
    protected View BANKCLERK_WORK {  get { return GBV.BANKCLERK_WORK; } }
    protected View BARTENDER {  get { return GBV.BARTENDER; } }
    protected View BARTENDERTALK {  get { return GBV.BARTENDERTALK; } }
    protected View BEGGARCOAT {  get { return GBV.BEGGARCOAT; } }
    protected View BEGGARCOATTALK {  get { return GBV.BEGGARCOATTALK; } }
    protected View BEGGARCOUGH {  get { return GBV.BEGGARCOUGH; } }
    protected View BEGGARGIVPAP {  get { return GBV.BEGGARGIVPAP; } }
    protected View BEGGARGRIN {  get { return GBV.BEGGARGRIN; } }
    protected View BEGGARIDLE {  get { return GBV.BEGGARIDLE; } }
    protected View BEGGARNEWSTALK {  get { return GBV.BEGGARNEWSTALK; } }
    protected View BEGGARPAPER {  get { return GBV.BEGGARPAPER; } }
    protected View BEGGARPAPGRAB {  get { return GBV.BEGGARPAPGRAB; } }
    protected View BEGGARPAPTALK {  get { return GBV.BEGGARPAPTALK; } }
    protected View BEGGARIDGRAB {  get { return GBV.BEGGARIDGRAB; } }
    protected View BEGGARIDTALK {  get { return GBV.BEGGARIDTALK; } }
    protected View BEGGARSTAND {  get { return GBV.BEGGARSTAND; } }
    protected View BEGGARTAKECASH {  get { return GBV.BEGGARTAKECASH; } }
    protected View BEGGARTAKENEWS {  get { return GBV.BEGGARTAKENEWS; } }
    protected View BEGGARTALK {  get { return GBV.BEGGARTALK; } }
    protected View BEGGARTALKFING {  get { return GBV.BEGGARTALKFING; } }
    protected View BIGFEST {  get { return GBV.BIGFEST; } }
    protected View BIGFESTEYES {  get { return GBV.BIGFESTEYES; } }
    protected View BIGFESTTALK {  get { return GBV.BIGFESTTALK; } }
    protected View BOBCAMPFART {  get { return GBV.BOBCAMPFART; } }
    protected View BOBCAMPSIT {  get { return GBV.BOBCAMPSIT; } }
    protected View BOBCAMPSURP {  get { return GBV.BOBCAMPSURP; } }
    protected View BOBCAMPTALK {  get { return GBV.BOBCAMPTALK; } }
    protected View BOBCAMPEAT {  get { return GBV.BOBCAMPEAT; } }
    protected View BOBGIVELIST {  get { return GBV.BOBGIVELIST; } }
    protected View BOBHORSE {  get { return GBV.BOBHORSE; } }
    protected View BOBHORSERUN {  get { return GBV.BOBHORSERUN; } }
    protected View BOBHORSETALK {  get { return GBV.BOBHORSETALK; } }
    protected View BOBHORSETURN {  get { return GBV.BOBHORSETURN; } }
    protected View BOBIDLE {  get { return GBV.BOBIDLE; } }
    protected View BOBSIT {  get { return GBV.BOBSIT; } }
    protected View BOBSTILL {  get { return GBV.BOBSTILL; } }
    protected View BOBTAKEWATCH {  get { return GBV.BOBTAKEWATCH; } }
    protected View BOBTALK {  get { return GBV.BOBTALK; } }
    protected View BOOTFLY {  get { return GBV.BOOTFLY; } }
    protected View BOOTHITGROUND {  get { return GBV.BOOTHITGROUND; } }
    protected View BOSS_GUNTALK {  get { return GBV.BOSS_GUNTALK; } }
    protected View BOSS_LOOKUP {  get { return GBV.BOSS_LOOKUP; } }
    protected View BOSS_POINTGUN {  get { return GBV.BOSS_POINTGUN; } }
    protected View BOSS_SHOOT1 {  get { return GBV.BOSS_SHOOT1; } }
    protected View BOSS_SHOOT2 {  get { return GBV.BOSS_SHOOT2; } }
    protected View BRANCHBREAK {  get { return GBV.BRANCHBREAK; } }
    protected View BUBBLE {  get { return GBV.BUBBLE; } }
    protected View BUDAPPEAR {  get { return GBV.BUDAPPEAR; } }
    protected View BUDDEFAULT {  get { return GBV.BUDDEFAULT; } }
    protected View BUDSCARED {  get { return GBV.BUDSCARED; } }
    protected View BUDSCAREDT {  get { return GBV.BUDSCAREDT; } }
    protected View BUDTALK {  get { return GBV.BUDTALK; } }
    protected View CAMPFIRE {  get { return GBV.CAMPFIRE; } }
    protected View CATEAT {  get { return GBV.CATEAT; } }
    protected View CATEAT2 {  get { return GBV.CATEAT2; } }
    protected View CATIDLE {  get { return GBV.CATIDLE; } }
    protected View CATMEOW {  get { return GBV.CATMEOW; } }
    protected View CATWAIT {  get { return GBV.CATWAIT; } }
    protected View CATWALK {  get { return GBV.CATWALK; } }
    protected View CATWATER {  get { return GBV.CATWATER; } }
    protected View CLOSEUPBG {  get { return GBV.CLOSEUPBG; } }
    protected View CLOTHESPIN {  get { return GBV.CLOTHESPIN; } }
    protected View CLOTHESPINTALK {  get { return GBV.CLOTHESPINTALK; } }
    protected View CLOWNGIVGUN {  get { return GBV.CLOWNGIVGUN; } }
    protected View CLOWNHSIT {  get { return GBV.CLOWNHSIT; } }
    protected View CLOWNHTALK {  get { return GBV.CLOWNHTALK; } }
    protected View CLOWNLIGHTS {  get { return GBV.CLOWNLIGHTS; } }
    protected View CLOWNNOSE {  get { return GBV.CLOWNNOSE; } }
    protected View CLOWNSIT {  get { return GBV.CLOWNSIT; } }
    protected View CLOWNSSIT2 {  get { return GBV.CLOWNSSIT2; } }
    protected View CLOWNSSIT {  get { return GBV.CLOWNSSIT; } }
    protected View CLOWNSTALK {  get { return GBV.CLOWNSTALK; } }
    protected View CLOWNTAKPAP {  get { return GBV.CLOWNTAKPAP; } }
    protected View CLOWNTALK {  get { return GBV.CLOWNTALK; } }
    protected View CPINTALKFINGER {  get { return GBV.CPINTALKFINGER; } }
    protected View CURSOR {  get { return GBV.CURSOR; } }
    protected View DMANCHECKID {  get { return GBV.DMANCHECKID; } }
    protected View DOGANGRY {  get { return GBV.DOGANGRY; } }
    protected View DOGRUN {  get { return GBV.DOGRUN; } }
    protected View DOGRUNRIGHT {  get { return GBV.DOGRUNRIGHT; } }
    protected View DOGSLEEP {  get { return GBV.DOGSLEEP; } }
    protected View DOGTURN {  get { return GBV.DOGTURN; } }
    protected View DOORMAN {  get { return GBV.DOORMAN; } }
    protected View DOORMANSMILE {  get { return GBV.DOORMANSMILE; } }
    protected View DOORMANTALK {  get { return GBV.DOORMANTALK; } }
    protected View DUSTCLOUD {  get { return GBV.DUSTCLOUD; } }
    protected View EXITARROWD {  get { return GBV.EXITARROWD; } }
    protected View EXITARROWDL {  get { return GBV.EXITARROWDL; } }
    protected View EXITARROWDR {  get { return GBV.EXITARROWDR; } }
    protected View EXITARROWIN {  get { return GBV.EXITARROWIN; } }
    protected View EXITARROWL {  get { return GBV.EXITARROWL; } }
    protected View EXITARROWR {  get { return GBV.EXITARROWR; } }
    protected View EXITARROWU {  get { return GBV.EXITARROWU; } }
    protected View EXITARROWUL {  get { return GBV.EXITARROWUL; } }
    protected View FAT_LOOKUP {  get { return GBV.FAT_LOOKUP; } }
    protected View FAT_POINTGUN {  get { return GBV.FAT_POINTGUN; } }
    protected View FESTBGSPEECH {  get { return GBV.FESTBGSPEECH; } }
    protected View FESTCAMPEAT {  get { return GBV.FESTCAMPEAT; } }
    protected View FESTCAMPFART {  get { return GBV.FESTCAMPFART; } }
    protected View FESTCAMPSIT {  get { return GBV.FESTCAMPSIT; } }
    protected View FESTCAMPTALK {  get { return GBV.FESTCAMPTALK; } }
    protected View FESTCAMPWHAT {  get { return GBV.FESTCAMPWHAT; } }
    protected View FESTCAMPWHATT {  get { return GBV.FESTCAMPWHATT; } }
    protected View FESTCLIMBTREE {  get { return GBV.FESTCLIMBTREE; } }
    protected View FESTDOG {  get { return GBV.FESTDOG; } }
    protected View FESTDOGSTILL {  get { return GBV.FESTDOGSTILL; } }
    protected View FESTDOGWALK {  get { return GBV.FESTDOGWALK; } }
    protected View FESTDOGWALK2 {  get { return GBV.FESTDOGWALK2; } }
    protected View FESTERTAKIDPAP {  get { return GBV.FESTERTAKIDPAP; } }
    protected View FESTERALERT {  get { return GBV.FESTERALERT; } }
    protected View FESTERBITE {  get { return GBV.FESTERBITE; } }
    protected View FESTERBLUSH {  get { return GBV.FESTERBLUSH; } }
    protected View FESTERBLUSHING {  get { return GBV.FESTERBLUSHING; } }
    protected View FESTERCHIMNEY {  get { return GBV.FESTERCHIMNEY; } }
    protected View FESTERCRY {  get { return GBV.FESTERCRY; } }
    protected View FESTERCUTROPE {  get { return GBV.FESTERCUTROPE; } }
    protected View FESTERDISGUST {  get { return GBV.FESTERDISGUST; } }
    protected View FESTERDOGTURN {  get { return GBV.FESTERDOGTURN; } }
    protected View FESTERDOOR3 {  get { return GBV.FESTERDOOR3; } }
    protected View FESTERDRINK {  get { return GBV.FESTERDRINK; } }
    protected View FESTERDRUNK {  get { return GBV.FESTERDRUNK; } }
    protected View FESTEREYES {  get { return GBV.FESTEREYES; } }
    protected View FESTERFLASH {  get { return GBV.FESTERFLASH; } }
    protected View FESTERGIVECASH {  get { return GBV.FESTERGIVECASH; } }
    protected View FESTERGIVENEWS {  get { return GBV.FESTERGIVENEWS; } }
    protected View FESTERHANDHIGH {  get { return GBV.FESTERHANDHIGH; } }
    protected View FESTERHANDLOW {  get { return GBV.FESTERHANDLOW; } }
    protected View FESTERHANDMID {  get { return GBV.FESTERHANDMID; } }
    protected View FESTERHANDMIDH {  get { return GBV.FESTERHANDMIDH; } }
    protected View FESTERHIGH2 {  get { return GBV.FESTERHIGH2; } }
    protected View FESTERHNNGH {  get { return GBV.FESTERHNNGH; } }
    protected View FESTERHORSHOE {  get { return GBV.FESTERHORSHOE; } }
    protected View FESTERKICK {  get { return GBV.FESTERKICK; } }
    protected View FESTERKNOCK {  get { return GBV.FESTERKNOCK; } }
    protected View FESTERLADDER {  get { return GBV.FESTERLADDER; } }
    protected View FESTERLOOKAROU {  get { return GBV.FESTERLOOKAROU; } }
    protected View FESTERLYING {  get { return GBV.FESTERLYING; } }
    protected View FESTEROPENWIND {  get { return GBV.FESTEROPENWIND; } }
    protected View FESTERPUTCPIN {  get { return GBV.FESTERPUTCPIN; } }
    protected View FESTERMAP {  get { return GBV.FESTERMAP; } }
    protected View FESTSHOWTOOTH {  get { return GBV.FESTSHOWTOOTH; } }
    protected View FESTERSIT {  get { return GBV.FESTERSIT; } }
    protected View FESTERSITSCAR {  get { return GBV.FESTERSITSCAR; } }
    protected View FESTERSITSCTAL {  get { return GBV.FESTERSITSCTAL; } }
    protected View FESTERSITTALK {  get { return GBV.FESTERSITTALK; } }
    protected View FESTERSITTALK2 {  get { return GBV.FESTERSITTALK2; } }
    protected View FESTERSLEEP {  get { return GBV.FESTERSLEEP; } }
    protected View FESTERSTEADY {  get { return GBV.FESTERSTEADY; } }
    protected View FESTERSTEADYTA {  get { return GBV.FESTERSTEADYTA; } }
    protected View FESTERSTILL {  get { return GBV.FESTERSTILL; } }
    protected View FESTERTAKE {  get { return GBV.FESTERTAKE; } }
    protected View FESTERTALK {  get { return GBV.FESTERTALK; } }
    protected View FESTERTALKDIF {  get { return GBV.FESTERTALKDIF; } }
    protected View FESTERTALKPOIN {  get { return GBV.FESTERTALKPOIN; } }
    protected View FESTERTALKTHUM {  get { return GBV.FESTERTALKTHUM; } }
    protected View FESTERTURN {  get { return GBV.FESTERTURN; } }
    protected View FESTERUSEMUGS {  get { return GBV.FESTERUSEMUGS; } }
    protected View FESTERUSEWIND {  get { return GBV.FESTERUSEWIND; } }
    protected View FESTERWALKDOWN {  get { return GBV.FESTERWALKDOWN; } }
    protected View FESTERWALKUP {  get { return GBV.FESTERWALKUP; } }
    protected View FESTERWINDOW {  get { return GBV.FESTERWINDOW; } }
    protected View FESTERWRITEPAP {  get { return GBV.FESTERWRITEPAP; } }
    protected View FESTERYAWN {  get { return GBV.FESTERYAWN; } }
    protected View FESTETALKPOIN {  get { return GBV.FESTETALKPOIN; } }
    protected View FESTFLY {  get { return GBV.FESTFLY; } }
    protected View FESTGRABHAT {  get { return GBV.FESTGRABHAT; } }
    protected View FESTLETTERHAND {  get { return GBV.FESTLETTERHAND; } }
    protected View FESTLETTERTAL {  get { return GBV.FESTLETTERTAL; } }
    protected View FESTLETTERTALK {  get { return GBV.FESTLETTERTALK; } }
    protected View FESTMART {  get { return GBV.FESTMART; } }
    protected View FESTMARTTALK {  get { return GBV.FESTMARTTALK; } }
    protected View FESTNOHAT {  get { return GBV.FESTNOHAT; } }
    protected View FESTNOHATT {  get { return GBV.FESTNOHATT; } }
    protected View FESTNOSHOES {  get { return GBV.FESTNOSHOES; } }
    protected View FESTNOSHOEST {  get { return GBV.FESTNOSHOEST; } }
    protected View FESTOPWINKNIFE {  get { return GBV.FESTOPWINKNIFE; } }
    protected View FESTPOURBOOST {  get { return GBV.FESTPOURBOOST; } }
    protected View FESTRUNHATHND {  get { return GBV.FESTRUNHATHND; } }
    protected View FESTRUNNOHAT {  get { return GBV.FESTRUNNOHAT; } }
    protected View FESTSCARED {  get { return GBV.FESTSCARED; } }
    protected View FESTSCAREWALK {  get { return GBV.FESTSCAREWALK; } }
    protected View FESTSHOWCOUP {  get { return GBV.FESTSHOWCOUP; } }
    protected View FESTSHOWID {  get { return GBV.FESTSHOWID; } }
    protected View FESTSHOWKEY {  get { return GBV.FESTSHOWKEY; } }
    protected View FESTTOOTHTALK {  get { return GBV.FESTTOOTHTALK; } }
    protected View FESTWAKEUP {  get { return GBV.FESTWAKEUP; } }
    protected View FISHJUMP {  get { return GBV.FISHJUMP; } }
    protected View FRAMEAPPEAR {  get { return GBV.FRAMEAPPEAR; } }
    protected View GHOSTAPPEAR {  get { return GBV.GHOSTAPPEAR; } }
    protected View GHOSTATTACK {  get { return GBV.GHOSTATTACK; } }
    protected View GHOSTFLOAT {  get { return GBV.GHOSTFLOAT; } }
    protected View GHOSTFLOATMC {  get { return GBV.GHOSTFLOATMC; } }
    protected View GHOSTTALK {  get { return GBV.GHOSTTALK; } }
    protected View GOLDTOOTH {  get { return GBV.GOLDTOOTH; } }
    protected View GSCLERKCOUP {  get { return GBV.GSCLERKCOUP; } }
    protected View GSCLERKIDLE {  get { return GBV.GSCLERKIDLE; } }
    protected View GSCLERKLOOK {  get { return GBV.GSCLERKLOOK; } }
    protected View GSCLERKTALK {  get { return GBV.GSCLERKTALK; } }
    protected View GSCLERKTALK2 {  get { return GBV.GSCLERKTALK2; } }
    protected View GSLAMP {  get { return GBV.GSLAMP; } }
    protected View GUNONTABLE {  get { return GBV.GUNONTABLE; } }
    protected View HANDOUT {  get { return GBV.HANDOUT; } }
    protected View HANDSCROSSED {  get { return GBV.HANDSCROSSED; } }
    protected View HANDSSPREAD {  get { return GBV.HANDSSPREAD; } }
    protected View HATFLY {  get { return GBV.HATFLY; } }
    protected View HICCUP {  get { return GBV.HICCUP; } }
    protected View HICCUPBOTTALK {  get { return GBV.HICCUPBOTTALK; } }
    protected View HICCUPBOTTLE {  get { return GBV.HICCUPBOTTLE; } }
    protected View HICCUPCLOSEB {  get { return GBV.HICCUPCLOSEB; } }
    protected View HICCUPDANCE {  get { return GBV.HICCUPDANCE; } }
    protected View HICCUPDANCE2 {  get { return GBV.HICCUPDANCE2; } }
    protected View HICCUPDANCE3 {  get { return GBV.HICCUPDANCE3; } }
    protected View HICCUPDRINK {  get { return GBV.HICCUPDRINK; } }
    protected View HICCUPDTURN {  get { return GBV.HICCUPDTURN; } }
    protected View HICCUPFALL {  get { return GBV.HICCUPFALL; } }
    protected View HICCUPFINGER {  get { return GBV.HICCUPFINGER; } }
    protected View HICCUPHANDOUT {  get { return GBV.HICCUPHANDOUT; } }
    protected View HICCUPHEADT {  get { return GBV.HICCUPHEADT; } }
    protected View HICCUPLAUGH {  get { return GBV.HICCUPLAUGH; } }
    protected View HICCUPLIE {  get { return GBV.HICCUPLIE; } }
    protected View HICCUPLIEIDLE {  get { return GBV.HICCUPLIEIDLE; } }
    protected View HICCUPMADPOINT {  get { return GBV.HICCUPMADPOINT; } }
    protected View HICCUPMADTALK {  get { return GBV.HICCUPMADTALK; } }
    protected View HICCUPMOONWALK {  get { return GBV.HICCUPMOONWALK; } }
    protected View HICCUPOPENB {  get { return GBV.HICCUPOPENB; } }
    protected View HICCUPPOLISH {  get { return GBV.HICCUPPOLISH; } }
    protected View HICCUPPOLSTOP {  get { return GBV.HICCUPPOLSTOP; } }
    protected View HICCUPPOLTALK {  get { return GBV.HICCUPPOLTALK; } }
    protected View HICCUPPOUR {  get { return GBV.HICCUPPOUR; } }
    protected View HICCUPSIT {  get { return GBV.HICCUPSIT; } }
    protected View HICCUPSITDTALK {  get { return GBV.HICCUPSITDTALK; } }
    protected View HICCUPSITLAUGH {  get { return GBV.HICCUPSITLAUGH; } }
    protected View HICCUPSITPOINT {  get { return GBV.HICCUPSITPOINT; } }
    protected View HICCUPSITPTALK {  get { return GBV.HICCUPSITPTALK; } }
    protected View HICCUPSITTALK {  get { return GBV.HICCUPSITTALK; } }
    protected View HICCUPSPIN {  get { return GBV.HICCUPSPIN; } }
    protected View HICCUPSTANDUP {  get { return GBV.HICCUPSTANDUP; } }
    protected View HICCUPSTARTD {  get { return GBV.HICCUPSTARTD; } }
    protected View HICCUPTAKBOT {  get { return GBV.HICCUPTAKBOT; } }
    protected View HICCUPTALK {  get { return GBV.HICCUPTALK; } }
    protected View HICCUPTALKHAND {  get { return GBV.HICCUPTALKHAND; } }
    protected View HICCUPTOOTH {  get { return GBV.HICCUPTOOTH; } }
    protected View HICCUPWAKE {  get { return GBV.HICCUPWAKE; } }
    protected View HICCUPWAKET {  get { return GBV.HICCUPWAKET; } }
    protected View HICCUPWBLINK {  get { return GBV.HICCUPWBLINK; } }
    protected View HICCUPWDRINK {  get { return GBV.HICCUPWDRINK; } }
    protected View HICCUPWGASPT {  get { return GBV.HICCUPWGASPT; } }
    protected View HICCUPWSHOCKT {  get { return GBV.HICCUPWSHOCKT; } }
    protected View HICCUPWTOOTH {  get { return GBV.HICCUPWTOOTH; } }
    protected View INDIANS {  get { return GBV.INDIANS; } }
    protected View INTROMARTHA {  get { return GBV.INTROMARTHA; } }
    protected View INVISIBLE {  get { return GBV.INVISIBLE; } }
    protected View LAKEAARGH {  get { return GBV.LAKEAARGH; } }
    protected View LAKEANGRYTALK {  get { return GBV.LAKEANGRYTALK; } }
    protected View LAKEBACK {  get { return GBV.LAKEBACK; } }
    protected View LAKEBACKTALK {  get { return GBV.LAKEBACKTALK; } }
    protected View LAKECATCH {  get { return GBV.LAKECATCH; } }
    protected View LAKECATCHTALK {  get { return GBV.LAKECATCHTALK; } }
    protected View LAKECHECKJAR {  get { return GBV.LAKECHECKJAR; } }
    protected View LAKECROUCH {  get { return GBV.LAKECROUCH; } }
    protected View LAKEFINISH {  get { return GBV.LAKEFINISH; } }
    protected View LAKEGRAB {  get { return GBV.LAKEGRAB; } }
    protected View LAKEJARTALK {  get { return GBV.LAKEJARTALK; } }
    protected View LAKESEARCH {  get { return GBV.LAKESEARCH; } }
    protected View LAKETALK {  get { return GBV.LAKETALK; } }
    protected View LAKEYEOUCH {  get { return GBV.LAKEYEOUCH; } }
    protected View LOAMSMOUTH {  get { return GBV.LOAMSMOUTH; } }
    protected View MARTHACAMP {  get { return GBV.MARTHACAMP; } }
    protected View MARTHACOLLAPSE {  get { return GBV.MARTHACOLLAPSE; } }
    protected View MARTHAFUNNEL {  get { return GBV.MARTHAFUNNEL; } }
    protected View MARTHAFUNNOZ {  get { return GBV.MARTHAFUNNOZ; } }
    protected View MARTHARUN {  get { return GBV.MARTHARUN; } }
    protected View MARTHASADDLE {  get { return GBV.MARTHASADDLE; } }
    protected View MARTHASLEEP {  get { return GBV.MARTHASLEEP; } }
    protected View MARTHAWAKEIDL {  get { return GBV.MARTHAWAKEIDL; } }
    protected View MARTHAWAKEUP {  get { return GBV.MARTHAWAKEUP; } }
    protected View MARTHAWALK {  get { return GBV.MARTHAWALK; } }
    protected View MOTHER_STAND {  get { return GBV.MOTHER_STAND; } }
    protected View NEWLOCATION {  get { return GBV.NEWLOCATION; } }
    protected View NEWSCLOSEUP {  get { return GBV.NEWSCLOSEUP; } }
    protected View NOTHING {  get { return GBV.NOTHING; } }
    protected View PAPERBOYSTAND {  get { return GBV.PAPERBOYSTAND; } }
    protected View PAPERBOYTALK1 {  get { return GBV.PAPERBOYTALK1; } }
    protected View PAPERBOYTALK2 {  get { return GBV.PAPERBOYTALK2; } }
    protected View PHARMACIST {  get { return GBV.PHARMACIST; } }
    protected View PHARMACISTBLIN {  get { return GBV.PHARMACISTBLIN; } }
    protected View PHARMACISTHAND {  get { return GBV.PHARMACISTHAND; } }
    protected View PHARMACISTTALK {  get { return GBV.PHARMACISTTALK; } }
    protected View PHARMBOOSTALK {  get { return GBV.PHARMBOOSTALK; } }
    protected View PHARMGETBOOST {  get { return GBV.PHARMGETBOOST; } }
    protected View PHARMGIVECASH {  get { return GBV.PHARMGIVECASH; } }
    protected View PHARMTAKEHERB {  get { return GBV.PHARMTAKEHERB; } }
    protected View PHARMTAKTOOTH {  get { return GBV.PHARMTAKTOOTH; } }
    protected View PHOTOGEXITCAM {  get { return GBV.PHOTOGEXITCAM; } }
    protected View PHOTOGFLASH {  get { return GBV.PHOTOGFLASH; } }
    protected View PHOTOGSCRABBLE {  get { return GBV.PHOTOGSCRABBLE; } }
    protected View PHOTOGSTAND {  get { return GBV.PHOTOGSTAND; } }
    protected View PHOTOGTALK {  get { return GBV.PHOTOGTALK; } }
    protected View PHOTOGTALKCAM {  get { return GBV.PHOTOGTALKCAM; } }
    protected View PHOTOGUSECAM {  get { return GBV.PHOTOGUSECAM; } }
    protected View PIANOPEEK {  get { return GBV.PIANOPEEK; } }
    protected View PIANOPEEKIDLE {  get { return GBV.PIANOPEEKIDLE; } }
    protected View PIANOPEEKTALK {  get { return GBV.PIANOPEEKTALK; } }
    protected View PIANOPLAYERPLA {  get { return GBV.PIANOPLAYERPLA; } }
    protected View PIANOPLAYERTAL {  get { return GBV.PIANOPLAYERTAL; } }
    protected View POINTFINGER {  get { return GBV.POINTFINGER; } }
    protected View PRISONERGETBOTTLE {  get { return GBV.PRISONERGETBOTTLE; } }
    protected View PRISONERPOCKET {  get { return GBV.PRISONERPOCKET; } }
    protected View PRISONERSTAND {  get { return GBV.PRISONERSTAND; } }
    protected View PRISONERTALK {  get { return GBV.PRISONERTALK; } }
    protected View PRISONERWATCHTALK {  get { return GBV.PRISONERWATCHTALK; } }
    protected View PRISOUSEBOTTLE {  get { return GBV.PRISOUSEBOTTLE; } }
    protected View PUDDLE {  get { return GBV.PUDDLE; } }
    protected View REPORTERBUSY {  get { return GBV.REPORTERBUSY; } }
    protected View REPORTERFLASH {  get { return GBV.REPORTERFLASH; } }
    protected View REPORTERSTAND {  get { return GBV.REPORTERSTAND; } }
    protected View REPORTERTALK {  get { return GBV.REPORTERTALK; } }
    protected View REPORTERWRITE {  get { return GBV.REPORTERWRITE; } }
    protected View ROBBERS_BLINK {  get { return GBV.ROBBERS_BLINK; } }
    protected View ROBBERS_DEF {  get { return GBV.ROBBERS_DEF; } }
    protected View ROBBERS_DEF2 {  get { return GBV.ROBBERS_DEF2; } }
    protected View ROBBERS_TALK {  get { return GBV.ROBBERS_TALK; } }
    protected View ROPEFALL {  get { return GBV.ROPEFALL; } }
    protected View SALOONDOORIN {  get { return GBV.SALOONDOORIN; } }
    protected View SALOONDOOROUT {  get { return GBV.SALOONDOOROUT; } }
    protected View SCRATCH {  get { return GBV.SCRATCH; } }
    protected View SCRATCHNOTALK {  get { return GBV.SCRATCHNOTALK; } }
    protected View SHERIFFGETUP {  get { return GBV.SHERIFFGETUP; } }
    protected View SHERIFFPAPER {  get { return GBV.SHERIFFPAPER; } }
    protected View SHERIFFPAPERTA {  get { return GBV.SHERIFFPAPERTA; } }
    protected View SHERIFFSIT {  get { return GBV.SHERIFFSIT; } }
    protected View SHERIFFSITTALK {  get { return GBV.SHERIFFSITTALK; } }
    protected View SHERIFFSTILL {  get { return GBV.SHERIFFSTILL; } }
    protected View SHERIFFTALK {  get { return GBV.SHERIFFTALK; } }
    protected View SHERIFFTALKFIN {  get { return GBV.SHERIFFTALKFIN; } }
    protected View SHERIFFWALK {  get { return GBV.SHERIFFWALK; } }
    protected View SHERRIFLAMP {  get { return GBV.SHERRIFLAMP; } }
    protected View SHOOTINGSTAR {  get { return GBV.SHOOTINGSTAR; } }
    protected View SMELL {  get { return GBV.SMELL; } }
    protected View SQSMOKE {  get { return GBV.SQSMOKE; } }
    protected View SQUIRRELHEAD {  get { return GBV.SQUIRRELHEAD; } }
    protected View SQUIRRELPEEK {  get { return GBV.SQUIRRELPEEK; } }
    protected View SQUIRRELRUN {  get { return GBV.SQUIRRELRUN; } }
    protected View SQUIRRELSIT {  get { return GBV.SQUIRRELSIT; } }
    protected View STARANIM {  get { return GBV.STARANIM; } }
    protected View STARS1 {  get { return GBV.STARS1; } }
    protected View STARS2 {  get { return GBV.STARS2; } }
    protected View STARS3 {  get { return GBV.STARS3; } }
    protected View STARS4 {  get { return GBV.STARS4; } }
    protected View STRANGER1DRINK {  get { return GBV.STRANGER1DRINK; } }
    protected View STRANGER1EMB {  get { return GBV.STRANGER1EMB; } }
    protected View STRANGER1SIT {  get { return GBV.STRANGER1SIT; } }
    protected View STRANGER1TALK {  get { return GBV.STRANGER1TALK; } }
    protected View STRANGER2SIT {  get { return GBV.STRANGER2SIT; } }
    protected View SUNANIM {  get { return GBV.SUNANIM; } }
    protected View TOUGH_LOOKUP {  get { return GBV.TOUGH_LOOKUP; } }
    protected View TOUGH_POINTGUN {  get { return GBV.TOUGH_POINTGUN; } }
    protected View TUMBLEWEED {  get { return GBV.TUMBLEWEED; } }
    protected View VIEW3 {  get { return GBV.VIEW3; } }
    protected View VIEW4 {  get { return GBV.VIEW4; } }
    protected View View_clownSit {  get { return GBV.View_clownSit; } }
    protected View View_festerSpeech {  get { return GBV.View_festerSpeech; } }
    protected View View_festerStand {  get { return GBV.View_festerStand; } }
    protected View View_festerWalk {  get { return GBV.View_festerWalk; } }
    #endregion

    /// <summary>
    /// Initialiser the other members depend on. It seeds _dummyParam, binds _rm from the global
    /// instance, resets both modes to EXIT and finds the music AudioSource. If no GameObject is
    /// named "Audio", GameObject.Find returns null and the GetComponent call throws.
    /// </summary>
    public void DirtyStart() {
        _dummyParam.Add(string.Empty);
        _rm = GBV._GBV._rm;
        // With both modes at EXIT, Unhandled matches no branch until ActionType stores a real
        // verb.
        _modeObjectType = EXIT;
        _modeActionType = EXIT;

        musicSource = GameObject.Find("Audio").GetComponent<AudioSource>();
    }

    /// <summary>
    /// Empty room hooks. A room that needs load or after-fade behaviour supplies its own version of
    /// the same name.
    /// </summary>
    public void room_Load() { }
    
    public void room_AfterFadeIn() { }
    
    /// <summary>
    /// Default handlers for the H and O variants of each verb. Each one ignores its id and answers
    /// through Unhandled, using the verb and target type last stored by ActionType and ObjectType.
    /// </summary>
    public void LookH(int id) { Unhandled(); }
    
    public void LookO(int id) { Unhandled(); }
    
    public void PickUpH(int id) { Unhandled(); }
    
    public void PickUpO(int id) { Unhandled(); }
    
    public void InteractH(int id) { Unhandled(); }
    
    public void InteractO(int id) { Unhandled(); }
    
    public void Mode8H(int id) { Unhandled(); }
    
    public void Mode8O(int id) { Unhandled(); }
    
    public void Mode9H(int id) { Unhandled(); }
    
    public void Mode9O(int id) { Unhandled(); }
    
    public void TalkH(int id) { Unhandled(); }
    
    public void TalkO(int id) { Unhandled(); }
    
    public void UseInvH(int id) { Unhandled(); }
    
    public void UseInvO(int id) { Unhandled(); }
    
    /// <summary>
    /// Empty region hooks. They have no effect unless a derived room provides its own.
    /// </summary>
    public void region1_WalksOnto() { }
    
    public void OverRegion(int id) { }
    
    public void room_FirstLoad() { }
    
    /// <summary>
    /// Handler for the queued Wait event. prams is [ticks, actor name], as built by Wait(int). A
    /// Wait event whose second entry names another object is ignored, so only the script that
    /// queued it acts on it. That script records itself in MainScript._waitBlockActor and
    /// broadcasts Wait, with the parsed tick count, to the main camera's GameObject and its
    /// children.
    /// </summary>
    public void Wait(List<string> prams) {
        if (prams[1] != this.name) {
            return;
        }
        MainScript._waitBlockActor = this.name;
        Camera.main.BroadcastMessage("Wait", int.Parse(prams[0]));
    }

    /// <summary>
    /// Queues the wait with true as the fourth argument. For example, Wait(40) on an object named
    /// Room5 queues ["40", "Room5"], and the handler above acts only when it runs on Room5.
    /// </summary>
    public void Wait(int ticks) {
        List<string> prams = new List<string>();
        prams.Add(ticks.ToString());
        prams.Add(name);
        ScriptManager._sm.addScriptEvent("Wait", name, prams, true);
    }

    /// <summary>
    /// Unhandled and UsedMode read the value stored here, so it has to be set before a default
    /// handler runs.
    /// </summary>
    public void ObjectType(int id) {
        _modeObjectType = id;
    }

    /// <summary>
    /// Stores the verb that UsedMode compares against; the value is used as given, with no check
    /// that it is a known verb code.
    /// </summary>
    public void ActionType(int id) {
        _modeActionType = id;
    }

    /// <summary>
    /// Fallback reply for an interaction the room does not handle. It picks a line from the current
    /// verb, the target type and a random index from 0 to 2, and cEgo says that line in the
    /// background. WALK instead walks cEgo to the cursor, and a verb with no branch, such as EXIT,
    /// does nothing.
    /// </summary>
    public void Unhandled() {
        // The cast applies to Time.time before the multiplication, so the seed changes only once
        // per whole second. At Time.time 12.7 the seed is 12 * 1000 = 12000, and every call within
        // that second draws the same randomnumber.
        Random.seed = (int)Time.time * 1000;
        // The integer form of Random.Range excludes its upper bound, so randomnumber is 0, 1 or 2,
        // one value for each of the three reply variants below.
        int randomnumber = Random.Range(0, 3);

        // Read once, so every branch below tests the same snapshot of _modeObjectType.
        int target = _modeObjectType;

        if (UsedMode(WALK)) {
            // The cursor's world y is negated before being passed to Walk, and both coordinates
            // are truncated to int. For example, a cursor at (150.6, -90.2) sends cEgo to (150,
            // 90).
            cEgo.Walk((int)GBV._GBV._cursor.transform.position.x, (int)GBV._GBV._cursor.transform.position.y * -1);
        } else if (UsedMode(USE)) {
            // The gun check comes first, so with the gun active a target of type 4 or more always
            // gets this line, whatever randomnumber is. Below type 4, the gun gets the ordinary
            // random replies.
            if(target >= 4 && cEgo.ActiveInventory == iGun) {
                SayBg("No need for holeage there.");
            } else if (target >= 4 && randomnumber == 0) {
                SayBg("Why would I do that?");
            } else if (target >= 4 && randomnumber == 1) {
                SayBg("Those don't work together.");
            } else if (target >= 4 && randomnumber == 2) {
                SayBg("No, that doesn't work.");
            } else if (target < 4 && randomnumber == 0) {
                SayBg("Huh?");
            } else if (target < 4 && randomnumber == 1) {
                SayBg("That wouldn't work.");
            } else if (target < 4 && randomnumber == 2) {
                SayBg("I'm sure you're onto something, but I'm not gettin' it.");
            }
        } else if(UsedMode(LOOK)) {
            // Both branches say the same line, so LOOK gives one reply for every target type.
            if (target != 2) {
                SayBg("Nothing special about that.");
            } else {
                SayBg("Nothing special about that.");
            }
        } else if(UsedMode(TALK)) {
            // Type 2 targets always get the same refusal; any other type gets one of three random
            // lines.
            if(target == 2) {
                SayBg("I don't want to.");
            } else if (randomnumber == 0) {
                SayBg("Eh?");
            } else if (randomnumber == 1) {
                SayBg("I'm pretty sure that doesn't talk.");
            } else if (randomnumber == 2) {
                SayBg("Hello?");
            }
        } else if(UsedMode(GIVE)) {
            // GIVE ignores the target type and picks only by randomnumber.
            if (randomnumber == 0) {
                SayBg("Nah.");
            } else if (randomnumber == 1) {
                SayBg("I'd rather keep it to myself.");
            } else if (randomnumber == 2) {
                SayBg("I've got a gut feeling I shouldn't do that.");
            }
        } else if (UsedMode(PICKUP) && randomnumber == 0 && target == 2) {
            SayBg("Eh?");
        } else if (UsedMode(PICKUP) && randomnumber == 1 && target == 2) {
            SayBg("My pockets may seem bottomless to you, but there IS a limit!");
        } else if (UsedMode(PICKUP) && randomnumber == 2 && target == 2) {
            SayBg("You're not very good at this game, now are you?");
        } else if (UsedMode(PICKUP) && randomnumber == 0 && target != 2) {
            SayBg("Nah, I don't think I'd find any use for that.");
        } else if (UsedMode(PICKUP) && randomnumber == 1 && target != 2) {
            SayBg("I don't think I need that.");
        } else if (UsedMode(PICKUP) && randomnumber == 2 && target != 2) {
            SayBg("My instincts tell me I don't need it.");
        } else if (UsedMode(OPEN) && randomnumber == 0 && target != 2) {
            SayBg("I don't think I can open that.");
        } else if (UsedMode(OPEN) && randomnumber == 1 && target != 2) {
            SayBg("Nope, can't open that.");
        } else if (UsedMode(OPEN) && randomnumber == 2 && target != 2) {
            SayBg("That's unopenable. Sorry.");
        } else if (UsedMode(OPEN) && target == 2) {
            SayBg("Do I look like a surgeon to you?");
        } else if (UsedMode(CLOSE) && randomnumber == 0) {
            SayBg("That doesn't make any sense.");
        } else if (UsedMode(CLOSE) && randomnumber == 1) {
            SayBg("No, can't close that.");
        } else if (UsedMode(CLOSE) && randomnumber == 2) {
            SayBg("What?");
        } else if (UsedMode(MOVE) && randomnumber == 0 && target != 2) {
            SayBg("Can't budge it.");
        } else if (UsedMode(MOVE) && randomnumber == 1 && target != 2) {
            SayBg("Nah, that's not a good idea.");
        } else if (UsedMode(MOVE) && randomnumber == 2 && target != 2) {
            SayBg("I think I should try something else.");
        } else if (UsedMode(MOVE) && target == 2) {
            SayBg("I probably shouldn't do that.");
        } else if (UsedMode(KICK) && randomnumber == 0 && target != 2) {
            SayBg("I'd rather release my aggression elsewhere.");
        } else if (UsedMode(KICK) && randomnumber == 1 && target != 2) {
            SayBg("Nah. I'd just hurt my toe if I did that.");
        } else if (UsedMode(KICK) && randomnumber == 2 && target != 2) {
            SayBg("No need for punishment there.");
        } else if (UsedMode(KICK) && randomnumber == 0 && target == 2) {
            SayBg("I don't want to.");
        } else if (UsedMode(KICK) && randomnumber == 1 && target == 2) {
            SayBg("That's not a good way to make friends!");
        } else if (UsedMode(KICK) && randomnumber == 2 && target == 2) {
            SayBg("Someone should teach you some manners!");
        }
    }
    
    /// <summary>
    /// Empty leave hooks, one per screen edge plus a general one. A room that reacts to leaving
    /// supplies its own.
    /// </summary>
    public void room_LeaveLeft() { }
    
    public void room_LeaveRight() { }
    
    public void room_LeaveTop() { }
    
    public void room_LeaveBottom() { }
    
    public void room_Leave() { }
    
    /// <summary>
    /// An exact match against _modeActionType. Verbs are never grouped, so UsedMode(WALK) is true
    /// only when the stored verb is 0.
    /// </summary>
    public bool UsedMode(int mode) {
        if (mode == _modeActionType) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A null sentence is logged as an error but is still passed on to cEgo.SayBg; the log does not
    /// stop the call.
    /// </summary>
    public void SayBg(string _sentence) {
        if (_sentence == null) {
            Debug.LogError ("_sentence == null");
        }
        cEgo.SayBg(_sentence);
    }

    /// <summary>
    /// Queue handler that enables the GUI at once.
    /// </summary>
    public void GUIOn(List<string> prams) {
        GBV._GBV._gui.EnableGui();
    }

    /// <summary>
    /// This overload and the int overload queue the same event; the int value is ignored.
    /// </summary>
    public void GUIOn() {
        ScriptManager._sm.addScriptEvent("GUIOn", name, _dummyParam);
    }

    public void GUIOn(int id) {
        ScriptManager._sm.addScriptEvent("GUIOn", name, _dummyParam);
    }

    /// <summary>
    /// Queue handler that disables the GUI at once.
    /// </summary>
    public void GUIOff(List<string> prams) {
        GBV._GBV._gui.DisableGui();
    }

    public void GUIOff() {
        ScriptManager._sm.addScriptEvent("GUIOff", name, _dummyParam);
    }

    public void GUIOff(int id) {
        ScriptManager._sm.addScriptEvent("GUIOff", name, _dummyParam);
    }

    /// <summary>
    /// GUIOn() here queues a further GUIOn event instead of enabling the GUI, while onlyCursor is
    /// cleared immediately. The GUI itself is enabled only when that second event runs.
    /// </summary>
    public void EnableInterface(List<string> prams) {
        GUIOn();
        Cursor.onlyCursor = false;
    }

    public void EnableInterface() {
        ScriptManager._sm.addScriptEvent("EnableInterface", name, _dummyParam);
    }

    /// <summary>
    /// Same split as EnableInterface: onlyCursor is set now, and the GUI is disabled only when the
    /// queued GUIOff event runs.
    /// </summary>
    public void DisableInterface(List<string> prams) {
        GUIOff();
        Cursor.onlyCursor = true;
    }

    public void DisableInterface() {
        ScriptManager._sm.addScriptEvent("DisableInterface", name, _dummyParam);
    }

    /// <summary>
    /// prams[0] is the region number, passed straight to _rm.EnableRegion.
    /// </summary>
    public void EnableRegion(List<string> prams) {
        _rm.EnableRegion(int.Parse(prams[0]));
    }
    
    /// <summary>
    /// The value is used as a region id despite the parameter name. The event is addressed to the
    /// current room's name rather than this object's, so the active room's script handles it even
    /// when this script is not that room.
    /// </summary>
    public void EnableRegion(int roomId) {
        List<string> prams = new List<string>();
        prams.Add(roomId.ToString());
        ScriptManager._sm.addScriptEvent("EnableRegion", _rm.getCurrentRoom().name, prams);
    }

    /// <summary>
    /// Counterpart of EnableRegion; the queued region number is handed to _rm.DisableRegion.
    /// </summary>
    public void DisableRegion(List<string> prams) {
        _rm.DisableRegion(int.Parse(prams[0]));
    }

    /// <summary>
    /// Addressed to the current room, like EnableRegion, so the active room handles it.
    /// </summary>
    public void DisableRegion(int regionId) {
        List<string> prams = new List<string>();
        prams.Add(regionId.ToString());
        ScriptManager._sm.addScriptEvent("DisableRegion", _rm.getCurrentRoom().name, prams);
    }

    /// <summary>
    /// Only marks ScriptManager as being inside a cutscene; nothing else changes here.
    /// </summary>
    public void StartCutscene(List<string> prams) {
        ScriptManager._sm._insideCutscene = true;
    }
    
    public void StartCutscene(int cutSceneType) {
        ScriptManager._sm.addScriptEvent("StartCutscene", name, _dummyParam);
    }

    /// <summary>
    /// Queues the same StartCutscene event as the int overload.
    /// </summary>
    public void StartCutscene()
    {
        ScriptManager._sm.addScriptEvent("StartCutscene", name, _dummyParam);
    }

    /// <summary>
    /// Clears _skip together with _insideCutscene, so both flags start false for the next cutscene.
    /// </summary>
    public void EndCutscene(List<string> prams) {
        ScriptManager._sm._insideCutscene = false;
        ScriptManager._sm._skip = false;
    }
    
    public void EndCutscene() {
        ScriptManager._sm.addScriptEvent("EndCutscene", name, _dummyParam);
    }

    /// <summary>
    /// 0 turns looping off and 1 turns it on, both on the live AudioSource and in
    /// GBV._GBV.audioLoop, so the two stay in step. Any other value changes neither. This needs
    /// musicSource from DirtyStart.
    /// </summary>
    public void SetMusicRepeat(List<string> prams) {
        if(int.Parse(prams[0]) == 0) {
            musicSource.loop = false;
            GBV._GBV.audioLoop = false;
        } else if(int.Parse(prams[0]) == 1) {
            musicSource.loop = true;
            GBV._GBV.audioLoop = true;
        }
    }

    /// <summary>
    /// Queues the flag as text; for example, SetMusicRepeat(eOptionOn) sends "1" and the handler
    /// turns looping on.
    /// </summary>
    public void SetMusicRepeat(int id) {
        List<string> prams = new List<string>();
        prams.Add(id.ToString());
        ScriptManager._sm.addScriptEvent("SetMusicRepeat", name, prams);
    }

    /// <summary>
    /// Does not touch musicSource. It sets the static FadeToBlack.fadeOutMusic flag and leaves the
    /// fade to that class; StopMusicInstant is the immediate alternative.
    /// </summary>
    public void StopMusic(List<string> prams) {
        FadeToBlack.fadeOutMusic = true;
    }

    public void StopMusic() {
        ScriptManager._sm.addScriptEvent("StopMusic", name, _dummyParam);
    }

    /// <summary>
    /// Stops the AudioSource at once, without a fade.
    /// </summary>
    public void StopMusicInstant(List<string> prams) {
        musicSource.Stop();
    }

    public void StopMusicInstant() {
        ScriptManager._sm.addScriptEvent("StopMusicInstant", name, _dummyParam);
    }

    /// <summary>
    /// prams[0] names a clip under Resources/Audio/Music, and prams[1] is an optional volume.
    /// Resources.Load returns null for a missing name, leaving the source without a clip. Volume is
    /// written only when the music option is on; with the option off, the source keeps its previous
    /// volume, but the clip still restarts from time 0 and plays.
    /// </summary>
    public void PlayMusic(List<string> prams) {
        musicSource.clip = (AudioClip)Resources.Load("Audio/Music/" + prams[0], typeof(AudioClip));
        if (MainMenuController.instance.optionMusic) {
            if(prams.Count > 1) {
                // float.Parse reads the text written by volume.ToString in PlayMusic(int, float).
                // Both use the current culture, so the round trip holds within one run.
                musicSource.volume = float.Parse(prams[1]);
            } else {
                musicSource.volume = 1;
            }
        }
        musicSource.time = 0;
        musicSource.Play();
    }

    /// <summary>
    /// Maps ids 2 to 25 to "musicN" and 26 to "ambient1". Any other id matches no branch and leaves
    /// s as initialised. Only the name is queued, so the handler sets the volume to 1 when the
    /// music option is on.
    /// </summary>
    public void PlayMusic(int id) {
        /* dict
        2 - music2
        3 - music3
        4 - music4
        5 - music5
        6 - music6
        7 - music7
        8 - music8
        9 - music9
        10 - music10
        11 - music11
        12 - music12
        13 - music13
        14 - music14
        15 - music15
        16 - music16
        17 - music17
        18 - music18
        19 - music19
        20 - music20
        21 - music21
        22 - music22
        23 - music23
        24 - music24
        25 - music25
        26 - ambient1
        */

        string s = string.Empty;

        // Each branch spells its id into the name; for example, 12 gives "music12". Id 1 and ids
        // above 26 have no branch.
        if (id == 2) {
            s = "music2";
        } else if (id == 3) {
            s = "music3";
        } else if (id == 4) {
            s = "music4";
        } else if (id == 5) {
            s = "music5";
        } else if (id == 6) {
            s = "music6";
        } else if (id == 7) {
            s = "music7";
        } else if (id == 8) {
            s = "music8";
        } else if (id == 9) {
            s = "music9";
        } else if (id == 10) {
            s = "music10";
        } else if (id == 11) {
            s = "music11";
        } else if (id == 12) {
            s = "music12";
        } else if (id == 13) {
            s = "music13";
        } else if (id == 14) {
            s = "music14";
        } else if (id == 15) {
            s = "music15";
        } else if (id == 16) {
            s = "music16";
        } else if (id == 17) {
            s = "music17";
        } else if (id == 18) {
            s = "music18";
        } else if (id == 19) {
            s = "music19";
        } else if (id == 20) {
            s = "music20";
        } else if (id == 21) {
            s = "music21";
        } else if (id == 22) {
            s = "music22";
        } else if (id == 23) {
            s = "music23";
        } else if (id == 24) {
            s = "music24";
        } else if (id == 25) {
            s = "music25";
        } else if (id == 26) {
            s = "ambient1";
        }

        // The one-entry list gives the handler a prams.Count of 1, which sends it to its
        // full-volume branch.
        List<string> prams = new List<string>();
        prams.Add(s);
        ScriptManager._sm.addScriptEvent("PlayMusic", name, prams);
    }

    /// <summary>
    /// Same mapping as PlayMusic(int), with the volume added as a second entry. For example,
    /// PlayMusic(7, 0.5f) queues ["music7", "0.5"], and the handler sets volume 0.5 before playing,
    /// if the music option is on.
    /// </summary>
    public void PlayMusic(int id, float volume) {
        /* dict
        2 - music2
        3 - music3
        4 - music4
        5 - music5
        6 - music6
        7 - music7
        8 - music8
        9 - music9
        10 - music10
        11 - music11
        12 - music12
        13 - music13
        14 - music14
        15 - music15
        16 - music16
        17 - music17
        18 - music18
        19 - music19
        20 - music20
        21 - music21
        22 - music22
        23 - music23
        24 - music24
        25 - music25
        26 - ambient1
        */

        string s = string.Empty;

        if (id == 2) {
            s = "music2";
        } else if (id == 3) {
            s = "music3";
        } else if (id == 4) {
            s = "music4";
        } else if (id == 5) {
            s = "music5";
        } else if (id == 6) {
            s = "music6";
        } else if (id == 7) {
            s = "music7";
        } else if (id == 8) {
            s = "music8";
        } else if (id == 9) {
            s = "music9";
        } else if (id == 10) {
            s = "music10";
        } else if (id == 11) {
            s = "music11";
        } else if (id == 12) {
            s = "music12";
        } else if (id == 13) {
            s = "music13";
        } else if (id == 14) {
            s = "music14";
        } else if (id == 15) {
            s = "music15";
        } else if (id == 16) {
            s = "music16";
        } else if (id == 17) {
            s = "music17";
        } else if (id == 18) {
            s = "music18";
        } else if (id == 19) {
            s = "music19";
        } else if (id == 20) {
            s = "music20";
        } else if (id == 21) {
            s = "music21";
        } else if (id == 22) {
            s = "music22";
        } else if (id == 23) {
            s = "music23";
        } else if (id == 24) {
            s = "music24";
        } else if (id == 25) {
            s = "music25";
        } else if (id == 26) {
            s = "ambient1";
        }

        List<string> prams = new List<string>();
        prams.Add(s);
        // The volume is sent as text and parsed back by the handler; prams.Count of 2 is what
        // makes the handler use it.
        prams.Add(volume.ToString());
        ScriptManager._sm.addScriptEvent("PlayMusic", name, prams);
    }

    /// <summary>
    /// Handler that plays one named sound effect from GBV._GBV with PlayInstantly. The name has to
    /// match a branch exactly, case included. Any other name plays nothing; that includes aSound22
    /// to aSound24 and aSound39, which have no branch.
    /// </summary>
    public void Play(List<string> prams) {
        string param = prams[0];
        if (param == "aBackbreak") {
            GBV._GBV.aBackbreak.PlayInstantly();  
        } else if (param == "aBlink") {
            GBV._GBV.aBlink.PlayInstantly();
        } else if (param == "aBody_drag") {
            GBV._GBV.aBody_drag.PlayInstantly();
        } else if (param == "aBud_appear") {
            GBV._GBV.aBud_appear.PlayInstantly();
        } else if (param == "aBud_appear1") {
            GBV._GBV.aBud_appear1.PlayInstantly();
        } else if (param == "aBullethit") {
            GBV._GBV.aBullethit.PlayInstantly();
        } else if (param == "aCameraFlash") {
            GBV._GBV.aCameraFlash.PlayInstantly();
        } else if (param == "aCartoon_whoop") {
            GBV._GBV.aCartoon_whoop.PlayInstantly();
        } else if (param == "aClose_bottle") {
            GBV._GBV.aClose_bottle.PlayInstantly();
        } else if (param == "aCoin_drops") {
            GBV._GBV.aCoin_drops.PlayInstantly();
        } else if (param == "aDeposit_box_close") {
            GBV._GBV.aDeposit_box_close.PlayInstantly();
        } else if (param == "aDeposit_box_open") {
            GBV._GBV.aDeposit_box_open.PlayInstantly();
        } else if (param == "aFall") {
            GBV._GBV.aFall.PlayInstantly();
        } else if (param == "aFall_short") {
            GBV._GBV.aFall_short.PlayInstantly();
        } else if (param == "aFall_short1") {
            GBV._GBV.aFall_short1.PlayInstantly();
        } else if (param == "aFart1") {
            GBV._GBV.aFart1.PlayInstantly();
        } else if (param == "aFart2") {
            GBV._GBV.aFart2.PlayInstantly();
        } else if (param == "aFart3") {
            GBV._GBV.aFart3.PlayInstantly();
        } else if (param == "aFart_flame") {
            GBV._GBV.aFart_flame.PlayInstantly();
        } else if (param == "aFester_drink") {
            GBV._GBV.aFester_drink.PlayInstantly();
        } else if (param == "aFester_hit_ground") {
            GBV._GBV.aFester_hit_ground.PlayInstantly();
        } else if (param == "aFloor_board") {
            GBV._GBV.aFloor_board.PlayInstantly();
        } else if (param == "aGet_coin") {
            GBV._GBV.aGet_coin.PlayInstantly();
        } else if (param == "aGhost_appear") {
            GBV._GBV.aGhost_appear.PlayInstantly();
        } else if (param == "aGhost_attack") {
            GBV._GBV.aGhost_attack.PlayInstantly();
        } else if (param == "aGlass_hit") {
            GBV._GBV.aGlass_hit.PlayInstantly();
        } else if (param == "aGlass_hit1") {
            GBV._GBV.aGlass_hit1.PlayInstantly();
        } else if (param == "aGunshot") {
            GBV._GBV.aGunshot.PlayInstantly();
        } else if (param == "aHiccup_dance") {
            GBV._GBV.aHiccup_dance.PlayInstantly();
        } else if (param == "aHiccup_drink") {
            GBV._GBV.aHiccup_drink.PlayInstantly();
        } else if (param == "aHiccup_hit_floor") {
            GBV._GBV.aHiccup_hit_floor.PlayInstantly();
        } else if (param == "aHiccup_toe_walk") {
            GBV._GBV.aHiccup_toe_walk.PlayInstantly();
        } else if (param == "aHorse_neigh") {
            GBV._GBV.aHorse_neigh.PlayInstantly();
        } else if (param == "aHorse_run") {
            GBV._GBV.aHorse_run.PlayInstantly();
        } else if (param == "aHorseshoe_detach") {
            GBV._GBV.aHorseshoe_detach.PlayInstantly();
        } else if (param == "aIndians_step") {
            GBV._GBV.aIndians_step.PlayInstantly();
        } else if (param == "aInsert_coin_get_bullet") {
            GBV._GBV.aInsert_coin_get_bullet.PlayInstantly();
        } else if (param == "aKick_bottle_machine") {
            GBV._GBV.aKick_bottle_machine.PlayInstantly();
        } else if (param == "aKick_door") {
            GBV._GBV.aKick_door.PlayInstantly();
        } else if (param == "aLadder_step1") {
            GBV._GBV.aLadder_step1.PlayInstantly();
        } else if (param == "aLadder_step2") {
            GBV._GBV.aLadder_step2.PlayInstantly();
        } else if (param == "aLarry_fart") {
            GBV._GBV.aLarry_fart.PlayInstantly();
        } else if (param == "aMartha_appear") {
            GBV._GBV.aMartha_appear.PlayInstantly();
        } else if (param == "aMartha_run") {
            GBV._GBV.aMartha_run.PlayInstantly();
        } else if (param == "aMartha_wakes_up") {
            GBV._GBV.aMartha_wakes_up.PlayInstantly();
        } else if (param == "aMove_ladder") {
            GBV._GBV.aMove_ladder.PlayInstantly();
        } else if (param == "aOpen_bottle") {
            GBV._GBV.aOpen_bottle.PlayInstantly();
        } else if (param == "aOwl1") {
            GBV._GBV.aOwl1.PlayInstantly();
        } else if (param == "aOwl2") {
            GBV._GBV.aOwl2.PlayInstantly();
        } else if (param == "aPencil") {
            GBV._GBV.aPencil.PlayInstantly();
        } else if (param == "aPlace_photo") {
            GBV._GBV.aPlace_photo.PlayInstantly();
        } else if (param == "aPour_liquid_long") {
            GBV._GBV.aPour_liquid_long.PlayInstantly();
        } else if (param == "aPour_liquid_short") {
            GBV._GBV.aPour_liquid_short.PlayInstantly();
        } else if (param == "aPress_button") {
            GBV._GBV.aPress_button.PlayInstantly();
        } else if (param == "aRecord_scratch") {
            GBV._GBV.aRecord_scratch.PlayInstantly();
        } else if (param == "aRemove_photo") {
            GBV._GBV.aRemove_photo.PlayInstantly();
        } else if (param == "aReturn_bottle") {
            GBV._GBV.aReturn_bottle.PlayInstantly();
        } else if (param == "aRicochet") {
            GBV._GBV.aRicochet.PlayInstantly();
        } else if (param == "aShoot_gun") {
            GBV._GBV.aShoot_gun.PlayInstantly();
        } else if (param == "aSmoke_puff") {
            GBV._GBV.aSmoke_puff.PlayInstantly();
        } else if (param == "aSound0") {
            GBV._GBV.aSound0.PlayInstantly();
        } else if (param == "aSound1") {
            GBV._GBV.aSound1.PlayInstantly();
        } else if (param == "aSound2") {
            GBV._GBV.aSound2.PlayInstantly();
        } else if (param == "aSound3") {
            GBV._GBV.aSound3.PlayInstantly();
        } else if (param == "aSound4") {
            GBV._GBV.aSound4.PlayInstantly();
        } else if (param == "aSound5") {
            GBV._GBV.aSound5.PlayInstantly();
        } else if (param == "aSound6") {
            GBV._GBV.aSound6.PlayInstantly();
        } else if (param == "aSound7") {
            GBV._GBV.aSound7.PlayInstantly();
        } else if (param == "aSound8") {
            GBV._GBV.aSound8.PlayInstantly();
        } else if (param == "aSound9") {
            GBV._GBV.aSound9.PlayInstantly();
        } else if (param == "aSound10") {
            GBV._GBV.aSound10.PlayInstantly();
        } else if (param == "aSound11") {
            GBV._GBV.aSound11.PlayInstantly();
        } else if (param == "aSound12") {
            GBV._GBV.aSound12.PlayInstantly();
        } else if (param == "aSound13") {
            GBV._GBV.aSound13.PlayInstantly();
        } else if (param == "aSound14") {
            GBV._GBV.aSound14.PlayInstantly();
        } else if (param == "aSound15") {
            GBV._GBV.aSound15.PlayInstantly();
        } else if (param == "aSound16") {
            GBV._GBV.aSound16.PlayInstantly();
        } else if (param == "aSound17") {
            GBV._GBV.aSound17.PlayInstantly();
        } else if (param == "aSound18") {
            GBV._GBV.aSound18.PlayInstantly();
        } else if (param == "aSound19") {
            GBV._GBV.aSound19.PlayInstantly();
        } else if (param == "aSound20") {
            GBV._GBV.aSound20.PlayInstantly();
        } else if (param == "aSound21") {
            // The aSound chain jumps from aSound21 to aSound25 here, and later from aSound38 to
            // aSound40.
            GBV._GBV.aSound21.PlayInstantly();
        } else if (param == "aSound25") {
            GBV._GBV.aSound25.PlayInstantly();
        } else if (param == "aSound26") {
            GBV._GBV.aSound26.PlayInstantly();
        } else if (param == "aSound27") {
            GBV._GBV.aSound27.PlayInstantly();
        } else if (param == "aSound28") {
            GBV._GBV.aSound28.PlayInstantly();
        } else if (param == "aSound29") {
            GBV._GBV.aSound29.PlayInstantly();
        } else if (param == "aSound30") {
            GBV._GBV.aSound30.PlayInstantly();
        } else if (param == "aSound31") {
            GBV._GBV.aSound31.PlayInstantly();
        } else if (param == "aSound32") {
            GBV._GBV.aSound32.PlayInstantly();
        } else if (param == "aSound33") {
            GBV._GBV.aSound33.PlayInstantly();
        } else if (param == "aSound34") {
            GBV._GBV.aSound34.PlayInstantly();
        } else if (param == "aSound35") {
            GBV._GBV.aSound35.PlayInstantly();
        } else if (param == "aSound36") {
            GBV._GBV.aSound36.PlayInstantly();
        } else if (param == "aSound37") {
            GBV._GBV.aSound37.PlayInstantly();
        } else if (param == "aSound38") {
            GBV._GBV.aSound38.PlayInstantly();
        } else if (param == "aSound40") {
            GBV._GBV.aSound40.PlayInstantly();
        } else if (param == "aSound41") {
            GBV._GBV.aSound41.PlayInstantly();
        } else if (param == "aSpittoon") {
            GBV._GBV.aSpittoon.PlayInstantly();
        } else if (param == "aSponge") {
            GBV._GBV.aSponge.PlayInstantly();
        } else if (param == "aStep_on_board") {
            GBV._GBV.aStep_on_board.PlayInstantly();
        } else if (param == "aStove_click") {
            GBV._GBV.aStove_click.PlayInstantly();
        } else if (param == "aStove_open") {
            GBV._GBV.aStove_open.PlayInstantly();
        } else if (param == "aTooth_pop") {
            GBV._GBV.aTooth_pop.PlayInstantly();
        } else if (param == "aTooth_pull") {
            GBV._GBV.aTooth_pull.PlayInstantly();
        } else if (param == "aTouch_puddle") {
            GBV._GBV.aTouch_puddle.PlayInstantly();
        } else if (param == "aTurn_knob") {
            GBV._GBV.aTurn_knob.PlayInstantly();
        }

        
    }

    /// <summary>
    /// Plays at once, without queuing, one of ids 0 to 4, 10, 19, 26, 31 to 33, 37, 38, 40 and 41,
    /// passing this script's name to Play. Any other id plays nothing.
    /// </summary>
    public void PlaySound(int id) {
        if(id == 0) {
            GBV._GBV.aSound0.Play(name);
        } else if (id == 1) {
            GBV._GBV.aSound1.Play(name);
        } else if (id == 2) {
            GBV._GBV.aSound2.Play(name);
        } else if (id == 3) {
            GBV._GBV.aSound3.Play(name);
        } else if (id == 4) {
            GBV._GBV.aSound4.Play(name);
        } else if (id == 10) {
            GBV._GBV.aSound10.Play(name);
        } else if (id == 19) {
            GBV._GBV.aSound19.Play(name);
        } else if (id == 26) {
            GBV._GBV.aSound26.Play(name);
        } else if (id == 31) {
            GBV._GBV.aSound31.Play(name);
        } else if (id == 32) {
            GBV._GBV.aSound32.Play(name);
        } else if (id == 33) {
            GBV._GBV.aSound33.Play(name);
        } else if (id == 37) {
            GBV._GBV.aSound37.Play(name);
        } else if (id == 38) {
            GBV._GBV.aSound38.Play(name);
        } else if (id == 40) {
            GBV._GBV.aSound40.Play(name);
        } else if (id == 41) {
            GBV._GBV.aSound41.Play(name);
        }
    }

    /// <summary>
    /// Same id set as PlaySound, but calls PlayInstantly with no name. For example,
    /// PlaySoundInstantly(5) has no branch and is silent.
    /// </summary>
    public void PlaySoundInstantly(int id) {
        if (id == 0) {
            GBV._GBV.aSound0.PlayInstantly();
        } else if (id == 1) {
            GBV._GBV.aSound1.PlayInstantly();
        } else if (id == 2) {
            GBV._GBV.aSound2.PlayInstantly();
        } else if (id == 3) {
            GBV._GBV.aSound3.PlayInstantly();
        } else if (id == 4) {
            GBV._GBV.aSound4.PlayInstantly();
        } else if (id == 10) {
            GBV._GBV.aSound10.PlayInstantly();
        } else if (id == 19) {
            GBV._GBV.aSound19.PlayInstantly();
        } else if (id == 26) {
            GBV._GBV.aSound26.PlayInstantly();
        } else if (id == 31) {
            GBV._GBV.aSound31.PlayInstantly();
        } else if (id == 32) {
            GBV._GBV.aSound32.PlayInstantly();
        } else if (id == 33) {
            GBV._GBV.aSound33.PlayInstantly();
        } else if (id == 37) {
            GBV._GBV.aSound37.PlayInstantly();
        } else if (id == 38) {
            GBV._GBV.aSound38.PlayInstantly();
        } else if (id == 40) {
            GBV._GBV.aSound40.PlayInstantly();
        } else if (id == 41) {
            GBV._GBV.aSound41.PlayInstantly();
        }
    }

    /// <summary>
    /// Chooses which of four close-up flags to raise, then either switches the close-up that is
    /// already open or opens one. Items 1 to 4 each set one flag and clear the other three, so at
    /// most one is true afterwards; any other item number leaves all four as they were.
    /// </summary>
    public void InventoryCloseUp(int item) {
        if(item == 1) {
            GBV._GBV.lookedAtShoppingList = true;
            GBV._GBV.lookedAtBudID = false;
            GBV._GBV.lookedAtFesterID = false;
            GBV._GBV.lookedAtNewspaper = false;
        } else if(item == 2) {
            GBV._GBV.lookedAtNewspaper = true;
            GBV._GBV.lookedAtBudID = false;
            GBV._GBV.lookedAtFesterID = false;
            GBV._GBV.lookedAtShoppingList = false;
        } else if(item == 3) {
            GBV._GBV.lookedAtFesterID = true;
            GBV._GBV.lookedAtNewspaper = false;
            GBV._GBV.lookedAtBudID = false;
            GBV._GBV.lookedAtShoppingList = false;
        } else if (item == 4) {
            GBV._GBV.lookedAtBudID = true;
            GBV._GBV.lookedAtFesterID = false;
            GBV._GBV.lookedAtNewspaper = false;
            GBV._GBV.lookedAtShoppingList = false;
        }

        // When a close-up is already open, this only raises changeInventoryCloseup and does not
        // open it again.
        if (_rm.inventoryCloseUpOpen) {
            GBV._GBV.changeInventoryCloseup = true;
        } else {
            // StopMoving and RoomManager.OpenInventoryCloseUp run during this call, while SayBg,
            // Wait and SetNextScreenTransition act through cEgo or add events to the queue. Before
            // opening, cEgo is stopped, says a single space in the background, a one-tick wait is
            // queued, and an instant transition is queued.
            cEgo.StopMoving();
            SayBg(" ");
            Wait(1);
            SetNextScreenTransition(eTransitionInstant);
            // The second stop goes through the static GBV.cEgo, the same object the cEgo property
            // returns.
            GBV.cEgo.StopMoving();
            RoomManager.OpenInventoryCloseUp();
        }
    }

    /// <summary>
    /// Handler: every WalkableArea under this script's GameObject whose WalkableAreaID equals
    /// prams[0] is marked enabled. Each cell that is true in its pixel table is set true in the
    /// current room's table; cells that are false in the area table are left alone. The area table
    /// is indexed with the room table's bounds, so it must be at least that large.
    /// </summary>
    public void RestoreWalkableArea(List<string> prams) {
        WalkableArea[] waa = GetComponentsInChildren<WalkableArea>();
        // GameObject.Find returns null if no ObjectPathFinder exists, and the GetComponent call
        // would then throw.
        ObjectPathFinder opf = GameObject.Find("ObjectPathFinder").GetComponent<ObjectPathFinder>();
        foreach (WalkableArea w in waa) {
            if (w.WalkableAreaID == int.Parse(prams[0])) {
                w.Enabled = true;
                // Both loops take their bounds from the room table's GetUpperBound values and read
                // the same indices from the area's table.
                for(int i = 0; i < _rm.getCurrentRoom()._pixelTable.GetUpperBound(0); i++) {
                    for(int j = 0; j < _rm.getCurrentRoom()._pixelTable.GetUpperBound(1); j++) {
                        if(w._pixelTable[i, j]) {
                            _rm.getCurrentRoom()._pixelTable[i,j] = true;
                        }
                    }
                }
            }
        }
        // Called once, after all matching areas have been merged, and also when no area matched.
        opf.changeGrid(0);
    }
    
    /// <summary>
    /// Addressed to the current room's name, so the handler's search for WalkableArea children runs
    /// under the active room's object.
    /// </summary>
    public void RestoreWalkableArea(int walkableareaId) { 
    	List<string> prams = new List<string>();
    	prams.Add(walkableareaId.ToString());
    	ScriptManager._sm.addScriptEvent("RestoreWalkableArea", _rm.getCurrentRoom().name, prams);
    }

    /// <summary>
    /// Mirror of RestoreWalkableArea: the area is marked disabled, and every cell set in its table
    /// becomes false in the room table, whether or not another area also covers that cell.
    /// </summary>
    public void RemoveWalkableArea(List<string> prams) {
        WalkableArea[] waa = GetComponentsInChildren<WalkableArea>();
        ObjectPathFinder opf = GameObject.Find("ObjectPathFinder").GetComponent<ObjectPathFinder>();
        foreach (WalkableArea w in waa) {
            if (w.WalkableAreaID == int.Parse(prams[0])) {
                w.Enabled = false;
                for (int i = 0; i < _rm.getCurrentRoom()._pixelTable.GetUpperBound(0); i++) {
                    for (int j = 0; j < _rm.getCurrentRoom()._pixelTable.GetUpperBound(1); j++) {
                        if (w._pixelTable[i, j]) {
                            _rm.getCurrentRoom()._pixelTable[i, j] = false;
                        }
                    }
                }
            }
        }
        opf.changeGrid(0);
    }
    
    /// <summary>
    /// Queued to the current room, like RestoreWalkableArea.
    /// </summary>
    public void RemoveWalkableArea(int walkableareaId) {
    	List<string> prams = new List<string>();
    	prams.Add(walkableareaId.ToString());
    	ScriptManager._sm.addScriptEvent("RemoveWalkableArea", _rm.getCurrentRoom().name, prams);
    }

    /// <summary>
    /// Saves only when IOManager.isReadyToSave() reports true; otherwise the request is dropped and
    /// not retried.
    /// </summary>
    public void AutoSave(List<string> prams) {
        if(IOManager.isReadyToSave()) {
            IOManager.autoSave();
        }
    }

    public void AutoSave() {
        ScriptManager._sm.addScriptEvent("AutoSave", name, _dummyParam);
    }

    /// <summary>
    /// Hands over to MainScript.instance.QuitTheGame when the queued event runs.
    /// </summary>
    public void ExitToMenu(List<string> prams) {
        MainScript.instance.QuitTheGame();
    }

    public void ExitToMenu() {
        ScriptManager._sm.addScriptEvent("ExitToMenu", name, _dummyParam);
    }

    /// <summary>
    /// Searches the Object_o components under the current room (not under this script's object) for
    /// the first one whose Id matches. It hides that object in both its _Visible flag and its
    /// MeshRenderer, then stops; if none matches, nothing changes. The object must have a
    /// MeshRenderer, or GetComponent returns null and the assignment throws.
    /// </summary>
    public void ObjectOff(List<string> prams) {
        Object[] objs = _rm.getCurrentRoom().GetComponentsInChildren<Object>();
        foreach (Object o in objs) {
            if (o.Id == int.Parse(prams[0])) {
                o._Visible = false;
                o.GetComponent<MeshRenderer>().enabled = false;
                return;
            }
        }
    }
    
    /// <summary>
    /// Unlike the region and walkable-area commands, this event is addressed to this script's own
    /// name, although the handler still searches the current room.
    /// </summary>
    public void ObjectOff(int id) {
    	List<string> prams = new List<string>();
    	prams.Add(id.ToString());
    	ScriptManager._sm.addScriptEvent("ObjectOff", name, prams);
    }

    /// <summary>
    /// Mirror of ObjectOff: the first matching object is shown again in both its _Visible flag and
    /// its MeshRenderer.
    /// </summary>
    public void ObjectOn(List<string> prams) {
        Object[] objs = _rm.getCurrentRoom().GetComponentsInChildren<Object>();
        foreach(Object o in objs) {
            if(o.Id == int.Parse(prams[0])) {
                o._Visible = true;
                o.GetComponent<MeshRenderer>().enabled = true;
                return;
            }
        }
    }

    public void ObjectOn(int id) {
        List<string> prams = new List<string>();
        prams.Add(id.ToString());
        ScriptManager._sm.addScriptEvent("ObjectOn", name, prams);
    }

    /// <summary>
    /// Row prams[0], which is already zero-based, gets its length (ticks times
    /// MainScript.basicTick) in column 1. Column 0, which IsTimerExpired treats as elapsed time, is
    /// reset to 0, so setting a running timer restarts it.
    /// </summary>
    public void SetTimer(List<string> prams) {
        MainScript.instance._timers[int.Parse(prams[0]),1] = float.Parse(prams[1]) * MainScript.basicTick; 
        MainScript.instance._timers[int.Parse(prams[0]),0] = 0;
    }

    /// <summary>
    /// Callers use 1-based timer ids, which are decremented here. For example, SetTimer(1, 40)
    /// queues ["0", "40"], and the handler writes row 0 with 40 * basicTick.
    /// </summary>
    public void SetTimer(int timerId, int ticks) {
        timerId--;
        List<string> prams = new List<string>();
        prams.Add(timerId.ToString());
        prams.Add(ticks.ToString());
        ScriptManager._sm.addScriptEvent("SetTimer", name, prams);
    }

    /// <summary>
    /// Same writes as the SetTimer handler, done at once instead of through the queue. timerId must
    /// be at least 1, or the row index goes negative and the array access throws.
    /// </summary>
    public void SetTimerInstantly(int timerId, int ticks) {
        timerId--;
        MainScript.instance._timers[timerId, 1] = ticks * MainScript.basicTick;
        MainScript.instance._timers[timerId, 0] = 0;
    }
    
    /// <summary>
    /// A timer counts as expired when elapsed (column 0) is strictly greater than its length
    /// (column 1) and the length is not zero, so a timer set with 0 ticks always reports false.
    /// Takes the same 1-based id as SetTimer.
    /// </summary>
    public bool IsTimerExpired(int timerId) {
        if (MainScript.instance._timers[timerId-1, 0] > MainScript.instance._timers[timerId-1, 1] && MainScript.instance._timers[timerId-1, 1] != 0) {
            return true;
        } else { return false; }
    }

    /// <summary>
    /// Takes the camera out of player control and moves it to a fixed point: x is offset by 160,
    /// and y is negated and offset by -100. So (0, 0) puts the camera at (160, -100) and (40, 20)
    /// at (200, -120); z is kept as it was.
    /// </summary>
    public void SetViewport(float x, float y) {
        MainScript.cameraControl = false;
        Vector3 screenPoint = Camera.main.transform.position;
        screenPoint.x = 160 + x;
        screenPoint.y = -100 + (y * -1);
        Camera.main.transform.position = screenPoint;
    }

    //To free the viewport back to player control
    public void ReleaseViewport() {
        MainScript.cameraControl = true;
    }

    /// <summary>
    /// prams holds delay, amount and length in that order, forwarded to the MainScript on the main
    /// camera.
    /// </summary>
    public void ShakeScreenBackground(List<string> prams) {
        Camera.main.GetComponent<MainScript>().ShakeScreenBackground(int.Parse(prams[0]), int.Parse(prams[1]), int.Parse(prams[2]));
    }

    /// <summary>
    /// Queued with false as the fourth argument, unlike Wait, FadeIn and FadeOut, which pass true.
    /// </summary>
    public void ShakeScreenBackground(int delay, int amount, int length) {
        List<string> prams = new List<string>();
        prams.Add(delay.ToString());
        prams.Add(amount.ToString());
        prams.Add(length.ToString());
        ScriptManager._sm.addScriptEvent("ShakeScreenBackground", name, prams, false);
    }

    /// <summary>
    /// Queues the event named FadeIn on the FadeToBlack object, while FadeIn below queues FadeOut.
    /// The names are crossed between this class and FadeToBlack, so keep the pairing when editing
    /// either side.
    /// </summary>
    public void FadeOut(int ticks) {
        List<string> prams = new List<string>();
        prams.Add(ticks.ToString());
        ScriptManager._sm.addScriptEvent("FadeIn", "FadeToBlack", prams, true);
    }

    /// <summary>
    /// Sent to the object named "FadeToBlack", the same object SetNextScreenTransition looks up.
    /// </summary>
    public void FadeIn(int ticks) {
        List<string> prams = new List<string>();
        prams.Add(ticks.ToString());
        ScriptManager._sm.addScriptEvent("FadeOut", "FadeToBlack", prams, true);
    }

    /// <summary>
    /// Goes through GBV._GBV._rm rather than the _rm field, so it does not depend on DirtyStart.
    /// </summary>
    public bool HasPlayerBeenInRoom(int roomId) {
        return GBV._GBV._rm.HasPlayerBeenInRoom(roomId);
    }

    /// <summary>
    /// Reads the AudioSource directly, so it needs musicSource from DirtyStart.
    /// </summary>
    public bool IsMusicPlaying() {
        if (musicSource.isPlaying) {
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// Only 1 (eTransitionInstant) sets fadeInInstant to true. Every other code, including fade,
    /// dissolve, boxout and crossfade, sets it to false. FadeToBlack is looked up by name each
    /// time.
    /// </summary>
    public void SetNextScreenTransition(List<string> prams) {
        if (int.Parse(prams[0]) == 1) {
            GameObject.Find("FadeToBlack").GetComponent<FadeToBlack>().fadeInInstant = true;
        } else {
            GameObject.Find("FadeToBlack").GetComponent<FadeToBlack>().fadeInInstant = false;
        }
    }

    /// <summary>
    /// Addressed to GBV._GBV._rm._activeroom.name rather than this object's name, so the active
    /// room's script handles it.
    /// </summary>
    public void SetNextScreenTransition(int transitionId) {
        List<string> prams = new List<string>();
        prams.Add(transitionId.ToString());
        ScriptManager._sm.addScriptEvent("SetNextScreenTransition", GBV._GBV._rm._activeroom.name, prams);
    }

    /// <summary>
    /// Closes the dialog through the GUI's closeDialog; StopDialogOnly below calls onlyStopDialog
    /// instead.
    /// </summary>
    public void StopDialog(List<string> prams) {
        GBV._GBV._gui.closeDialog();
    }

    public void StopDialog() {
        ScriptManager._sm.addScriptEvent("StopDialog", name, _dummyParam);
    }

    public void StopDialogOnly(List<string> prams) {
        GBV._GBV._gui.onlyStopDialog();
    }

    public void StopDialogOnly() {
        ScriptManager._sm.addScriptEvent("StopDialogOnly", name, _dummyParam);
    }

    /// <summary>
    /// Queues three events on cEgo's object, in this order: StopMoving with no arguments, then
    /// FaceLocationWalk and MovePlayer, both with [dx, dy] and true as the fourth argument.
    /// </summary>
    public void MovePlayer(int dx, int dy) {
        List<string> prams = new List<string>();
        prams.Add(dx.ToString());
        prams.Add(dy.ToString());
        ScriptManager._sm.addScriptEvent("StopMoving", cEgo.name, _dummyParam);
        ScriptManager._sm.addScriptEvent("FaceLocationWalk", cEgo.name, prams, true);
        ScriptManager._sm.addScriptEvent("MovePlayer", cEgo.name, prams, true);
    }

    /// <summary>
    /// Clears ScriptManager._halfBlocking; the MonkeyJob handler does exactly the same.
    /// </summary>
    public void EndMovePlayer(List<string> prams) {
        ScriptManager._sm._halfBlocking = false;
    }

    /// <summary>
    /// Queued with false as the fourth argument, whereas MonkeyJob uses the three-argument form.
    /// </summary>
    public void EndMovePlayer() {
        ScriptManager._sm.addScriptEvent("EndMovePlayer", name, _dummyParam, false);
    }

    /// <summary>
    /// Parses the dialog number and passes it to the GUI's activateDialog.
    /// </summary>
    public void GoToDialog(List<string> prams) {
        GBV._GBV._gui.activateDialog(int.Parse(prams[0]));
    }
    
    public void GoToDialog(int id) {
        List<string> prams = new List<string>();
        prams.Add(id.ToString());
        ScriptManager._sm.addScriptEvent("GoToDialog", name, prams);
    }

    /// <summary>
    /// The base returns null and loadNow ignores its data. Derived rooms override this pair to save
    /// and restore their own fields.
    /// </summary>
    public virtual Dictionary<string, object> saveNow() {
        return null;
    }

    public virtual void loadNow(Dictionary<string, object> data) { }

    /// <summary>
    /// Marks the current room's FadeInDone, whichever script queued the event.
    /// </summary>
    public void RoomHasFadedIn(List<string> prams) {
        GBV._GBV._rm.getCurrentRoom().FadeInDone = true;
    }

    public void DeleteCharacter(string name) {
    }

    public void RoomHasFadedIn() {
        ScriptManager._sm.addScriptEvent("RoomHasFadedIn", name, _dummyParam);
    }

    /// <summary>
    /// bool.Parse reads the "True"/"False" text written by bool.ToString in the overload below. The
    /// same flag can also be set through SetVariable with "GBV._GBV.isCatFollowing".
    /// </summary>
    public void catFollowing(List<string> prams) {
        GBV._GBV.isCatFollowing = bool.Parse(prams[0]);
    }

    public void catFollowing(bool follow) {
        List<string> prams = new List<string>();
        prams.Add(follow.ToString());
        ScriptManager._sm.addScriptEvent("catFollowing", name, prams);
    }

    /// <summary>
    /// Same effect as the EndMovePlayer handler: it only clears _halfBlocking.
    /// </summary>
    public void MonkeyJob(List<string> prams) {
        ScriptManager._sm._halfBlocking = false;
    }

    public void MonkeyJob() {
        ScriptManager._sm.addScriptEvent("MonkeyJob", name, _dummyParam);
    }

    /// <summary>
    /// prams[0] must be the full field path, including the "GBV._GBV." prefix, and is compared
    /// exactly. prams[1] is parsed with int.Parse or bool.Parse according to the field's type. An
    /// unknown name falls through every branch and changes nothing, with no error. A value of the
    /// wrong kind throws: "True" sent to hiccupInt makes int.Parse fail with a FormatException.
    /// </summary>
    public void SetVariable(List<string> prams) {
        if ("GBV._GBV.roomAfterFadeInDone" == prams[0]) {
            GBV._GBV.roomAfterFadeInDone = bool.Parse(prams[1]);
        } else if ("GBV._GBV.hiccupInt" == prams[0]) {
            // Every field from hiccupInt down to spongeQuantity is parsed as an int, so it must be
            // set through SetVariable(string, int).
            GBV._GBV.hiccupInt = int.Parse(prams[1]); //hiccup_int
        } else if ("GBV._GBV.screenshotSpriteNumber" == prams[0]) {
            GBV._GBV.screenshotSpriteNumber = int.Parse(prams[1]); //screenshot_sprite_number
        } else if ("GBV._GBV.couponItemCount" == prams[0]) {
            GBV._GBV.couponItemCount = int.Parse(prams[1]); //coupon_item_count
        } else if ("GBV._GBV.paperBoyTimer" == prams[0]) {
            GBV._GBV.paperBoyTimer = int.Parse(prams[1]); //paperboy_timer
        } else if ("GBV._GBV.photoPuzzleProgression" == prams[0]) {
            GBV._GBV.photoPuzzleProgression = int.Parse(prams[1]); //photo_puzzle_progression
        } else if ("GBV._GBV.cegoX" == prams[0]) {
            GBV._GBV.cegoX = int.Parse(prams[1]); //cegoX
        } else if ("GBV._GBV.cegoY" == prams[0]) {
            GBV._GBV.cegoY = int.Parse(prams[1]); //cegoY
        } else if ("GBV._GBV.cegoSpeechView" == prams[0]) {
            GBV._GBV.cegoSpeechView = int.Parse(prams[1]); //johnson_speechview
        } else if ("GBV._GBV.timesTalkedWithPaperboy" == prams[0]) {
            GBV._GBV.timesTalkedWithPaperboy = int.Parse(prams[1]); //times_talked_with_paperboy
        } else if ("GBV._GBV.timesTalkedWithClown" == prams[0]) {
            GBV._GBV.timesTalkedWithClown = int.Parse(prams[1]); //times_talked_with_clown
        } else if ("GBV._GBV.timesUsedWhoopieCushion" == prams[0]) {
            GBV._GBV.timesUsedWhoopieCushion = int.Parse(prams[1]); //times_used_whoopie_cushion
        } else if ("GBV._GBV.timesLookedAtBankClerk" == prams[0]) {
            GBV._GBV.timesLookedAtBankClerk = int.Parse(prams[1]); //times_looked_at_bank_clerk
        } else if ("GBV._GBV.timesTalkedWithSheriff" == prams[0]) {
            GBV._GBV.timesTalkedWithSheriff = int.Parse(prams[1]); //times_talked_with_sheriff
        } else if ("GBV._GBV.prisonerProgression" == prams[0]) {
            GBV._GBV.prisonerProgression = int.Parse(prams[1]); //prisoner_progression
        } else if ("GBV._GBV.timesTalkedWithBob" == prams[0]) {
            GBV._GBV.timesTalkedWithBob = int.Parse(prams[1]); //times_talked_with_bob
        } else if ("GBV._GBV.timesTalkedWithPharmacist" == prams[0]) {
            GBV._GBV.timesTalkedWithPharmacist = int.Parse(prams[1]); //times_talked_with_pharmacist
        } else if ("GBV._GBV.timesVisitedRoom4" == prams[0]) {
            GBV._GBV.timesVisitedRoom4 = int.Parse(prams[1]); //times_visited_room_4
        } else if ("GBV._GBV.timesLookedAtMartha" == prams[0]) {
            GBV._GBV.timesLookedAtMartha = int.Parse(prams[1]); //times_looked_at_martha
        } else if ("GBV._GBV.pianoPlayerDialogueCycle" == prams[0]) {
            GBV._GBV.pianoPlayerDialogueCycle = int.Parse(prams[1]); //pianoplayer_dialogue_cycle
        } else if ("GBV._GBV.catDialogueCycle" == prams[0]) {
            GBV._GBV.catDialogueCycle = int.Parse(prams[1]); //cat_dialogue_cycle
        } else if ("GBV._GBV.spongeQuantity" == prams[0]) {
            GBV._GBV.spongeQuantity = int.Parse(prams[1]); //sponge_quantity
        } else if ("GBV._GBV.hasPlayerShownCoupon" == prams[0]) {
            // From here, the general flags are parsed as bools until the room-specific block.
            GBV._GBV.hasPlayerShownCoupon = bool.Parse(prams[1]); //has_player_shown_coupon
        } else if ("GBV._GBV.isPaperBoyTalkingWithFester" == prams[0]) {
            GBV._GBV.isPaperBoyTalkingWithFester = bool.Parse(prams[1]); //is_paperboy_talking_with_fester
        } else if ("GBV._GBV.permissionToEnterSaloon" == prams[0]) {
            GBV._GBV.permissionToEnterSaloon = bool.Parse(prams[1]); //permission_to_enter_saloon
        } else if ("GBV._GBV.hasBeggarOfferedID" == prams[0]) {
            GBV._GBV.hasBeggarOfferedID = bool.Parse(prams[1]); //has_beggar_offered_id
        } else if ("GBV._GBV.forceFadeIn" == prams[0]) {
            GBV._GBV.forceFadeIn = bool.Parse(prams[1]);
        } else if ("GBV._GBV.talkedWithBob" == prams[0]) {
            GBV._GBV.talkedWithBob = bool.Parse(prams[1]); //talked_with_bob
        } else if ("GBV._GBV.talkedWithMartha" == prams[0]) {
            GBV._GBV.talkedWithMartha = bool.Parse(prams[1]); //talked_with_martha
        } else if ("GBV._GBV.hasPlayerCollectedCouponItems" == prams[0]) {
            GBV._GBV.hasPlayerCollectedCouponItems = bool.Parse(prams[1]); //has_player_collected_coupon_items
        } else if ("GBV._GBV.festerKnowsAboutStinkyGringo" == prams[0]) {
            GBV._GBV.festerKnowsAboutStinkyGringo = bool.Parse(prams[1]); //fester_knows_about_stinkygringo
        } else if ("GBV._GBV.hasBouncerAskedForID" == prams[0]) {
            GBV._GBV.hasBouncerAskedForID = bool.Parse(prams[1]); //has_bouncer_asked_for_id
        } else if ("GBV._GBV.isLocationLakeActive" == prams[0]) {
            GBV._GBV.isLocationLakeActive = bool.Parse(prams[1]); //is_location_lake_active
        } else if ("GBV._GBV.isLocationShackActive" == prams[0]) {
            GBV._GBV.isLocationShackActive = bool.Parse(prams[1]); //is_location_shack_active
        } else if ("GBV._GBV.isFesterWearingClothespin" == prams[0]) {
            GBV._GBV.isFesterWearingClothespin = bool.Parse(prams[1]); //is_fester_wearing_clothespin
        } else if ("GBV._GBV.hasFesterTalkedWithMeanie" == prams[0]) {
            GBV._GBV.hasFesterTalkedWithMeanie = bool.Parse(prams[1]); //has_fester_talked_with_meanie
        } else if ("GBV._GBV.hasFesterWalkedCloseToDog" == prams[0]) {
            GBV._GBV.hasFesterWalkedCloseToDog = bool.Parse(prams[1]); //has_fester_walked_close_to_dog
        } else if ("GBV._GBV.isCatFollowing" == prams[0]) {
            // isCatFollowing can also be set by the catFollowing handler; both write the same
            // field.
            GBV._GBV.isCatFollowing = bool.Parse(prams[1]); //is_cat_following
        } else if ("GBV._GBV.hasFesterTalkedWithGeneral" == prams[0]) {
            GBV._GBV.hasFesterTalkedWithGeneral = bool.Parse(prams[1]); //has_fester_talked_with_general
        } else if ("GBV._GBV.gameCompleted" == prams[0]) {
            GBV._GBV.gameCompleted = bool.Parse(prams[1]);
        } else if ("GBV._GBV.hasFesterTalkedWithBouncer" == prams[0]) {
            GBV._GBV.hasFesterTalkedWithBouncer = bool.Parse(prams[1]); //has_fester_talked_with_bouncer
        } else if ("GBV._GBV.beggarHasMoney" == prams[0]) {
            GBV._GBV.beggarHasMoney = bool.Parse(prams[1]); //beggar_has_money
        } else if ("GBV._GBV.beggarHasPhoto" == prams[0]) {
            GBV._GBV.beggarHasPhoto = bool.Parse(prams[1]); //beggar_has_photo
        } else if ("GBV._GBV.lanceKnowsAboutGun" == prams[0]) {
            GBV._GBV.lanceKnowsAboutGun = bool.Parse(prams[1]); //lance_knows_about_gun
        } else if ("GBV._GBV.lanceKnowsAboutWatch" == prams[0]) {
            GBV._GBV.lanceKnowsAboutWatch = bool.Parse(prams[1]); //lance_knows_about_watch
        } else if ("GBV._GBV.lanceKnowsAboutRide" == prams[0]) {
            GBV._GBV.lanceKnowsAboutRide = bool.Parse(prams[1]); //lance_knows_about_ride
        } else if ("GBV._GBV.lanceKnowsAboutAmmo" == prams[0]) {
            GBV._GBV.lanceKnowsAboutAmmo = bool.Parse(prams[1]); //lance_knows_about_ammo
        } else if ("GBV._GBV.hasClownPromisedGun" == prams[0]) {
            GBV._GBV.hasClownPromisedGun = bool.Parse(prams[1]); //has_clown_promised_gun
        } else if ("GBV._GBV.isFesterAwareOfBoostAMule" == prams[0]) {
            GBV._GBV.isFesterAwareOfBoostAMule = bool.Parse(prams[1]); //is_fester_aware_of_boostamule
        } else if ("GBV._GBV.hasFesterBoughtBoostAMule" == prams[0]) {
            GBV._GBV.hasFesterBoughtBoostAMule = bool.Parse(prams[1]); //has_fester_bought_boostamule
        } else if ("GBV._GBV.hasFesterOfferedTooth" == prams[0]) {
            GBV._GBV.hasFesterOfferedTooth = bool.Parse(prams[1]); //has_fester_offered_tooth
        } else if ("GBV._GBV.lookedAtGoldSign" == prams[0]) {
            GBV._GBV.lookedAtGoldSign = bool.Parse(prams[1]); //looked_at_goldsign
        } else if ("GBV._GBV.isHiccupDialogOver" == prams[0]) {
            GBV._GBV.isHiccupDialogOver = bool.Parse(prams[1]); //is_hiccup_dialog_over
        } else if ("GBV._GBV.isHiccupPassedOut" == prams[0]) {
            GBV._GBV.isHiccupPassedOut = bool.Parse(prams[1]); //is_hiccup_passed_out
        } else if ("GBV._GBV.isHiccupAttached" == prams[0]) {
            GBV._GBV.isHiccupAttached = bool.Parse(prams[1]); //is_hiccup_attached
        } else if ("GBV._GBV.isHiccupInPosition" == prams[0]) {
            GBV._GBV.isHiccupInPosition = bool.Parse(prams[1]); //is_hiccup_in_position
        } else if ("GBV._GBV.isToothAttached" == prams[0]) {
            GBV._GBV.isToothAttached = bool.Parse(prams[1]); //is_tooth_attached
        } else if ("GBV._GBV.isToothLoose" == prams[0]) {
            GBV._GBV.isToothLoose = bool.Parse(prams[1]); //is_tooth_loose
        } else if ("GBV._GBV.talkedWithBankClerk" == prams[0]) {
            GBV._GBV.talkedWithBankClerk = bool.Parse(prams[1]); //talked_with_bank_clerk
        } else if ("GBV._GBV.shownBudsID" == prams[0]) {
            GBV._GBV.shownBudsID = bool.Parse(prams[1]); //shown_Bud_ID
        } else if ("GBV._GBV.shownBudsIDRecently" == prams[0]) {
            GBV._GBV.shownBudsIDRecently = bool.Parse(prams[1]); //shown_Bud_ID_recently
        } else if ("GBV._GBV.shownFestersID" == prams[0]) {
            GBV._GBV.shownFestersID = bool.Parse(prams[1]); //shown_fester_ID
        } else if ("GBV._GBV.shownPasswordRecently" == prams[0]) {
            GBV._GBV.shownPasswordRecently = bool.Parse(prams[1]);
        } else if ("GBV._GBV.shownPassword" == prams[0]) {
            GBV._GBV.shownPassword = bool.Parse(prams[1]); //shown_password
        } else if ("GBV._GBV.receivedBox" == prams[0]) {
            GBV._GBV.receivedBox = bool.Parse(prams[1]); //received_box
        } else if ("GBV._GBV.festerGotLicense" == prams[0]) {
            GBV._GBV.festerGotLicense = bool.Parse(prams[1]); //fester_got_license
        } else if ("GBV._GBV.talkingWithBankClerk" == prams[0]) {
            GBV._GBV.talkingWithBankClerk = bool.Parse(prams[1]); //talking_with_bank_clerk
        } else if ("GBV._GBV.needIDForBankClerk" == prams[0]) {
            GBV._GBV.needIDForBankClerk = bool.Parse(prams[1]); //need_ID_for_bank_clerk
        } else if ("GBV._GBV.lookedAtNewspaper" == prams[0]) {
            // The four looked-at flags, and changeInventoryCloseup below, are also written
            // directly by InventoryCloseUp without going through this handler.
            GBV._GBV.lookedAtNewspaper = bool.Parse(prams[1]); //looked_at_newspaper
        } else if ("GBV._GBV.lookedAtFesterID" == prams[0]) {
            GBV._GBV.lookedAtFesterID = bool.Parse(prams[1]); //looked_at_fester_id
        } else if ("GBV._GBV.lookedAtBudID" == prams[0]) {
            GBV._GBV.lookedAtBudID = bool.Parse(prams[1]); //looked_at_bud_id
        } else if ("GBV._GBV.lookedAtShoppingList" == prams[0]) {
            GBV._GBV.lookedAtShoppingList = bool.Parse(prams[1]); //looked_at_shopping_list
        } else if ("GBV._GBV.changeInventoryCloseup" == prams[0]) {
            GBV._GBV.changeInventoryCloseup = bool.Parse(prams[1]); //change_inventory_closeup
        } else if ("GBV._GBV.festerPhotoVisible" == prams[0]) {
            GBV._GBV.festerPhotoVisible = bool.Parse(prams[1]); //fester_photo_visible
        } else if ("GBV._GBV.budPhotoVisible" == prams[0]) {
            GBV._GBV.budPhotoVisible = bool.Parse(prams[1]); //bud_photo_visible            
        } else if ("GBV._GBV.hasFesterFoundAmmo" == prams[0]) {
            GBV._GBV.hasFesterFoundAmmo = bool.Parse(prams[1]); //has_fester_found_ammo
        } else if ("GBV._GBV.hasFesterFoundGun" == prams[0]) {
            GBV._GBV.hasFesterFoundGun = bool.Parse(prams[1]); //has_fester_found_gun
        } else if ("GBV._GBV.hasFesterFoundRide" == prams[0]) {
            GBV._GBV.hasFesterFoundRide = bool.Parse(prams[1]); //has_fester_found_ride
        } else if ("GBV._GBV.hasFesterFoundWatch" == prams[0]) {
            GBV._GBV.hasFesterFoundWatch = bool.Parse(prams[1]); //has_fester_found_watch
        } else if ("GBV._GBV.room1_hasFesterLookedAtTrashCan" == prams[0]) {
            GBV._GBV.room1_hasFesterLookedAtTrashCan = bool.Parse(prams[1]); //room1_has_fester_looked_at_trashcan
        } else if ("GBV._GBV.room1_isFesterOnRoof" == prams[0]) {
            GBV._GBV.room1_isFesterOnRoof = bool.Parse(prams[1]); //room1_is_fester_on_roof
        } else if ("GBV._GBV.room1_hasFesterWokenUpMartha" == prams[0]) {
            GBV._GBV.room1_hasFesterWokenUpMartha = bool.Parse(prams[1]); //room1_has_fester_woken_up_martha
        } else if ("GBV._GBV.room1_catLeaveRight" == prams[0]) {
            GBV._GBV.room1_catLeaveRight = bool.Parse(prams[1]); //room1_cat_leaves_right
        } else if ("GBV._GBV.room1_catLeaveToAlley" == prams[0]) {
            GBV._GBV.room1_catLeaveToAlley = bool.Parse(prams[1]); //room1_cat_leaves_toward_alley
        } else if ("GBV._GBV.room3_bottleMachineProgression" == prams[0]) {
            GBV._GBV.room3_bottleMachineProgression = int.Parse(prams[1]); //room3_bottle_machine_progression
        } else if ("GBV._GBV.room3_hasHorseshoeBeenDropped" == prams[0]) {
            GBV._GBV.room3_hasHorseshoeBeenDropped = bool.Parse(prams[1]); //room3_has_horseshoe_been_dropped
        } else if ("GBV._GBV.room3_hasCoinBeenMoved" == prams[0]) {
            GBV._GBV.room3_hasCoinBeenMoved = bool.Parse(prams[1]); //room3_has_coin_been_moved
        } else if ("GBV._GBV.room3_triedHorseshoeOnTray" == prams[0]) {
            GBV._GBV.room3_triedHorseshoeOnTray = bool.Parse(prams[1]); //room3_tried_horseshoe_on_tray
        } else if ("GBV._GBV.room3_hasButtonBeenPressed" == prams[0]) {
            GBV._GBV.room3_hasButtonBeenPressed = bool.Parse(prams[1]); //room3_has_button_been_pressed
        } else if ("GBV._GBV.room3_hasSheriffReturned" == prams[0]) {
            GBV._GBV.room3_hasSheriffReturned = bool.Parse(prams[1]); //room3_has_sheriff_returned
        } else if ("GBV._GBV.room4_hasFesterVisitedPharmacy" == prams[0]) {
            GBV._GBV.room4_hasFesterVisitedPharmacy = bool.Parse(prams[1]); //room4_has_fester_visited_pharmacy
        } else if ("GBV._GBV.room4_hasFesterTakenFishCookies" == prams[0]) {
            GBV._GBV.room4_hasFesterTakenFishCookies = bool.Parse(prams[1]); //room4_has_fester_taken_fish_cookies
        } else if ("GBV._GBV.room5_room1" == prams[0]) {
            GBV._GBV.room5_room1 = int.Parse(prams[1]); //room5_room1
        } else if ("GBV._GBV.room5_room2" == prams[0]) {
            GBV._GBV.room5_room2 = int.Parse(prams[1]); //room5_room2
        } else if ("GBV._GBV.room5_hasFesterTriedToOpenWindow" == prams[0]) {
            GBV._GBV.room5_hasFesterTriedToOpenWindow = bool.Parse(prams[1]); //room5_has_fester_tried_to_open_window
        } else if ("GBV._GBV.room6_hasPlayerFailedToothPuzzle" == prams[0]) {
            GBV._GBV.room6_hasPlayerFailedToothPuzzle = bool.Parse(prams[1]); //room6_has_player_failed_tooth_puzzle
        } else if ("GBV._GBV.room6_hasPlayerKnockedOnDoor3" == prams[0]) {
            GBV._GBV.room6_hasPlayerKnockedOnDoor3 = bool.Parse(prams[1]); //room6_has_player_knocked_on_door_3
        } else if ("GBV._GBV.room6_hasFesterTalkedWithHiccup" == prams[0]) {
            GBV._GBV.room6_hasFesterTalkedWithHiccup = bool.Parse(prams[1]); //room6_has_fester_talked_with_hiccup
        } else if ("GBV._GBV.room7_timesWalkedIntoSmell" == prams[0]) {
            GBV._GBV.room7_timesWalkedIntoSmell = int.Parse(prams[1]); //room7_times_walked_into_smell
        } else if ("GBV._GBV.room8_lipstickAppears" == prams[0]) {
            GBV._GBV.room8_lipstickAppears = bool.Parse(prams[1]); //room8_lipstick_appears
        } else if ("GBV._GBV.room8_catLeaveToAlley" == prams[0]) {
            GBV._GBV.room8_catLeaveToAlley = bool.Parse(prams[1]); //room8_cat_leaves_toward_alley
        } else if ("GBV._GBV.room8_catLeaveLeft" == prams[0]) {
            GBV._GBV.room8_catLeaveLeft = bool.Parse(prams[1]); //room8_cat_leaves_left
        } else if ("GBV._GBV.room8_catLeaveBottom" == prams[0]) {
            GBV._GBV.room8_catLeaveBottom = bool.Parse(prams[1]); //room8_cat_leaves_towards_bottom
        } else if ("GBV._GBV.room9_hasFesterTriedToOpenDoor" == prams[0]) {
            GBV._GBV.room9_hasFesterTriedToOpenDoor = bool.Parse(prams[1]); //room9_has_fester_tried_to_open_door
        } else if ("GBV._GBV.room9_hasFesterLookedAtChimney" == prams[0]) {
            GBV._GBV.room9_hasFesterLookedAtChimney = bool.Parse(prams[1]); //room9_has_fester_looked_at_chimney
        } else if ("GBV._GBV.room9_isSquirrelGone" == prams[0]) {
            GBV._GBV.room9_isSquirrelGone = bool.Parse(prams[1]); //room9_is_squirrel_gone
        } else if ("GBV._GBV.room9_hasFesterTriedToClimbTree" == prams[0]) {
            GBV._GBV.room9_hasFesterTriedToClimbTree = bool.Parse(prams[1]); //room9_has_fester_tried_to_climb_tree
        } else if ("GBV._GBV.room10_hasPlayerTalkedToBeggar" == prams[0]) {
            GBV._GBV.room10_hasPlayerTalkedToBeggar = bool.Parse(prams[1]); //room10_has_player_talked_to_beggar
        } else if ("GBV._GBV.room10_hasPlayerLookedAtClothes" == prams[0]) {
            GBV._GBV.room10_hasPlayerLookedAtClothes = bool.Parse(prams[1]); //room10_has_player_looked_at_clothes
        } else if ("GBV._GBV.room10_catLeaveLeft" == prams[0]) {
            GBV._GBV.room10_catLeaveLeft = bool.Parse(prams[1]); //room10_cat_leaves_left
        } else if ("GBV._GBV.room11_shackNotifierShown" == prams[0]) {
            GBV._GBV.room11_shackNotifierShown = bool.Parse(prams[1]); //room11_shack_notifier_shown
        } else if ("GBV._GBV.room13_toothPolishPhase" == prams[0]) {
            // The room13 phase, loop, frame and mug-content fields, and room13_trans, are ints;
            // the has- and success flags are bools.
            GBV._GBV.room13_toothPolishPhase = int.Parse(prams[1]); //room13_tooth_polish_phase
        } else if ("GBV._GBV.room13_hiccupLoop" == prams[0]) {
            GBV._GBV.room13_hiccupLoop = int.Parse(prams[1]); //room13_hiccup_alcohol_ticks_down
        } else if ("GBV._GBV.room13_hiccupFrame" == prams[0]) {
            GBV._GBV.room13_hiccupFrame = int.Parse(prams[1]); //room13_hiccup_frame
        } else if ("GBV._GBV.room13_hasFesterSeenLooseTooth" == prams[0]) {
            GBV._GBV.room13_hasFesterSeenLooseTooth = bool.Parse(prams[1]); //room13_has_fester_seen_loose_tooth
        } else if ("GBV._GBV.room13_hasPlayerFailedToothPuzzle" == prams[0]) {
            GBV._GBV.room13_hasPlayerFailedToothPuzzle = bool.Parse(prams[1]); //room13_has_player_failed_tooth_puzzle
        } else if ("GBV._GBV.room13_hasFesterUsedSponge" == prams[0]) {
            GBV._GBV.room13_hasFesterUsedSponge = bool.Parse(prams[1]); //room13_fester_used_sponge
        } else if ("GBV._GBV.room13_mugContentsFester" == prams[0]) {
            GBV._GBV.room13_mugContentsFester = int.Parse(prams[1]); //room13_mug_contents_fester
        } else if ("GBV._GBV.room13_mugContentsHiccup" == prams[0]) {
            GBV._GBV.room13_mugContentsHiccup = int.Parse(prams[1]); //room13_mug_contents_hiccup
        } else if ("GBV._GBV.room13_mugPuzzleSuccess" == prams[0]) {
            GBV._GBV.room13_mugPuzzleSuccess = bool.Parse(prams[1]); //room13_mug_puzzle_success
        } else if ("GBV._GBV.room13_trans" == prams[0]) {
            GBV._GBV.room13_trans = int.Parse(prams[1]); //room13_trans
        } else if ("GBV._GBV.room15_excuse" == prams[0]) {
            GBV._GBV.room15_excuse = int.Parse(prams[1]); //room15_excuse
        } else if ("GBV._GBV.room15_hasFesterTakenSponges" == prams[0]) {
            GBV._GBV.room15_hasFesterTakenSponges = bool.Parse(prams[1]); //room15_has_fester_taken_sponges
        } else if ("GBV._GBV.room16_timesTriedToStealDonut" == prams[0]) {
            GBV._GBV.room16_timesTriedToStealDonut = int.Parse(prams[1]); //room16_times_tried_to_steal_donut
        } else if ("GBV._GBV.room16_isFesterTalkingWithSheriff" == prams[0]) {
            GBV._GBV.room16_isFesterTalkingWithSheriff = bool.Parse(prams[1]); //room16_is_fester_talking_with_sheriff
        } else if ("GBV._GBV.room17_barkSound" == prams[0]) {
            GBV._GBV.room17_barkSound = int.Parse(prams[1]); //room17_bark_sound
        } else if ("GBV._GBV.room17_xpos" == prams[0]) {
            GBV._GBV.room17_xpos = int.Parse(prams[1]); //room17_xpos
        } else if ("GBV._GBV.room17_isBootFlying" == prams[0]) {
            GBV._GBV.room17_isBootFlying = bool.Parse(prams[1]); //room17_is_boot_flying
        } else if ("GBV._GBV.room17_dogLeavesScreen" == prams[0]) {
            GBV._GBV.room17_dogLeavesScreen = bool.Parse(prams[1]); //room17_dog_leaves_screen
        } else if ("GBV._GBV.room17_fester_does_something_stupid" == prams[0]) {
            GBV._GBV.room17_fester_does_something_stupid = bool.Parse(prams[1]); //room17_fester_does_something_stupid
        } else if ("GBV._GBV.room18_trans1" == prams[0]) {
            GBV._GBV.room18_trans1 = int.Parse(prams[1]); //room18_trans1
        } else if ("GBV._GBV.room18_trans2" == prams[0]) {
            GBV._GBV.room18_trans2 = int.Parse(prams[1]); //room18_trans2
        } else if ("GBV._GBV.room19_isPaperBoyTalking" == prams[0]) {
            GBV._GBV.room19_isPaperBoyTalking = bool.Parse(prams[1]); //room19_is_paperboy_talking
        } else if ("GBV._GBV.room19_paperBoyDirection" == prams[0]) {
            GBV._GBV.room19_paperBoyDirection = int.Parse(prams[1]); //room19_paperboy_direction
        } else if ("GBV._GBV.room19_newsRandomizer1" == prams[0]) {
            GBV._GBV.room19_newsRandomizer1 = int.Parse(prams[1]); //room19_news_randomizer1
        } else if ("GBV._GBV.room19_newsRandomizer2" == prams[0]) {
            GBV._GBV.room19_newsRandomizer2 = int.Parse(prams[1]); //room19_news_randomizer2
        } else if ("GBV._GBV.room19_catLeaveToAlley" == prams[0]) {
            GBV._GBV.room19_catLeaveToAlley = bool.Parse(prams[1]); //room19_cat_leaves_toward_alley
        } else if ("GBV._GBV.room19_catLeaveLeft" == prams[0]) {
            GBV._GBV.room19_catLeaveLeft = bool.Parse(prams[1]); //room19_cat_leaves_left
        } else if ("GBV._GBV.room20_isDoorOpen" == prams[0]) {
            GBV._GBV.room20_isDoorOpen = bool.Parse(prams[1]); //room20_is_door_open
        } else if ("GBV._GBV.room20_isStoveUnlocked" == prams[0]) {
            GBV._GBV.room20_isStoveUnlocked = bool.Parse(prams[1]); //room20_is_stove_unlocked
        } else if ("GBV._GBV.room20_hasFesterLookedAtNote" == prams[0]) {
            GBV._GBV.room20_hasFesterLookedAtNote = bool.Parse(prams[1]); //room20_has_fester_looked_at_note
        } else if ("GBV._GBV.room20_hasFesterTriedToOpenStove" == prams[0]) {
            GBV._GBV.room20_hasFesterTriedToOpenStove = bool.Parse(prams[1]); //room20_has_fester_tried_to_open_stove
        } else if ("GBV._GBV.room20_isStoveOpen" == prams[0]) {
            GBV._GBV.room20_isStoveOpen = bool.Parse(prams[1]); //room20_is_stove_open
        } else if ("GBV._GBV.room21_festerOnLadder" == prams[0]) {
            GBV._GBV.room21_festerOnLadder = int.Parse(prams[1]); //room21_is_fester_on_ladder
        } else if ("GBV._GBV.room22_checkAmmo" == prams[0]) {
            GBV._GBV.room22_checkAmmo = bool.Parse(prams[1]); //room22_check_ammo
        } else if ("GBV._GBV.room22_checkGun" == prams[0]) {
            GBV._GBV.room22_checkGun = bool.Parse(prams[1]); //room22_check_gun
        } else if ("GBV._GBV.room22_checkRide" == prams[0]) {
            GBV._GBV.room22_checkRide = bool.Parse(prams[1]); //room22_check_ride
        } else if ("GBV._GBV.room22_checkWatch" == prams[0]) {
            GBV._GBV.room22_checkWatch = bool.Parse(prams[1]); //room22_check_watch
        } else if ("GBV._GBV.room22_triggerPencilSound" == prams[0]) {
            GBV._GBV.room22_triggerPencilSound = bool.Parse(prams[1]); //room22_trigger_pencil_sound
        } else if ("GBV._GBV.room22_mode" == prams[0]) {
            GBV._GBV.room22_mode = int.Parse(prams[1]); //room22_mode
        } else if ("GBV._GBV.room23_hasFesterVisitedBank" == prams[0]) {
            GBV._GBV.room23_hasFesterVisitedBank = int.Parse(prams[1]); //room23_has_fester_visited_bank
        } else if ("GBV._GBV.room23_hasFesterReadPlaque" == prams[0]) {
            GBV._GBV.room23_hasFesterReadPlaque = bool.Parse(prams[1]); //room23_has_fester_read_plaque
        } else if ("GBV._GBV.room23_waitForBullet" == prams[0]) {
            GBV._GBV.room23_waitForBullet = bool.Parse(prams[1]); //room23_wait_for_bullet
        } else if ("GBV._GBV.room23_waitForChandelier" == prams[0]) {
            GBV._GBV.room23_waitForChandelier = bool.Parse(prams[1]); //room23_wait_for_chandelier
        } else if ("GBV._GBV.room25_trans" == prams[0]) {
            // All the room25, room26 and room29 fields at the end of the chain are ints.
            GBV._GBV.room25_trans = int.Parse(prams[1]); //room25_trans
        } else if ("GBV._GBV.room25_ambientVolume" == prams[0]) {
            GBV._GBV.room25_ambientVolume = int.Parse(prams[1]); //room25_ambient_volume
        } else if ("GBV._GBV.room25_ypos" == prams[0]) {
            GBV._GBV.room25_ypos = int.Parse(prams[1]); //room25_ypos
        } else if ("GBV._GBV.room26_trans" == prams[0]) {
            GBV._GBV.room26_trans = int.Parse(prams[1]); //room26_trans
        } else if ("GBV._GBV.room29_ypos" == prams[0]) {
            GBV._GBV.room29_ypos = int.Parse(prams[1]); //room29_ypos
        }

    }

    /// <summary>
    /// The parameter name hides the component's name property, so prams[0] is the variable path.
    /// The event is addressed to the object named "GlobalScript" rather than to this room. Use this
    /// overload only for fields the handler parses with bool.Parse; for example,
    /// SetVariable("GBV._GBV.beggarHasMoney", true) queues ["GBV._GBV.beggarHasMoney", "True"].
    /// </summary>
    public void SetVariable(string name, bool val) {
        List<string> prams = new List<string>();
        prams.Add(name);
        prams.Add(val.ToString());
        ScriptManager._sm.addScriptEvent("SetVariable", "GlobalScript", prams);
    }
    
    
    /// <summary>
    /// Int counterpart, also sent to "GlobalScript". For example,
    /// SetVariable("GBV._GBV.spongeQuantity", 3) queues [..., "3"]. Passing a bool field's name
    /// here makes bool.Parse throw on "3".
    /// </summary>
    public void SetVariable(string name, int val) {
        List<string> prams = new List<string>();
        prams.Add(name);
        prams.Add(val.ToString());
        ScriptManager._sm.addScriptEvent("SetVariable", "GlobalScript", prams);
    }
}
