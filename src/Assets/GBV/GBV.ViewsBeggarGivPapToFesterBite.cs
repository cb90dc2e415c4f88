/*
 * Exposes a set of static View properties, each a lazily cached lookup. On first read a property
 * asks _GBV.views.getView for the View whose key string is identical to the property name, stores
 * the result in the matching underscore-prefixed field on _GBV, and returns it. Later reads return
 * the stored reference without another lookup, so every caller gets the same View object for a key
 * for as long as that field holds it. Every getter dereferences _GBV and its views member, so both
 * must be assigned before any of these properties is read; otherwise the first read throws a
 * NullReferenceException. Each getter touches only its own field, so the properties can be read in
 * any order.
 */
using UnityEngine;

public partial class GBV : MonoBehaviour
{
	/// <summary>
	/// Every property below follows this same pattern. The field name and the key string must stay
	/// in step: the getter checks _GBV._BEGGARGIVPAP but fills it from the literal "BEGGARGIVPAP",
	/// so renaming the property or field without changing the string leaves the loaded View
	/// unchanged.
	/// </summary>
	public static View BEGGARGIVPAP
	{
		// There is no setter, so assigning the property is a compile error; the cached View can
		// only be replaced by writing the _GBV field itself.
		get
		{
			// The null test is the only cache check. If getView returned null earlier, the field
			// is still null, so every later read repeats the lookup instead of remembering the
			// miss.
			if (_GBV._BEGGARGIVPAP == null)
			{
				// The result is assigned to the shared field before it is returned, so the cache
				// is filled as a side effect of the first read of the property.
				_GBV._BEGGARGIVPAP = _GBV.views.getView("BEGGARGIVPAP");
			}
			// This returns the field rather than the call result directly, so the first read and
			// every later read go through the same stored reference.
			return _GBV._BEGGARGIVPAP;
		}
	}

	public static View BEGGARGRIN
	{
		get
		{
			// Worked trace: on the first read of BEGGARGRIN, _GBV._BEGGARGRIN is null, so
			// getView("BEGGARGRIN") runs once and its result is stored. On the second read the
			// field is non-null, so control skips straight to the return. Any number of reads
			// therefore costs one lookup, provided that first result was not null.
			if (_GBV._BEGGARGRIN == null)
			{
				_GBV._BEGGARGRIN = _GBV.views.getView("BEGGARGRIN");
			}
			return _GBV._BEGGARGRIN;
		}
	}

	public static View BEGGARIDLE
	{
		get
		{
			if (_GBV._BEGGARIDLE == null)
			{
				_GBV._BEGGARIDLE = _GBV.views.getView("BEGGARIDLE");
			}
			return _GBV._BEGGARIDLE;
		}
	}

	public static View BEGGARNEWSTALK
	{
		get
		{
			if (_GBV._BEGGARNEWSTALK == null)
			{
				_GBV._BEGGARNEWSTALK = _GBV.views.getView("BEGGARNEWSTALK");
			}
			return _GBV._BEGGARNEWSTALK;
		}
	}

	public static View BEGGARPAPER
	{
		get
		{
			if (_GBV._BEGGARPAPER == null)
			{
				_GBV._BEGGARPAPER = _GBV.views.getView("BEGGARPAPER");
			}
			return _GBV._BEGGARPAPER;
		}
	}

	public static View BEGGARPAPGRAB
	{
		get
		{
			if (_GBV._BEGGARPAPGRAB == null)
			{
				_GBV._BEGGARPAPGRAB = _GBV.views.getView("BEGGARPAPGRAB");
			}
			return _GBV._BEGGARPAPGRAB;
		}
	}

	public static View BEGGARPAPTALK
	{
		get
		{
			if (_GBV._BEGGARPAPTALK == null)
			{
				_GBV._BEGGARPAPTALK = _GBV.views.getView("BEGGARPAPTALK");
			}
			return _GBV._BEGGARPAPTALK;
		}
	}

	/// <summary>
	/// BEGGARIDGRAB and BEGGARIDTALK are declared after the PAP properties. Declaration order has
	/// no effect, because each getter reads and writes only its own field.
	/// </summary>
	public static View BEGGARIDGRAB
	{
		get
		{
			if (_GBV._BEGGARIDGRAB == null)
			{
				_GBV._BEGGARIDGRAB = _GBV.views.getView("BEGGARIDGRAB");
			}
			return _GBV._BEGGARIDGRAB;
		}
	}

	public static View BEGGARIDTALK
	{
		get
		{
			if (_GBV._BEGGARIDTALK == null)
			{
				_GBV._BEGGARIDTALK = _GBV.views.getView("BEGGARIDTALK");
			}
			return _GBV._BEGGARIDTALK;
		}
	}

	public static View BEGGARSTAND
	{
		get
		{
			if (_GBV._BEGGARSTAND == null)
			{
				_GBV._BEGGARSTAND = _GBV.views.getView("BEGGARSTAND");
			}
			return _GBV._BEGGARSTAND;
		}
	}

	public static View BEGGARTAKECASH
	{
		get
		{
			if (_GBV._BEGGARTAKECASH == null)
			{
				_GBV._BEGGARTAKECASH = _GBV.views.getView("BEGGARTAKECASH");
			}
			return _GBV._BEGGARTAKECASH;
		}
	}

	public static View BEGGARTAKENEWS
	{
		get
		{
			if (_GBV._BEGGARTAKENEWS == null)
			{
				_GBV._BEGGARTAKENEWS = _GBV.views.getView("BEGGARTAKENEWS");
			}
			return _GBV._BEGGARTAKENEWS;
		}
	}

	public static View BEGGARTALK
	{
		get
		{
			if (_GBV._BEGGARTALK == null)
			{
				_GBV._BEGGARTALK = _GBV.views.getView("BEGGARTALK");
			}
			return _GBV._BEGGARTALK;
		}
	}

	public static View BEGGARTALKFING
	{
		get
		{
			if (_GBV._BEGGARTALKFING == null)
			{
				_GBV._BEGGARTALKFING = _GBV.views.getView("BEGGARTALKFING");
			}
			return _GBV._BEGGARTALKFING;
		}
	}

	/// <summary>
	/// BIGFEST, BIGFESTEYES and BIGFESTTALK are three separate keys with three separate fields.
	/// Reading one loads only that View and leaves the other two fields untouched.
	/// </summary>
	public static View BIGFEST
	{
		get
		{
			if (_GBV._BIGFEST == null)
			{
				_GBV._BIGFEST = _GBV.views.getView("BIGFEST");
			}
			return _GBV._BIGFEST;
		}
	}

	public static View BIGFESTEYES
	{
		get
		{
			if (_GBV._BIGFESTEYES == null)
			{
				_GBV._BIGFESTEYES = _GBV.views.getView("BIGFESTEYES");
			}
			return _GBV._BIGFESTEYES;
		}
	}

	public static View BIGFESTTALK
	{
		get
		{
			if (_GBV._BIGFESTTALK == null)
			{
				_GBV._BIGFESTTALK = _GBV.views.getView("BIGFESTTALK");
			}
			return _GBV._BIGFESTTALK;
		}
	}

	public static View BOBCAMPFART
	{
		get
		{
			if (_GBV._BOBCAMPFART == null)
			{
				_GBV._BOBCAMPFART = _GBV.views.getView("BOBCAMPFART");
			}
			return _GBV._BOBCAMPFART;
		}
	}

	public static View BOBCAMPSIT
	{
		get
		{
			if (_GBV._BOBCAMPSIT == null)
			{
				_GBV._BOBCAMPSIT = _GBV.views.getView("BOBCAMPSIT");
			}
			return _GBV._BOBCAMPSIT;
		}
	}

	public static View BOBCAMPSURP
	{
		get
		{
			if (_GBV._BOBCAMPSURP == null)
			{
				_GBV._BOBCAMPSURP = _GBV.views.getView("BOBCAMPSURP");
			}
			return _GBV._BOBCAMPSURP;
		}
	}

	public static View BOBCAMPTALK
	{
		get
		{
			if (_GBV._BOBCAMPTALK == null)
			{
				_GBV._BOBCAMPTALK = _GBV.views.getView("BOBCAMPTALK");
			}
			return _GBV._BOBCAMPTALK;
		}
	}

	/// <summary>
	/// Although it is declared after BOBCAMPTALK, this getter is independent of it and of the other
	/// BOBCAMP properties. Each performs its own first-read lookup.
	/// </summary>
	public static View BOBCAMPEAT
	{
		get
		{
			if (_GBV._BOBCAMPEAT == null)
			{
				_GBV._BOBCAMPEAT = _GBV.views.getView("BOBCAMPEAT");
			}
			return _GBV._BOBCAMPEAT;
		}
	}

	public static View BOBGIVELIST
	{
		get
		{
			if (_GBV._BOBGIVELIST == null)
			{
				_GBV._BOBGIVELIST = _GBV.views.getView("BOBGIVELIST");
			}
			return _GBV._BOBGIVELIST;
		}
	}

	public static View BOBHORSE
	{
		get
		{
			if (_GBV._BOBHORSE == null)
			{
				_GBV._BOBHORSE = _GBV.views.getView("BOBHORSE");
			}
			return _GBV._BOBHORSE;
		}
	}

	public static View BOBHORSERUN
	{
		get
		{
			if (_GBV._BOBHORSERUN == null)
			{
				_GBV._BOBHORSERUN = _GBV.views.getView("BOBHORSERUN");
			}
			return _GBV._BOBHORSERUN;
		}
	}

	public static View BOBHORSETALK
	{
		get
		{
			if (_GBV._BOBHORSETALK == null)
			{
				_GBV._BOBHORSETALK = _GBV.views.getView("BOBHORSETALK");
			}
			return _GBV._BOBHORSETALK;
		}
	}

	public static View BOBHORSETURN
	{
		get
		{
			if (_GBV._BOBHORSETURN == null)
			{
				_GBV._BOBHORSETURN = _GBV.views.getView("BOBHORSETURN");
			}
			return _GBV._BOBHORSETURN;
		}
	}

	public static View BOBIDLE
	{
		get
		{
			if (_GBV._BOBIDLE == null)
			{
				_GBV._BOBIDLE = _GBV.views.getView("BOBIDLE");
			}
			return _GBV._BOBIDLE;
		}
	}

	public static View BOBSIT
	{
		get
		{
			if (_GBV._BOBSIT == null)
			{
				_GBV._BOBSIT = _GBV.views.getView("BOBSIT");
			}
			return _GBV._BOBSIT;
		}
	}

	public static View BOBSTILL
	{
		get
		{
			if (_GBV._BOBSTILL == null)
			{
				_GBV._BOBSTILL = _GBV.views.getView("BOBSTILL");
			}
			return _GBV._BOBSTILL;
		}
	}

	public static View BOBTAKEWATCH
	{
		get
		{
			if (_GBV._BOBTAKEWATCH == null)
			{
				_GBV._BOBTAKEWATCH = _GBV.views.getView("BOBTAKEWATCH");
			}
			return _GBV._BOBTAKEWATCH;
		}
	}

	public static View BOBTALK
	{
		get
		{
			if (_GBV._BOBTALK == null)
			{
				_GBV._BOBTALK = _GBV.views.getView("BOBTALK");
			}
			return _GBV._BOBTALK;
		}
	}

	public static View BOOTFLY
	{
		get
		{
			if (_GBV._BOOTFLY == null)
			{
				_GBV._BOOTFLY = _GBV.views.getView("BOOTFLY");
			}
			return _GBV._BOOTFLY;
		}
	}

	public static View BOOTHITGROUND
	{
		get
		{
			if (_GBV._BOOTHITGROUND == null)
			{
				_GBV._BOOTHITGROUND = _GBV.views.getView("BOOTHITGROUND");
			}
			return _GBV._BOOTHITGROUND;
		}
	}

	/// <summary>
	/// The underscore is part of the key string passed to getView. The key is the exact text
	/// "BOSS_GUNTALK", so it must not be rewritten without the underscore.
	/// </summary>
	public static View BOSS_GUNTALK
	{
		get
		{
			if (_GBV._BOSS_GUNTALK == null)
			{
				_GBV._BOSS_GUNTALK = _GBV.views.getView("BOSS_GUNTALK");
			}
			return _GBV._BOSS_GUNTALK;
		}
	}

	public static View BOSS_LOOKUP
	{
		get
		{
			if (_GBV._BOSS_LOOKUP == null)
			{
				_GBV._BOSS_LOOKUP = _GBV.views.getView("BOSS_LOOKUP");
			}
			return _GBV._BOSS_LOOKUP;
		}
	}

	public static View BOSS_POINTGUN
	{
		get
		{
			if (_GBV._BOSS_POINTGUN == null)
			{
				_GBV._BOSS_POINTGUN = _GBV.views.getView("BOSS_POINTGUN");
			}
			return _GBV._BOSS_POINTGUN;
		}
	}

	public static View BOSS_SHOOT1
	{
		get
		{
			if (_GBV._BOSS_SHOOT1 == null)
			{
				_GBV._BOSS_SHOOT1 = _GBV.views.getView("BOSS_SHOOT1");
			}
			return _GBV._BOSS_SHOOT1;
		}
	}

	/// <summary>
	/// BOSS_SHOOT2 has its own field, separate from BOSS_SHOOT1. Reading the two properties once
	/// each costs two getView calls and yields two distinct cached references.
	/// </summary>
	public static View BOSS_SHOOT2
	{
		get
		{
			if (_GBV._BOSS_SHOOT2 == null)
			{
				_GBV._BOSS_SHOOT2 = _GBV.views.getView("BOSS_SHOOT2");
			}
			return _GBV._BOSS_SHOOT2;
		}
	}

	public static View BRANCHBREAK
	{
		get
		{
			if (_GBV._BRANCHBREAK == null)
			{
				_GBV._BRANCHBREAK = _GBV.views.getView("BRANCHBREAK");
			}
			return _GBV._BRANCHBREAK;
		}
	}

	public static View BUBBLE
	{
		get
		{
			if (_GBV._BUBBLE == null)
			{
				_GBV._BUBBLE = _GBV.views.getView("BUBBLE");
			}
			return _GBV._BUBBLE;
		}
	}

	public static View BUDAPPEAR
	{
		get
		{
			if (_GBV._BUDAPPEAR == null)
			{
				_GBV._BUDAPPEAR = _GBV.views.getView("BUDAPPEAR");
			}
			return _GBV._BUDAPPEAR;
		}
	}

	public static View BUDDEFAULT
	{
		get
		{
			if (_GBV._BUDDEFAULT == null)
			{
				_GBV._BUDDEFAULT = _GBV.views.getView("BUDDEFAULT");
			}
			return _GBV._BUDDEFAULT;
		}
	}

	public static View BUDSCARED
	{
		get
		{
			if (_GBV._BUDSCARED == null)
			{
				_GBV._BUDSCARED = _GBV.views.getView("BUDSCARED");
			}
			return _GBV._BUDSCARED;
		}
	}

	/// <summary>
	/// The key differs from BUDSCARED only by a trailing T, and it uses its own field and lookup.
	/// Swapping the two properties at a call site returns a different View.
	/// </summary>
	public static View BUDSCAREDT
	{
		get
		{
			if (_GBV._BUDSCAREDT == null)
			{
				_GBV._BUDSCAREDT = _GBV.views.getView("BUDSCAREDT");
			}
			return _GBV._BUDSCAREDT;
		}
	}

	public static View BUDTALK
	{
		get
		{
			if (_GBV._BUDTALK == null)
			{
				_GBV._BUDTALK = _GBV.views.getView("BUDTALK");
			}
			return _GBV._BUDTALK;
		}
	}

	public static View CAMPFIRE
	{
		get
		{
			if (_GBV._CAMPFIRE == null)
			{
				_GBV._CAMPFIRE = _GBV.views.getView("CAMPFIRE");
			}
			return _GBV._CAMPFIRE;
		}
	}

	public static View CATEAT
	{
		get
		{
			if (_GBV._CATEAT == null)
			{
				_GBV._CATEAT = _GBV.views.getView("CATEAT");
			}
			return _GBV._CATEAT;
		}
	}

	/// <summary>
	/// CATEAT2 is cached in _GBV._CATEAT2, apart from CATEAT. Filling one cache field never fills
	/// the other.
	/// </summary>
	public static View CATEAT2
	{
		get
		{
			if (_GBV._CATEAT2 == null)
			{
				_GBV._CATEAT2 = _GBV.views.getView("CATEAT2");
			}
			return _GBV._CATEAT2;
		}
	}

	public static View CATIDLE
	{
		get
		{
			if (_GBV._CATIDLE == null)
			{
				_GBV._CATIDLE = _GBV.views.getView("CATIDLE");
			}
			return _GBV._CATIDLE;
		}
	}

	public static View CATMEOW
	{
		get
		{
			if (_GBV._CATMEOW == null)
			{
				_GBV._CATMEOW = _GBV.views.getView("CATMEOW");
			}
			return _GBV._CATMEOW;
		}
	}

	public static View CATWAIT
	{
		get
		{
			if (_GBV._CATWAIT == null)
			{
				_GBV._CATWAIT = _GBV.views.getView("CATWAIT");
			}
			return _GBV._CATWAIT;
		}
	}

	public static View CATWALK
	{
		get
		{
			if (_GBV._CATWALK == null)
			{
				_GBV._CATWALK = _GBV.views.getView("CATWALK");
			}
			return _GBV._CATWALK;
		}
	}

	public static View CATWATER
	{
		get
		{
			if (_GBV._CATWATER == null)
			{
				_GBV._CATWATER = _GBV.views.getView("CATWATER");
			}
			return _GBV._CATWATER;
		}
	}

	public static View CLOSEUPBG
	{
		get
		{
			if (_GBV._CLOSEUPBG == null)
			{
				_GBV._CLOSEUPBG = _GBV.views.getView("CLOSEUPBG");
			}
			return _GBV._CLOSEUPBG;
		}
	}

	public static View CLOTHESPIN
	{
		get
		{
			if (_GBV._CLOTHESPIN == null)
			{
				_GBV._CLOTHESPIN = _GBV.views.getView("CLOTHESPIN");
			}
			return _GBV._CLOTHESPIN;
		}
	}

	public static View CLOTHESPINTALK
	{
		get
		{
			if (_GBV._CLOTHESPINTALK == null)
			{
				_GBV._CLOTHESPINTALK = _GBV.views.getView("CLOTHESPINTALK");
			}
			return _GBV._CLOTHESPINTALK;
		}
	}

	public static View CLOWNGIVGUN
	{
		get
		{
			if (_GBV._CLOWNGIVGUN == null)
			{
				_GBV._CLOWNGIVGUN = _GBV.views.getView("CLOWNGIVGUN");
			}
			return _GBV._CLOWNGIVGUN;
		}
	}

	public static View CLOWNHSIT
	{
		get
		{
			if (_GBV._CLOWNHSIT == null)
			{
				_GBV._CLOWNHSIT = _GBV.views.getView("CLOWNHSIT");
			}
			return _GBV._CLOWNHSIT;
		}
	}

	public static View CLOWNHTALK
	{
		get
		{
			if (_GBV._CLOWNHTALK == null)
			{
				_GBV._CLOWNHTALK = _GBV.views.getView("CLOWNHTALK");
			}
			return _GBV._CLOWNHTALK;
		}
	}

	public static View CLOWNLIGHTS
	{
		get
		{
			if (_GBV._CLOWNLIGHTS == null)
			{
				_GBV._CLOWNLIGHTS = _GBV.views.getView("CLOWNLIGHTS");
			}
			return _GBV._CLOWNLIGHTS;
		}
	}

	public static View CLOWNNOSE
	{
		get
		{
			if (_GBV._CLOWNNOSE == null)
			{
				_GBV._CLOWNNOSE = _GBV.views.getView("CLOWNNOSE");
			}
			return _GBV._CLOWNNOSE;
		}
	}

	public static View CLOWNSIT
	{
		get
		{
			if (_GBV._CLOWNSIT == null)
			{
				_GBV._CLOWNSIT = _GBV.views.getView("CLOWNSIT");
			}
			return _GBV._CLOWNSIT;
		}
	}

	/// <summary>
	/// CLOWNSSIT2 is declared before CLOWNSSIT, but nothing depends on that order. Each getter
	/// touches only its own field.
	/// </summary>
	public static View CLOWNSSIT2
	{
		get
		{
			if (_GBV._CLOWNSSIT2 == null)
			{
				_GBV._CLOWNSSIT2 = _GBV.views.getView("CLOWNSSIT2");
			}
			return _GBV._CLOWNSSIT2;
		}
	}

	public static View CLOWNSSIT
	{
		get
		{
			if (_GBV._CLOWNSSIT == null)
			{
				_GBV._CLOWNSSIT = _GBV.views.getView("CLOWNSSIT");
			}
			return _GBV._CLOWNSSIT;
		}
	}

	public static View CLOWNSTALK
	{
		get
		{
			if (_GBV._CLOWNSTALK == null)
			{
				_GBV._CLOWNSTALK = _GBV.views.getView("CLOWNSTALK");
			}
			return _GBV._CLOWNSTALK;
		}
	}

	public static View CLOWNTAKPAP
	{
		get
		{
			if (_GBV._CLOWNTAKPAP == null)
			{
				_GBV._CLOWNTAKPAP = _GBV.views.getView("CLOWNTAKPAP");
			}
			return _GBV._CLOWNTAKPAP;
		}
	}

	public static View CLOWNTALK
	{
		get
		{
			if (_GBV._CLOWNTALK == null)
			{
				_GBV._CLOWNTALK = _GBV.views.getView("CLOWNTALK");
			}
			return _GBV._CLOWNTALK;
		}
	}

	public static View CPINTALKFINGER
	{
		get
		{
			if (_GBV._CPINTALKFINGER == null)
			{
				_GBV._CPINTALKFINGER = _GBV.views.getView("CPINTALKFINGER");
			}
			return _GBV._CPINTALKFINGER;
		}
	}

	/// <summary>
	/// This uses the same lazy pattern as the others, so whichever caller reads CURSOR first
	/// triggers its single lookup. It then pays the cost of that getView call.
	/// </summary>
	public static View CURSOR
	{
		get
		{
			if (_GBV._CURSOR == null)
			{
				_GBV._CURSOR = _GBV.views.getView("CURSOR");
			}
			return _GBV._CURSOR;
		}
	}

	public static View DMANCHECKID
	{
		get
		{
			if (_GBV._DMANCHECKID == null)
			{
				_GBV._DMANCHECKID = _GBV.views.getView("DMANCHECKID");
			}
			return _GBV._DMANCHECKID;
		}
	}

	public static View DOGANGRY
	{
		get
		{
			if (_GBV._DOGANGRY == null)
			{
				_GBV._DOGANGRY = _GBV.views.getView("DOGANGRY");
			}
			return _GBV._DOGANGRY;
		}
	}

	public static View DOGRUN
	{
		get
		{
			if (_GBV._DOGRUN == null)
			{
				_GBV._DOGRUN = _GBV.views.getView("DOGRUN");
			}
			return _GBV._DOGRUN;
		}
	}

	public static View DOGRUNRIGHT
	{
		get
		{
			if (_GBV._DOGRUNRIGHT == null)
			{
				_GBV._DOGRUNRIGHT = _GBV.views.getView("DOGRUNRIGHT");
			}
			return _GBV._DOGRUNRIGHT;
		}
	}

	public static View DOGSLEEP
	{
		get
		{
			if (_GBV._DOGSLEEP == null)
			{
				_GBV._DOGSLEEP = _GBV.views.getView("DOGSLEEP");
			}
			return _GBV._DOGSLEEP;
		}
	}

	public static View DOGTURN
	{
		get
		{
			if (_GBV._DOGTURN == null)
			{
				_GBV._DOGTURN = _GBV.views.getView("DOGTURN");
			}
			return _GBV._DOGTURN;
		}
	}

	public static View DOORMAN
	{
		get
		{
			if (_GBV._DOORMAN == null)
			{
				_GBV._DOORMAN = _GBV.views.getView("DOORMAN");
			}
			return _GBV._DOORMAN;
		}
	}

	public static View DOORMANSMILE
	{
		get
		{
			if (_GBV._DOORMANSMILE == null)
			{
				_GBV._DOORMANSMILE = _GBV.views.getView("DOORMANSMILE");
			}
			return _GBV._DOORMANSMILE;
		}
	}

	public static View DOORMANTALK
	{
		get
		{
			if (_GBV._DOORMANTALK == null)
			{
				_GBV._DOORMANTALK = _GBV.views.getView("DOORMANTALK");
			}
			return _GBV._DOORMANTALK;
		}
	}

	public static View DUSTCLOUD
	{
		get
		{
			if (_GBV._DUSTCLOUD == null)
			{
				_GBV._DUSTCLOUD = _GBV.views.getView("DUSTCLOUD");
			}
			return _GBV._DUSTCLOUD;
		}
	}

	/// <summary>
	/// Eight EXITARROW properties follow, with suffixes D, DL, DR, IN, L, R, U and UL. Each has its
	/// own key and field, so reading all eight once costs eight getView calls, and later reads cost
	/// none.
	/// </summary>
	public static View EXITARROWD
	{
		get
		{
			if (_GBV._EXITARROWD == null)
			{
				_GBV._EXITARROWD = _GBV.views.getView("EXITARROWD");
			}
			return _GBV._EXITARROWD;
		}
	}

	public static View EXITARROWDL
	{
		get
		{
			if (_GBV._EXITARROWDL == null)
			{
				_GBV._EXITARROWDL = _GBV.views.getView("EXITARROWDL");
			}
			return _GBV._EXITARROWDL;
		}
	}

	public static View EXITARROWDR
	{
		get
		{
			if (_GBV._EXITARROWDR == null)
			{
				_GBV._EXITARROWDR = _GBV.views.getView("EXITARROWDR");
			}
			return _GBV._EXITARROWDR;
		}
	}

	public static View EXITARROWIN
	{
		get
		{
			if (_GBV._EXITARROWIN == null)
			{
				_GBV._EXITARROWIN = _GBV.views.getView("EXITARROWIN");
			}
			return _GBV._EXITARROWIN;
		}
	}

	public static View EXITARROWL
	{
		get
		{
			if (_GBV._EXITARROWL == null)
			{
				_GBV._EXITARROWL = _GBV.views.getView("EXITARROWL");
			}
			return _GBV._EXITARROWL;
		}
	}

	public static View EXITARROWR
	{
		get
		{
			if (_GBV._EXITARROWR == null)
			{
				_GBV._EXITARROWR = _GBV.views.getView("EXITARROWR");
			}
			return _GBV._EXITARROWR;
		}
	}

	public static View EXITARROWU
	{
		get
		{
			if (_GBV._EXITARROWU == null)
			{
				_GBV._EXITARROWU = _GBV.views.getView("EXITARROWU");
			}
			return _GBV._EXITARROWU;
		}
	}

	public static View EXITARROWUL
	{
		get
		{
			if (_GBV._EXITARROWUL == null)
			{
				_GBV._EXITARROWUL = _GBV.views.getView("EXITARROWUL");
			}
			return _GBV._EXITARROWUL;
		}
	}

	/// <summary>
	/// The key keeps its underscore, "FAT_LOOKUP", and is passed verbatim to getView. Like BOSS_,
	/// this prefix is part of the key text.
	/// </summary>
	public static View FAT_LOOKUP
	{
		get
		{
			if (_GBV._FAT_LOOKUP == null)
			{
				_GBV._FAT_LOOKUP = _GBV.views.getView("FAT_LOOKUP");
			}
			return _GBV._FAT_LOOKUP;
		}
	}

	public static View FAT_POINTGUN
	{
		get
		{
			if (_GBV._FAT_POINTGUN == null)
			{
				_GBV._FAT_POINTGUN = _GBV.views.getView("FAT_POINTGUN");
			}
			return _GBV._FAT_POINTGUN;
		}
	}

	public static View FESTBGSPEECH
	{
		get
		{
			if (_GBV._FESTBGSPEECH == null)
			{
				_GBV._FESTBGSPEECH = _GBV.views.getView("FESTBGSPEECH");
			}
			return _GBV._FESTBGSPEECH;
		}
	}

	public static View FESTCAMPEAT
	{
		get
		{
			if (_GBV._FESTCAMPEAT == null)
			{
				_GBV._FESTCAMPEAT = _GBV.views.getView("FESTCAMPEAT");
			}
			return _GBV._FESTCAMPEAT;
		}
	}

	public static View FESTCAMPFART
	{
		get
		{
			if (_GBV._FESTCAMPFART == null)
			{
				_GBV._FESTCAMPFART = _GBV.views.getView("FESTCAMPFART");
			}
			return _GBV._FESTCAMPFART;
		}
	}

	public static View FESTCAMPSIT
	{
		get
		{
			if (_GBV._FESTCAMPSIT == null)
			{
				_GBV._FESTCAMPSIT = _GBV.views.getView("FESTCAMPSIT");
			}
			return _GBV._FESTCAMPSIT;
		}
	}

	public static View FESTCAMPTALK
	{
		get
		{
			if (_GBV._FESTCAMPTALK == null)
			{
				_GBV._FESTCAMPTALK = _GBV.views.getView("FESTCAMPTALK");
			}
			return _GBV._FESTCAMPTALK;
		}
	}

	public static View FESTCAMPWHAT
	{
		get
		{
			if (_GBV._FESTCAMPWHAT == null)
			{
				_GBV._FESTCAMPWHAT = _GBV.views.getView("FESTCAMPWHAT");
			}
			return _GBV._FESTCAMPWHAT;
		}
	}

	/// <summary>
	/// FESTCAMPWHATT and FESTCAMPWHAT differ only by the final T. They are two separate lookups
	/// cached in two separate fields.
	/// </summary>
	public static View FESTCAMPWHATT
	{
		get
		{
			if (_GBV._FESTCAMPWHATT == null)
			{
				_GBV._FESTCAMPWHATT = _GBV.views.getView("FESTCAMPWHATT");
			}
			return _GBV._FESTCAMPWHATT;
		}
	}

	public static View FESTCLIMBTREE
	{
		get
		{
			if (_GBV._FESTCLIMBTREE == null)
			{
				_GBV._FESTCLIMBTREE = _GBV.views.getView("FESTCLIMBTREE");
			}
			return _GBV._FESTCLIMBTREE;
		}
	}

	public static View FESTDOG
	{
		get
		{
			if (_GBV._FESTDOG == null)
			{
				_GBV._FESTDOG = _GBV.views.getView("FESTDOG");
			}
			return _GBV._FESTDOG;
		}
	}

	public static View FESTDOGSTILL
	{
		get
		{
			if (_GBV._FESTDOGSTILL == null)
			{
				_GBV._FESTDOGSTILL = _GBV.views.getView("FESTDOGSTILL");
			}
			return _GBV._FESTDOGSTILL;
		}
	}

	public static View FESTDOGWALK
	{
		get
		{
			if (_GBV._FESTDOGWALK == null)
			{
				_GBV._FESTDOGWALK = _GBV.views.getView("FESTDOGWALK");
			}
			return _GBV._FESTDOGWALK;
		}
	}

	public static View FESTDOGWALK2
	{
		get
		{
			if (_GBV._FESTDOGWALK2 == null)
			{
				_GBV._FESTDOGWALK2 = _GBV.views.getView("FESTDOGWALK2");
			}
			return _GBV._FESTDOGWALK2;
		}
	}

	/// <summary>
	/// FESTERTAKIDPAP is declared ahead of FESTERALERT. The getter behaves identically wherever it
	/// sits in the class.
	/// </summary>
	public static View FESTERTAKIDPAP
	{
		get
		{
			if (_GBV._FESTERTAKIDPAP == null)
			{
				_GBV._FESTERTAKIDPAP = _GBV.views.getView("FESTERTAKIDPAP");
			}
			return _GBV._FESTERTAKIDPAP;
		}
	}

	public static View FESTERALERT
	{
		get
		{
			if (_GBV._FESTERALERT == null)
			{
				_GBV._FESTERALERT = _GBV.views.getView("FESTERALERT");
			}
			return _GBV._FESTERALERT;
		}
	}

	/// <summary>
	/// This is the last property in this part of the class and repeats the same check, fetch, store
	/// and return sequence. It is subject to the same rule as every other getter here: _GBV.views
	/// must exist before the first read.
	/// </summary>
	public static View FESTERBITE
	{
		get
		{
			if (_GBV._FESTERBITE == null)
			{
				_GBV._FESTERBITE = _GBV.views.getView("FESTERBITE");
			}
			return _GBV._FESTERBITE;
		}
	}
}
