/*
 * Exposes a set of View objects as static properties, each fetched on first read by passing its
 * own name to _GBV.views.getView and kept in a matching underscore-prefixed field on _GBV so later
 * reads skip the lookup. Every getter takes the same path: test the cached field for null, fetch
 * and store if it is null, then return the field. The getters share no state except _GBV and its
 * views, so they can be read in any order. _GBV.views must already be set up by the first read,
 * because it is dereferenced there. A lookup that yields null is not remembered, so the next read
 * asks views again.
 */
using UnityEngine;

public partial class GBV : MonoBehaviour
{
	/// <summary>
	/// HICCUPFALL shows the pattern every property here repeats. The getter returns the field, not
	/// the fetch result, so the caller and the cache always hold the same reference.
	/// </summary>
	public static View HICCUPFALL
	{
		get
		{
			// Null is the only "not loaded yet" marker and there is no separate flag. If getView
			// returns null for this key, the field stays null and every read repeats the lookup.
			if (_GBV._HICCUPFALL == null)
			{
				// The key must match the registered view name exactly. Here it equals the property
				// name, as it does for every property in this file. When renaming a property, keep
				// the string and the field in step with it.
				_GBV._HICCUPFALL = _GBV.views.getView("HICCUPFALL");
			}
			// After one successful fetch, any number of reads share a single getView call. For
			// example, three reads of HICCUPFALL make one lookup and return the same object three
			// times.
			return _GBV._HICCUPFALL;
			
		}
	}
	/// <summary>
	/// HICCUPFINGER caches only into _HICCUPFINGER. Each property owns exactly one field. If two
	/// properties shared a field, whichever was read first would decide the value for both.
	/// </summary>
	public static View HICCUPFINGER
	{
		get
		{
			if (_GBV._HICCUPFINGER == null)
			{
				_GBV._HICCUPFINGER = _GBV.views.getView("HICCUPFINGER");
			}
			return _GBV._HICCUPFINGER;
			
		}
	}
	/// <summary>
	/// Reading HICCUPHANDOUT leaves every other property's field untouched. Once its own lookup
	/// succeeds, it performs no further lookups.
	/// </summary>
	public static View HICCUPHANDOUT
	{
		get
		{
			if (_GBV._HICCUPHANDOUT == null)
			{
				_GBV._HICCUPHANDOUT = _GBV.views.getView("HICCUPHANDOUT");
			}
			return _GBV._HICCUPHANDOUT;
			
		}
	}
	/// <summary>
	/// The trailing T in HICCUPHEADT appears in the property, the field and the key alike. Copy
	/// such endings as they stand when adding a similar entry.
	/// </summary>
	public static View HICCUPHEADT
	{
		get
		{
			if (_GBV._HICCUPHEADT == null)
			{
				_GBV._HICCUPHEADT = _GBV.views.getView("HICCUPHEADT");
			}
			return _GBV._HICCUPHEADT;
			
		}
	}
	/// <summary>
	/// Being static, HICCUPLAUGH can be read without a GBV instance, but it still depends on
	/// _GBV.views being ready at first read.
	/// </summary>
	public static View HICCUPLAUGH
	{
		get
		{
			if (_GBV._HICCUPLAUGH == null)
			{
				_GBV._HICCUPLAUGH = _GBV.views.getView("HICCUPLAUGH");
			}
			return _GBV._HICCUPLAUGH;
			
		}
	}
	public static View HICCUPLIE
	{
		get
		{
			if (_GBV._HICCUPLIE == null)
			{
				_GBV._HICCUPLIE = _GBV.views.getView("HICCUPLIE");
			}
			return _GBV._HICCUPLIE;
			
		}
	}
	/// <summary>
	/// HICCUPLIEIDLE and HICCUPLIE are looked up by their full, distinct strings and cached in
	/// separate fields, so reading one never fills the other.
	/// </summary>
	public static View HICCUPLIEIDLE
	{
		get
		{
			if (_GBV._HICCUPLIEIDLE == null)
			{
				_GBV._HICCUPLIEIDLE = _GBV.views.getView("HICCUPLIEIDLE");
			}
			return _GBV._HICCUPLIEIDLE;
			
		}
	}
	public static View HICCUPMADPOINT
	{
		get
		{
			if (_GBV._HICCUPMADPOINT == null)
			{
				_GBV._HICCUPMADPOINT = _GBV.views.getView("HICCUPMADPOINT");
			}
			return _GBV._HICCUPMADPOINT;
			
		}
	}
	/// <summary>
	/// Nothing in these getters resets a field once it is set. A view that changes in views after
	/// the first read is not picked up here unless something sets the field back to null.
	/// </summary>
	public static View HICCUPMADTALK
	{
		get
		{
			if (_GBV._HICCUPMADTALK == null)
			{
				_GBV._HICCUPMADTALK = _GBV.views.getView("HICCUPMADTALK");
			}
			return _GBV._HICCUPMADTALK;
			
		}
	}
	public static View HICCUPMOONWALK
	{
		get
		{
			if (_GBV._HICCUPMOONWALK == null)
			{
				_GBV._HICCUPMOONWALK = _GBV.views.getView("HICCUPMOONWALK");
			}
			return _GBV._HICCUPMOONWALK;
			
		}
	}
	/// <summary>
	/// HICCUPOPENB follows the same test, fetch, store and return order. Returning before the store
	/// would leave the field null and force a lookup on every read.
	/// </summary>
	public static View HICCUPOPENB
	{
		get
		{
			if (_GBV._HICCUPOPENB == null)
			{
				_GBV._HICCUPOPENB = _GBV.views.getView("HICCUPOPENB");
			}
			return _GBV._HICCUPOPENB;
			
		}
	}
	public static View HICCUPPOLISH
	{
		get
		{
			if (_GBV._HICCUPPOLISH == null)
			{
				_GBV._HICCUPPOLISH = _GBV.views.getView("HICCUPPOLISH");
			}
			return _GBV._HICCUPPOLISH;
			
		}
	}
	/// <summary>
	/// HICCUPPOLSTOP and HICCUPPOLTALK differ only in their last letters. A typo in either key
	/// would quietly fetch a different view or none, because the getter does not check what getView
	/// returns.
	/// </summary>
	public static View HICCUPPOLSTOP
	{
		get
		{
			if (_GBV._HICCUPPOLSTOP == null)
			{
				_GBV._HICCUPPOLSTOP = _GBV.views.getView("HICCUPPOLSTOP");
			}
			return _GBV._HICCUPPOLSTOP;
			
		}
	}
	public static View HICCUPPOLTALK
	{
		get
		{
			if (_GBV._HICCUPPOLTALK == null)
			{
				_GBV._HICCUPPOLTALK = _GBV.views.getView("HICCUPPOLTALK");
			}
			return _GBV._HICCUPPOLTALK;
			
		}
	}
	public static View HICCUPPOUR
	{
		get
		{
			if (_GBV._HICCUPPOUR == null)
			{
				_GBV._HICCUPPOUR = _GBV.views.getView("HICCUPPOUR");
			}
			return _GBV._HICCUPPOUR;
			
		}
	}
	/// <summary>
	/// Worked case for HICCUPSIT: on the first read the field is null, getView("HICCUPSIT") returns
	/// view V, V is stored and returned. On the second read the field holds V, so the call is
	/// skipped.
	/// </summary>
	public static View HICCUPSIT
	{
		get
		{
			if (_GBV._HICCUPSIT == null)
			{
				_GBV._HICCUPSIT = _GBV.views.getView("HICCUPSIT");
			}
			return _GBV._HICCUPSIT;
			
		}
	}
	/// <summary>
	/// HICCUPSITDTALK, HICCUPSITPTALK and HICCUPSITTALK are three separate keys with three separate
	/// fields. Sharing the HICCUPSIT prefix links them in no way.
	/// </summary>
	public static View HICCUPSITDTALK
	{
		get
		{
			if (_GBV._HICCUPSITDTALK == null)
			{
				_GBV._HICCUPSITDTALK = _GBV.views.getView("HICCUPSITDTALK");
			}
			return _GBV._HICCUPSITDTALK;
			
		}
	}
	public static View HICCUPSITLAUGH
	{
		get
		{
			if (_GBV._HICCUPSITLAUGH == null)
			{
				_GBV._HICCUPSITLAUGH = _GBV.views.getView("HICCUPSITLAUGH");
			}
			return _GBV._HICCUPSITLAUGH;
			
		}
	}
	public static View HICCUPSITPOINT
	{
		get
		{
			if (_GBV._HICCUPSITPOINT == null)
			{
				_GBV._HICCUPSITPOINT = _GBV.views.getView("HICCUPSITPOINT");
			}
			return _GBV._HICCUPSITPOINT;
			
		}
	}
	public static View HICCUPSITPTALK
	{
		get
		{
			if (_GBV._HICCUPSITPTALK == null)
			{
				_GBV._HICCUPSITPTALK = _GBV.views.getView("HICCUPSITPTALK");
			}
			return _GBV._HICCUPSITPTALK;
			
		}
	}
	public static View HICCUPSITTALK
	{
		get
		{
			if (_GBV._HICCUPSITTALK == null)
			{
				_GBV._HICCUPSITTALK = _GBV.views.getView("HICCUPSITTALK");
			}
			return _GBV._HICCUPSITTALK;
			
		}
	}
	/// <summary>
	/// HICCUPSPIN, like every getter here, does no work on later reads beyond one null test and a
	/// field read.
	/// </summary>
	public static View HICCUPSPIN
	{
		get
		{
			if (_GBV._HICCUPSPIN == null)
			{
				_GBV._HICCUPSPIN = _GBV.views.getView("HICCUPSPIN");
			}
			return _GBV._HICCUPSPIN;
			
		}
	}
	public static View HICCUPSTANDUP
	{
		get
		{
			if (_GBV._HICCUPSTANDUP == null)
			{
				_GBV._HICCUPSTANDUP = _GBV.views.getView("HICCUPSTANDUP");
			}
			return _GBV._HICCUPSTANDUP;
			
		}
	}
	public static View HICCUPSTARTD
	{
		get
		{
			if (_GBV._HICCUPSTARTD == null)
			{
				_GBV._HICCUPSTARTD = _GBV.views.getView("HICCUPSTARTD");
			}
			return _GBV._HICCUPSTARTD;
			
		}
	}
	/// <summary>
	/// The key HICCUPTAKBOT is passed as it stands. Changing its spelling here without changing the
	/// registered view name would make the lookup miss.
	/// </summary>
	public static View HICCUPTAKBOT
	{
		get
		{
			if (_GBV._HICCUPTAKBOT == null)
			{
				_GBV._HICCUPTAKBOT = _GBV.views.getView("HICCUPTAKBOT");
			}
			return _GBV._HICCUPTAKBOT;
			
		}
	}
	public static View HICCUPTALK
	{
		get
		{
			if (_GBV._HICCUPTALK == null)
			{
				_GBV._HICCUPTALK = _GBV.views.getView("HICCUPTALK");
			}
			return _GBV._HICCUPTALK;
			
		}
	}
	public static View HICCUPTALKHAND
	{
		get
		{
			if (_GBV._HICCUPTALKHAND == null)
			{
				_GBV._HICCUPTALKHAND = _GBV.views.getView("HICCUPTALKHAND");
			}
			return _GBV._HICCUPTALKHAND;
			
		}
	}
	public static View HICCUPTOOTH
	{
		get
		{
			if (_GBV._HICCUPTOOTH == null)
			{
				_GBV._HICCUPTOOTH = _GBV.views.getView("HICCUPTOOTH");
			}
			return _GBV._HICCUPTOOTH;
			
		}
	}
	public static View HICCUPWAKE
	{
		get
		{
			if (_GBV._HICCUPWAKE == null)
			{
				_GBV._HICCUPWAKE = _GBV.views.getView("HICCUPWAKE");
			}
			return _GBV._HICCUPWAKE;
			
		}
	}
	/// <summary>
	/// HICCUPWAKET and HICCUPWAKE are distinct keys that differ only by a final letter. Each has
	/// its own cache field.
	/// </summary>
	public static View HICCUPWAKET
	{
		get
		{
			if (_GBV._HICCUPWAKET == null)
			{
				_GBV._HICCUPWAKET = _GBV.views.getView("HICCUPWAKET");
			}
			return _GBV._HICCUPWAKET;
			
		}
	}
	public static View HICCUPWBLINK
	{
		get
		{
			if (_GBV._HICCUPWBLINK == null)
			{
				_GBV._HICCUPWBLINK = _GBV.views.getView("HICCUPWBLINK");
			}
			return _GBV._HICCUPWBLINK;
			
		}
	}
	public static View HICCUPWDRINK
	{
		get
		{
			if (_GBV._HICCUPWDRINK == null)
			{
				_GBV._HICCUPWDRINK = _GBV.views.getView("HICCUPWDRINK");
			}
			return _GBV._HICCUPWDRINK;
			
		}
	}
	/// <summary>
	/// HICCUPWGASPT caches into _HICCUPWGASPT. Any new property needs both a field of this form on
	/// _GBV and an identical key string.
	/// </summary>
	public static View HICCUPWGASPT
	{
		get
		{
			if (_GBV._HICCUPWGASPT == null)
			{
				_GBV._HICCUPWGASPT = _GBV.views.getView("HICCUPWGASPT");
			}
			return _GBV._HICCUPWGASPT;
			
		}
	}
	public static View HICCUPWSHOCKT
	{
		get
		{
			if (_GBV._HICCUPWSHOCKT == null)
			{
				_GBV._HICCUPWSHOCKT = _GBV.views.getView("HICCUPWSHOCKT");
			}
			return _GBV._HICCUPWSHOCKT;
			
		}
	}
	public static View HICCUPWTOOTH
	{
		get
		{
			if (_GBV._HICCUPWTOOTH == null)
			{
				_GBV._HICCUPWTOOTH = _GBV.views.getView("HICCUPWTOOTH");
			}
			return _GBV._HICCUPWTOOTH;
			
		}
	}
	/// <summary>
	/// The pattern continues unchanged past the HICCUP group. How the properties are grouped by
	/// prefix has no effect on lookup.
	/// </summary>
	public static View INDIANS
	{
		get
		{
			if (_GBV._INDIANS == null)
			{
				// The fetched INDIANS view is written into _GBV before it is returned, so later
				// reads of INDIANS skip getView.
				_GBV._INDIANS = _GBV.views.getView("INDIANS");
			}
			return _GBV._INDIANS;
			
		}
	}
	public static View INTROMARTHA
	{
		get
		{
			if (_GBV._INTROMARTHA == null)
			{
				_GBV._INTROMARTHA = _GBV.views.getView("INTROMARTHA");
			}
			return _GBV._INTROMARTHA;
			
		}
	}
	/// <summary>
	/// INVISIBLE goes through the same lazy path as the rest. Nothing in its code differs from the
	/// other properties.
	/// </summary>
	public static View INVISIBLE
	{
		get
		{
			if (_GBV._INVISIBLE == null)
			{
				_GBV._INVISIBLE = _GBV.views.getView("INVISIBLE");
			}
			return _GBV._INVISIBLE;
			
		}
	}
	public static View LAKEAARGH
	{
		get
		{
			if (_GBV._LAKEAARGH == null)
			{
				_GBV._LAKEAARGH = _GBV.views.getView("LAKEAARGH");
			}
			return _GBV._LAKEAARGH;
			
		}
	}
	public static View LAKEANGRYTALK
	{
		get
		{
			if (_GBV._LAKEANGRYTALK == null)
			{
				_GBV._LAKEANGRYTALK = _GBV.views.getView("LAKEANGRYTALK");
			}
			return _GBV._LAKEANGRYTALK;
			
		}
	}
	public static View LAKEBACK
	{
		get
		{
			if (_GBV._LAKEBACK == null)
			{
				_GBV._LAKEBACK = _GBV.views.getView("LAKEBACK");
			}
			return _GBV._LAKEBACK;
			
		}
	}
	public static View LAKEBACKTALK
	{
		get
		{
			if (_GBV._LAKEBACKTALK == null)
			{
				_GBV._LAKEBACKTALK = _GBV.views.getView("LAKEBACKTALK");
			}
			return _GBV._LAKEBACKTALK;
			
		}
	}
	/// <summary>
	/// LAKECATCH and LAKECATCHTALK are independent. Reading LAKECATCH leaves _LAKECATCHTALK null
	/// until LAKECATCHTALK itself is read.
	/// </summary>
	public static View LAKECATCH
	{
		get
		{
			if (_GBV._LAKECATCH == null)
			{
				_GBV._LAKECATCH = _GBV.views.getView("LAKECATCH");
			}
			return _GBV._LAKECATCH;
			
		}
	}
	public static View LAKECATCHTALK
	{
		get
		{
			if (_GBV._LAKECATCHTALK == null)
			{
				_GBV._LAKECATCHTALK = _GBV.views.getView("LAKECATCHTALK");
			}
			return _GBV._LAKECATCHTALK;
			
		}
	}
	public static View LAKECHECKJAR
	{
		get
		{
			if (_GBV._LAKECHECKJAR == null)
			{
				_GBV._LAKECHECKJAR = _GBV.views.getView("LAKECHECKJAR");
			}
			return _GBV._LAKECHECKJAR;
			
		}
	}
	public static View LAKECROUCH
	{
		get
		{
			if (_GBV._LAKECROUCH == null)
			{
				_GBV._LAKECROUCH = _GBV.views.getView("LAKECROUCH");
			}
			return _GBV._LAKECROUCH;
			
		}
	}
	public static View LAKEFINISH
	{
		get
		{
			if (_GBV._LAKEFINISH == null)
			{
				_GBV._LAKEFINISH = _GBV.views.getView("LAKEFINISH");
			}
			return _GBV._LAKEFINISH;
			
		}
	}
	public static View LAKEGRAB
	{
		get
		{
			if (_GBV._LAKEGRAB == null)
			{
				_GBV._LAKEGRAB = _GBV.views.getView("LAKEGRAB");
			}
			return _GBV._LAKEGRAB;
			
		}
	}
	public static View LAKEJARTALK
	{
		get
		{
			if (_GBV._LAKEJARTALK == null)
			{
				_GBV._LAKEJARTALK = _GBV.views.getView("LAKEJARTALK");
			}
			return _GBV._LAKEJARTALK;
			
		}
	}
	public static View LAKESEARCH
	{
		get
		{
			if (_GBV._LAKESEARCH == null)
			{
				_GBV._LAKESEARCH = _GBV.views.getView("LAKESEARCH");
			}
			return _GBV._LAKESEARCH;
			
		}
	}
	public static View LAKETALK
	{
		get
		{
			if (_GBV._LAKETALK == null)
			{
				_GBV._LAKETALK = _GBV.views.getView("LAKETALK");
			}
			return _GBV._LAKETALK;
			
		}
	}
	/// <summary>
	/// The key LAKEYEOUCH is copied character for character from the property name, as with every
	/// other entry.
	/// </summary>
	public static View LAKEYEOUCH
	{
		get
		{
			if (_GBV._LAKEYEOUCH == null)
			{
				_GBV._LAKEYEOUCH = _GBV.views.getView("LAKEYEOUCH");
			}
			return _GBV._LAKEYEOUCH;
			
		}
	}
	public static View LOAMSMOUTH
	{
		get
		{
			if (_GBV._LOAMSMOUTH == null)
			{
				_GBV._LOAMSMOUTH = _GBV.views.getView("LOAMSMOUTH");
			}
			return _GBV._LOAMSMOUTH;
			
		}
	}
	/// <summary>
	/// The MARTHA group follows the identical pattern. Reading MARTHACAMP never fetches another
	/// MARTHA view.
	/// </summary>
	public static View MARTHACAMP
	{
		get
		{
			if (_GBV._MARTHACAMP == null)
			{
				_GBV._MARTHACAMP = _GBV.views.getView("MARTHACAMP");
			}
			return _GBV._MARTHACAMP;
			
		}
	}
	public static View MARTHACOLLAPSE
	{
		get
		{
			if (_GBV._MARTHACOLLAPSE == null)
			{
				_GBV._MARTHACOLLAPSE = _GBV.views.getView("MARTHACOLLAPSE");
			}
			return _GBV._MARTHACOLLAPSE;
			
		}
	}
	public static View MARTHAFUNNEL
	{
		get
		{
			if (_GBV._MARTHAFUNNEL == null)
			{
				_GBV._MARTHAFUNNEL = _GBV.views.getView("MARTHAFUNNEL");
			}
			return _GBV._MARTHAFUNNEL;
			
		}
	}
	public static View MARTHAFUNNOZ
	{
		get
		{
			if (_GBV._MARTHAFUNNOZ == null)
			{
				_GBV._MARTHAFUNNOZ = _GBV.views.getView("MARTHAFUNNOZ");
			}
			return _GBV._MARTHAFUNNOZ;
			
		}
	}
	public static View MARTHARUN
	{
		get
		{
			if (_GBV._MARTHARUN == null)
			{
				_GBV._MARTHARUN = _GBV.views.getView("MARTHARUN");
			}
			return _GBV._MARTHARUN;
			
		}
	}
	public static View MARTHASADDLE
	{
		get
		{
			if (_GBV._MARTHASADDLE == null)
			{
				_GBV._MARTHASADDLE = _GBV.views.getView("MARTHASADDLE");
			}
			return _GBV._MARTHASADDLE;
			
		}
	}
	public static View MARTHASLEEP
	{
		get
		{
			if (_GBV._MARTHASLEEP == null)
			{
				_GBV._MARTHASLEEP = _GBV.views.getView("MARTHASLEEP");
			}
			return _GBV._MARTHASLEEP;
			
		}
	}
	/// <summary>
	/// The key MARTHAWAKEIDL is used as written. Only the exact registered string finds the view,
	/// so no spelling is adjusted here.
	/// </summary>
	public static View MARTHAWAKEIDL
	{
		get
		{
			if (_GBV._MARTHAWAKEIDL == null)
			{
				_GBV._MARTHAWAKEIDL = _GBV.views.getView("MARTHAWAKEIDL");
			}
			return _GBV._MARTHAWAKEIDL;
			
		}
	}
	public static View MARTHAWAKEUP
	{
		get
		{
			if (_GBV._MARTHAWAKEUP == null)
			{
				_GBV._MARTHAWAKEUP = _GBV.views.getView("MARTHAWAKEUP");
			}
			return _GBV._MARTHAWAKEUP;
			
		}
	}
	public static View MARTHAWALK
	{
		get
		{
			if (_GBV._MARTHAWALK == null)
			{
				_GBV._MARTHAWALK = _GBV.views.getView("MARTHAWALK");
			}
			return _GBV._MARTHAWALK;
			
		}
	}
	/// <summary>
	/// The underscore in MOTHER_STAND is part of the key and of the field name _MOTHER_STAND, and
	/// must be kept in both.
	/// </summary>
	public static View MOTHER_STAND
	{
		get
		{
			if (_GBV._MOTHER_STAND == null)
			{
				_GBV._MOTHER_STAND = _GBV.views.getView("MOTHER_STAND");
			}
			return _GBV._MOTHER_STAND;
			
		}
	}
	public static View NEWLOCATION
	{
		get
		{
			if (_GBV._NEWLOCATION == null)
			{
				_GBV._NEWLOCATION = _GBV.views.getView("NEWLOCATION");
			}
			return _GBV._NEWLOCATION;
			
		}
	}
	public static View NEWSCLOSEUP
	{
		get
		{
			if (_GBV._NEWSCLOSEUP == null)
			{
				_GBV._NEWSCLOSEUP = _GBV.views.getView("NEWSCLOSEUP");
			}
			return _GBV._NEWSCLOSEUP;
			
		}
	}
	/// <summary>
	/// NOTHING returns whatever getView yields for the key "NOTHING". A null result passes straight
	/// to the caller and is not cached.
	/// </summary>
	public static View NOTHING
	{
		get
		{
			if (_GBV._NOTHING == null)
			{
				// Only this line calls getView for "NOTHING", and it runs only while _NOTHING is
				// null.
				_GBV._NOTHING = _GBV.views.getView("NOTHING");
			}
			return _GBV._NOTHING;
			
		}
	}
	public static View PAPERBOYSTAND
	{
		get
		{
			if (_GBV._PAPERBOYSTAND == null)
			{
				_GBV._PAPERBOYSTAND = _GBV.views.getView("PAPERBOYSTAND");
			}
			return _GBV._PAPERBOYSTAND;
			
		}
	}
	/// <summary>
	/// PAPERBOYTALK1 and PAPERBOYTALK2 differ only by a digit. Each has its own key and field, so
	/// mixing up the digit in one place would return the other view.
	/// </summary>
	public static View PAPERBOYTALK1
	{
		get
		{
			if (_GBV._PAPERBOYTALK1 == null)
			{
				_GBV._PAPERBOYTALK1 = _GBV.views.getView("PAPERBOYTALK1");
			}
			return _GBV._PAPERBOYTALK1;
			
		}
	}
	public static View PAPERBOYTALK2
	{
		get
		{
			if (_GBV._PAPERBOYTALK2 == null)
			{
				_GBV._PAPERBOYTALK2 = _GBV.views.getView("PAPERBOYTALK2");
			}
			return _GBV._PAPERBOYTALK2;
			
		}
	}
	public static View PHARMACIST
	{
		get
		{
			if (_GBV._PHARMACIST == null)
			{
				_GBV._PHARMACIST = _GBV.views.getView("PHARMACIST");
			}
			return _GBV._PHARMACIST;
			
		}
	}
	/// <summary>
	/// The key PHARMACISTBLIN is passed as it stands, and the field _PHARMACISTBLIN follows it.
	/// </summary>
	public static View PHARMACISTBLIN
	{
		get
		{
			if (_GBV._PHARMACISTBLIN == null)
			{
				_GBV._PHARMACISTBLIN = _GBV.views.getView("PHARMACISTBLIN");
			}
			return _GBV._PHARMACISTBLIN;
			
		}
	}
	public static View PHARMACISTHAND
	{
		get
		{
			if (_GBV._PHARMACISTHAND == null)
			{
				_GBV._PHARMACISTHAND = _GBV.views.getView("PHARMACISTHAND");
			}
			return _GBV._PHARMACISTHAND;
			
		}
	}
	public static View PHARMACISTTALK
	{
		get
		{
			if (_GBV._PHARMACISTTALK == null)
			{
				_GBV._PHARMACISTTALK = _GBV.views.getView("PHARMACISTTALK");
			}
			return _GBV._PHARMACISTTALK;
			
		}
	}
	public static View PHARMBOOSTALK
	{
		get
		{
			if (_GBV._PHARMBOOSTALK == null)
			{
				_GBV._PHARMBOOSTALK = _GBV.views.getView("PHARMBOOSTALK");
			}
			return _GBV._PHARMBOOSTALK;
			
		}
	}
	public static View PHARMGETBOOST
	{
		get
		{
			if (_GBV._PHARMGETBOOST == null)
			{
				_GBV._PHARMGETBOOST = _GBV.views.getView("PHARMGETBOOST");
			}
			return _GBV._PHARMGETBOOST;
			
		}
	}
	public static View PHARMGIVECASH
	{
		get
		{
			if (_GBV._PHARMGIVECASH == null)
			{
				_GBV._PHARMGIVECASH = _GBV.views.getView("PHARMGIVECASH");
			}
			return _GBV._PHARMGIVECASH;
			
		}
	}
	public static View PHARMTAKEHERB
	{
		get
		{
			if (_GBV._PHARMTAKEHERB == null)
			{
				_GBV._PHARMTAKEHERB = _GBV.views.getView("PHARMTAKEHERB");
			}
			return _GBV._PHARMTAKEHERB;
			
		}
	}
	public static View PHARMTAKTOOTH
	{
		get
		{
			if (_GBV._PHARMTAKTOOTH == null)
			{
				_GBV._PHARMTAKTOOTH = _GBV.views.getView("PHARMTAKTOOTH");
			}
			return _GBV._PHARMTAKTOOTH;
			
		}
	}
	/// <summary>
	/// PHOTOGEXITCAM, like every PHOTOG property, keeps its result on _GBV. These getters
	/// themselves hold no per-instance state on GBV.
	/// </summary>
	public static View PHOTOGEXITCAM
	{
		get
		{
			if (_GBV._PHOTOGEXITCAM == null)
			{
				_GBV._PHOTOGEXITCAM = _GBV.views.getView("PHOTOGEXITCAM");
			}
			return _GBV._PHOTOGEXITCAM;
			
		}
	}
	public static View PHOTOGFLASH
	{
		get
		{
			if (_GBV._PHOTOGFLASH == null)
			{
				_GBV._PHOTOGFLASH = _GBV.views.getView("PHOTOGFLASH");
			}
			return _GBV._PHOTOGFLASH;
			
		}
	}
	public static View PHOTOGSCRABBLE
	{
		get
		{
			if (_GBV._PHOTOGSCRABBLE == null)
			{
				_GBV._PHOTOGSCRABBLE = _GBV.views.getView("PHOTOGSCRABBLE");
			}
			return _GBV._PHOTOGSCRABBLE;
			
		}
	}
	public static View PHOTOGSTAND
	{
		get
		{
			if (_GBV._PHOTOGSTAND == null)
			{
				_GBV._PHOTOGSTAND = _GBV.views.getView("PHOTOGSTAND");
			}
			return _GBV._PHOTOGSTAND;
			
		}
	}
	public static View PHOTOGTALK
	{
		get
		{
			if (_GBV._PHOTOGTALK == null)
			{
				_GBV._PHOTOGTALK = _GBV.views.getView("PHOTOGTALK");
			}
			return _GBV._PHOTOGTALK;
			
		}
	}
	public static View PHOTOGTALKCAM
	{
		get
		{
			if (_GBV._PHOTOGTALKCAM == null)
			{
				_GBV._PHOTOGTALKCAM = _GBV.views.getView("PHOTOGTALKCAM");
			}
			return _GBV._PHOTOGTALKCAM;
			
		}
	}
	public static View PHOTOGUSECAM
	{
		get
		{
			if (_GBV._PHOTOGUSECAM == null)
			{
				_GBV._PHOTOGUSECAM = _GBV.views.getView("PHOTOGUSECAM");
			}
			return _GBV._PHOTOGUSECAM;
			
		}
	}
	public static View PIANOPEEK
	{
		get
		{
			if (_GBV._PIANOPEEK == null)
			{
				_GBV._PIANOPEEK = _GBV.views.getView("PIANOPEEK");
			}
			return _GBV._PIANOPEEK;
			
		}
	}
	public static View PIANOPEEKIDLE
	{
		get
		{
			if (_GBV._PIANOPEEKIDLE == null)
			{
				_GBV._PIANOPEEKIDLE = _GBV.views.getView("PIANOPEEKIDLE");
			}
			return _GBV._PIANOPEEKIDLE;
			
		}
	}
	public static View PIANOPEEKTALK
	{
		get
		{
			if (_GBV._PIANOPEEKTALK == null)
			{
				_GBV._PIANOPEEKTALK = _GBV.views.getView("PIANOPEEKTALK");
			}
			return _GBV._PIANOPEEKTALK;
			
		}
	}
	/// <summary>
	/// Key lengths vary, for example 14 characters in PIANOPLAYERPLA. Each getter passes its string
	/// unchanged.
	/// </summary>
	public static View PIANOPLAYERPLA
	{
		get
		{
			if (_GBV._PIANOPLAYERPLA == null)
			{
				_GBV._PIANOPLAYERPLA = _GBV.views.getView("PIANOPLAYERPLA");
			}
			return _GBV._PIANOPLAYERPLA;
			
		}
	}
	public static View PIANOPLAYERTAL
	{
		get
		{
			if (_GBV._PIANOPLAYERTAL == null)
			{
				_GBV._PIANOPLAYERTAL = _GBV.views.getView("PIANOPLAYERTAL");
			}
			return _GBV._PIANOPLAYERTAL;
			
		}
	}
	public static View POINTFINGER
	{
		get
		{
			if (_GBV._POINTFINGER == null)
			{
				_GBV._POINTFINGER = _GBV.views.getView("POINTFINGER");
			}
			return _GBV._POINTFINGER;
			
		}
	}
	/// <summary>
	/// PRISONERGETBOTTLE has a 17-character key, compared with 14 for PIANOPLAYERPLA, and both go
	/// through the same call.
	/// </summary>
	public static View PRISONERGETBOTTLE
	{
		get
		{
			if (_GBV._PRISONERGETBOTTLE == null)
			{
				_GBV._PRISONERGETBOTTLE = _GBV.views.getView("PRISONERGETBOTTLE");
			}
			return _GBV._PRISONERGETBOTTLE;
			
		}
	}
	public static View PRISONERPOCKET
	{
		get
		{
			if (_GBV._PRISONERPOCKET == null)
			{
				_GBV._PRISONERPOCKET = _GBV.views.getView("PRISONERPOCKET");
			}
			return _GBV._PRISONERPOCKET;
			
		}
	}
	public static View PRISONERSTAND
	{
		get
		{
			if (_GBV._PRISONERSTAND == null)
			{
				_GBV._PRISONERSTAND = _GBV.views.getView("PRISONERSTAND");
			}
			return _GBV._PRISONERSTAND;
			
		}
	}
	public static View PRISONERTALK
	{
		get
		{
			if (_GBV._PRISONERTALK == null)
			{
				_GBV._PRISONERTALK = _GBV.views.getView("PRISONERTALK");
			}
			return _GBV._PRISONERTALK;
			
		}
	}
	public static View PRISONERWATCHTALK
	{
		get
		{
			if (_GBV._PRISONERWATCHTALK == null)
			{
				_GBV._PRISONERWATCHTALK = _GBV.views.getView("PRISONERWATCHTALK");
			}
			return _GBV._PRISONERWATCHTALK;
			
		}
	}
	/// <summary>
	/// PRISOUSEBOTTLE uses a key that does not start with PRISONER. Grouping by prefix plays no
	/// part in lookup, so the string must be copied exactly.
	/// </summary>
	public static View PRISOUSEBOTTLE
	{
		get
		{
			if (_GBV._PRISOUSEBOTTLE == null)
			{
				_GBV._PRISOUSEBOTTLE = _GBV.views.getView("PRISOUSEBOTTLE");
			}
			return _GBV._PRISOUSEBOTTLE;
			
		}
	}
	/// <summary>
	/// PUDDLE shows that any name registered in views can be exposed this way, with one field and
	/// one getter per name.
	/// </summary>
	public static View PUDDLE
	{
		get
		{
			if (_GBV._PUDDLE == null)
			{
				_GBV._PUDDLE = _GBV.views.getView("PUDDLE");
			}
			return _GBV._PUDDLE;
			
		}
	}
	public static View REPORTERBUSY
	{
		get
		{
			if (_GBV._REPORTERBUSY == null)
			{
				_GBV._REPORTERBUSY = _GBV.views.getView("REPORTERBUSY");
			}
			return _GBV._REPORTERBUSY;
			
		}
	}
	/// <summary>
	/// REPORTERFLASH is the last entry. A new view added after it needs the same three pieces: a
	/// field on _GBV, this getter shape and an exact key.
	/// </summary>
	public static View REPORTERFLASH
	{
		get
		{
			if (_GBV._REPORTERFLASH == null)
			{
				// The assignment happens only on a cache miss. Once it succeeds, REPORTERFLASH
				// reads never touch views again.
				_GBV._REPORTERFLASH = _GBV.views.getView("REPORTERFLASH");
			}
			return _GBV._REPORTERFLASH;
			
		}
	}
}
