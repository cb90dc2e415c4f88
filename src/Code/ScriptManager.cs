/*
 * Runs a frame-driven queue of scripted calls. Each entry names a method, the GameObject to
 * broadcast it to, a parameter list, and blocking and while-function flags, all kept in parallel
 * lists at the same index. addScriptEvent and addScriptEventWhileFunction enqueue entries.
 * UpdateScriptManager, called once per update, fires leading non-blocking entries at once, then
 * starts the first blocking one and holds it at the head until stopBlocking names its actor. Calls
 * made while room hooks or a while-function run go to a second instant queue, which is drained in
 * the same update, and CancelScripts only raises a flag that the next update acts on.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScriptManager : MonoBehaviour
{

	/// <summary>
	/// Main queue: the five script lists are parallel, so every add and every removal must touch
	/// all five at the same index; skipping one shifts the actor, parameters and flags of every
	/// later entry.
	/// </summary>
	public List<string> scriptQueue = new List<string>();
	public List<string> scriptActor = new List<string>();
	
	public List<bool> scriptBlocking = new List<bool>();
	public List<bool> scriptWhileFunction = new List<bool>();
	
	public List<List<string>> scriptParams = new List<List<string>>();
	
	/// <summary>
	/// Instant queue, filled only by addScriptEvent while _RepeatedlyExecute or _whileFuncs is set;
	/// its blocking flags are always added as false, so each drain in UpdateScriptManager runs
	/// every entry in it.
	/// </summary>
	public List<string> _instantscriptQueue = new List<string>();
	public List<string> _instantscriptActor = new List<string>();
	public List<bool> _instantscriptBlocking = new List<bool>();
	public List<bool> _instantscriptWhileFunction = new List<bool>();
	public List<List<string>> _instantscriptParams = new List<List<string>>();
	
	/// <summary>
	/// When set, the next addScriptEvent (any actor with the three-argument overload, only cEgo
	/// with the four-argument one) stops cEgo and requests a cancel; it is cleared only when the
	/// cancel pass reaches an EndMovePlayer entry.
	/// </summary>
	public bool _halfBlocking = false;
	
	/// <summary>
	/// Set by stopBlocking, or when a started blocking entry had no target; the next check in
	/// UpdateScriptManager removes the head entry and clears this and _functionStarted.
	/// </summary>
	public bool _functionReady;
	/// <summary>
	/// True while the head blocking entry has been broadcast and is waiting to finish; false lets
	/// UpdateScriptManager start the next entries.
	/// </summary>
	public bool _functionStarted;
	public bool _blocking = false;
	
	/// <summary>
	/// Raised by CancelScripts and consumed by the cancel pass in UpdateScriptManager.
	/// </summary>
	public bool _cancel = false;
	public bool _skip = false;
	
	protected List<string> _dummyParam = new List<string>();
	
	public bool _insideCutscene = false;
	
	/// <summary>
	/// True only while UpdateScriptManager broadcasts room hooks; addScriptEvent then appends to
	/// the instant queue and stopBlocking is ignored.
	/// </summary>
	public bool _RepeatedlyExecute = false;
	/// <summary>
	/// True only while a while-function head entry is re-broadcast; addScriptEvent then inserts at
	/// the front of the instant queue, so the latest call runs first.
	/// </summary>
	public bool _whileFuncs = false;
	
	/// <summary>
	/// When set, addScriptEvent puts the new entry at the head of the main queue instead of the
	/// tail; addScriptEventWhileFunction ignores it.
	/// </summary>
	public bool _addToFrontOfStack = false;
	
	/// <summary>
	/// Shared instance, set by the first DirtyStart call; later calls leave it unchanged.
	/// </summary>
	public static ScriptManager _sm;
	
	public void DirtyStart()
	{
		if(_sm == null)
		{
			_sm = this;
		}
	}
	
	public void SendEvent(string event_name)
	{
		// Looks up the object named Rooms on every call and broadcasts to it and all its children.
		GameObject.Find("Rooms").BroadcastMessage(event_name);
	}
	
	/// <summary>
	/// Finishes the running blocking entry: only when the head entry's actor equals actorName does
	/// it set _functionReady, and the entry is removed on the next UpdateScriptManager call. A
	/// mismatched name or an empty queue leaves the queue waiting, and calls made from room hooks
	/// are dropped.
	/// </summary>
	public void stopBlocking(string actorName)
	{
		if(_RepeatedlyExecute)
		{
			return;
		}
		else
		{
			if(scriptActor.Count > 0)
			{
				if(scriptActor[0] == actorName)
				{
					_functionReady = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Clears only the main queue; the instant queue and the flags are kept, and
	/// UpdateScriptManager resets _functionStarted on its next call because the queue is empty.
	/// </summary>
	public void EmptyScripts()
	{
		scriptQueue.Clear();
		scriptActor.Clear();
		scriptParams.Clear();
		scriptBlocking.Clear();
		scriptWhileFunction.Clear();
	}
	
	public void addScriptEvent(string _function, string _scriptActor, List<string> _scriptParams, bool blocking)
	{
		if(!_RepeatedlyExecute && !_whileFuncs)
		{
			// Example: the queue holds a walk ending in EndMovePlayer and _halfBlocking is set.
			// Adding a cEgo call appends it after EndMovePlayer, and the next update discards the
			// walk through EndMovePlayer while the new call survives. With _addToFrontOfStack set,
			// the new entry is inserted first and is discarded along with the walk.
			if(_halfBlocking && _scriptActor == "cEgo")
            {
                GBV.cEgo.StopMoving(_dummyParam);
				CancelScripts();
			}
			
			if(!_addToFrontOfStack)
			{
				scriptQueue.Add(_function);
				scriptActor.Add(_scriptActor);
				scriptParams.Add(_scriptParams);
				scriptBlocking.Add(blocking);
				scriptWhileFunction.Add(false);
			}
			else
			{
				scriptQueue.Insert(0, _function);
				scriptActor.Insert(0,_scriptActor);
				scriptParams.Insert(0, _scriptParams);
				scriptBlocking.Insert(0, blocking);
				scriptWhileFunction.Insert(0, false);
			}
		}
		else if(_RepeatedlyExecute)
		{
			// Called from a room hook: appended to the instant queue as non-blocking, so it runs
			// during the same update whatever blocking was asked for.
			_instantscriptQueue.Add(_function);
			_instantscriptActor.Add(_scriptActor);
			_instantscriptParams.Add(_scriptParams);
			_instantscriptBlocking.Add(false);
			_instantscriptWhileFunction.Add(false);
		}
		else
		{
			// Called from inside a while-function: inserted at the head of the instant queue.
			_instantscriptQueue.Insert(0, _function);
			_instantscriptActor.Insert(0, _scriptActor);
			_instantscriptParams.Insert(0, _scriptParams);
			_instantscriptBlocking.Insert(0, false);
			_instantscriptWhileFunction.Insert(0, false);
		}
	}
	
	/// <summary>
	/// Same routing as the four-argument overload, except the entry is always non-blocking and
	/// _halfBlocking cancels for any actor, not only cEgo.
	/// </summary>
	public void addScriptEvent(string _function, string _scriptActor, List<string> _scriptParams)
	{
		if(!_RepeatedlyExecute && !_whileFuncs)
		{
			if(_halfBlocking)
            {
                GBV.cEgo.StopMoving(_dummyParam);
				CancelScripts();
			}
			
			if(!_addToFrontOfStack)
			{
				scriptQueue.Add(_function);
				scriptActor.Add(_scriptActor);
				scriptParams.Add(_scriptParams);
				scriptBlocking.Add(false);
				scriptWhileFunction.Add(false);
			}
			else
			{
				scriptQueue.Insert(0, _function);
				scriptActor.Insert(0, _scriptActor);
				scriptParams.Insert(0, _scriptParams);
				scriptBlocking.Insert(0, false);
				scriptWhileFunction.Insert(0, false);
			}
		}
		else if(_RepeatedlyExecute)
		{
			_instantscriptQueue.Add(_function);
			_instantscriptActor.Add(_scriptActor);
			_instantscriptParams.Add(_scriptParams);
			_instantscriptBlocking.Add(false);
			_instantscriptWhileFunction.Add(false);
		}
		else
		{
			_instantscriptQueue.Insert(0, _function);
			_instantscriptActor.Insert(0, _scriptActor);
			_instantscriptParams.Insert(0, _scriptParams);
			_instantscriptBlocking.Insert(0, false);
			_instantscriptWhileFunction.Insert(0, false);
		}
	}
	
	/// <summary>
	/// Always goes to the tail of the main queue, ignoring _addToFrontOfStack and the hook flags.
	/// It is marked blocking, and while it sits at the head its method is broadcast again on every
	/// update until stopBlocking names its actor.
	/// </summary>
	public void addScriptEventWhileFunction(string _function, string _scriptActor, List<string> _scriptParams)
	{
		scriptQueue.Add(_function);
		scriptActor.Add(_scriptActor);
		scriptParams.Add(_scriptParams);
		scriptBlocking.Add(true);
		scriptWhileFunction.Add(true);
	}
	
	/// <summary>
	/// Only sets the flag; nothing is removed until UpdateScriptManager next runs.
	/// </summary>
	public void CancelScripts()
	{
		_cancel = true;
	}
	
	/// <summary>
	/// Always returns true, and does nothing until MainScript.romStart is set. Order matters: the
	/// always-run room hook, the instant queue, the cancel pass, starting then finishing the main
	/// head entry, the per-frame room hook or while-function, then a second instant drain for calls
	/// those hooks queued.
	/// </summary>
	public bool UpdateScriptManager ()
	{
        if (!MainScript.romStart)
        {
            return true;
        }

        // repeatedly_execute_always runs only when no fade is in progress; _RepeatedlyExecute is
        // set around it so any calls it makes go to the instant queue.
        if (!MainScript.instance._fToB.fadeIn && !MainScript.instance._fToB.wait && !MainScript.instance._fToB.fadeOut)
        {
            _RepeatedlyExecute = true;
            GameObject.Find("Rooms").GetComponent<RoomManager>().getCurrentRoom().BroadcastMessage("repeatedly_execute_always", SendMessageOptions.DontRequireReceiver);
            _RepeatedlyExecute = false;
        }
		
		if(_instantscriptQueue.Count > 0)
		{
			while(_instantscriptBlocking[0] == false)
			{
				GameObject go = GameObject.Find(_instantscriptActor[0]);
                if (go != null)
                {
                    go.BroadcastMessage(_instantscriptQueue[0], _instantscriptParams[0]);
                }
                else
                    Debug.LogError("GoActor == null");
				
				_instantscriptQueue.RemoveAt(0);
				_instantscriptActor.RemoveAt(0);
				_instantscriptBlocking.RemoveAt(0);
				_instantscriptParams.RemoveAt(0);
				_instantscriptWhileFunction.RemoveAt(0);
				
				// Stops once the list is empty, since the loop test would otherwise index an empty
				// list.
				if(_instantscriptBlocking.Count == 0)
				{
					break;
				}
			}
		}
		
		if(_cancel == true)
		{
			// Discards main entries from the head up to and including the first EndMovePlayer,
			// then clears the cancel and half-blocking state. If there is none, the whole queue is
			// emptied and _cancel stays set, so the next update discards again.
			while(scriptQueue.Count > 0)
			{
				if(scriptQueue[0] == "EndMovePlayer")
				{
					scriptQueue.RemoveAt(0);
					scriptActor.RemoveAt(0);
					scriptBlocking.RemoveAt(0);
					scriptParams.RemoveAt(0);
					scriptWhileFunction.RemoveAt(0);
					
					_halfBlocking = false;
					
					_functionReady = false;
					_functionStarted = false;
					
					_cancel = false;
					
					break;
				}
				else
				{
					scriptQueue.RemoveAt(0);
					scriptActor.RemoveAt(0);
					scriptBlocking.RemoveAt(0);
					scriptParams.RemoveAt(0);
					scriptWhileFunction.RemoveAt(0);
				}
			}
		}
		
		// An empty queue means nothing is running, so the cursor timer is switched off.
		if(scriptQueue.Count == 0)
		{
			_functionStarted = false;
            MainScript.instance._cursorTimerEnabled = false;
		}
		
		if(!_functionStarted)
		{
			bool foundBlocking = false;
			if(scriptQueue.Count > 0)
			{
				GameObject go;
				// Fires every leading non-blocking entry in this one update. If an actor is not
				// found and its name is one CheckCharacters lists, Find is tried once more;
				// otherwise the entry is logged and dropped. Despite its name, foundBlocking
				// becomes true only when this loop empties the queue.
				while(scriptBlocking[0] == false)
				{
                    MainScript.instance._cursorTimerEnabled = false;
                    go = GameObject.Find(scriptActor[0]);
                    if(go == null && CheckCharacters())
                    {
                        go = GameObject.Find(scriptActor[0]);
                    }
                    if(go != null)
                    {
					    go.BroadcastMessage(scriptQueue[0], scriptParams[0]);
                    }
					else 
                    {
                        Debug.LogError("GoActor == null "+scriptActor[0]);
					}
					
					scriptQueue.RemoveAt(0);
					scriptActor.RemoveAt(0);
					scriptBlocking.RemoveAt(0);
					scriptParams.RemoveAt(0);
					scriptWhileFunction.RemoveAt(0);
					
					if(scriptBlocking.Count == 0)
					{
						foundBlocking = true;
						break;
					}
				}
				
				// The head is now a blocking entry, so it is broadcast once and marked started.
				// room_22_inventory_closeup is also looked up through GBV when Find fails. With no
				// target at all, _functionReady is set so the entry is removed below in this same
				// call instead of waiting.
				if(foundBlocking == false)
				{
                    if (GameObject.Find(scriptActor[0]) != null)
                    {
                        go = GameObject.Find(scriptActor[0]);
                        go.BroadcastMessage(scriptQueue[0], scriptParams[0]);
                    }
				    else 
					{
						go = null;
						if(scriptActor[0] == "room_22_inventory_closeup")
						{

							go = GBV._GBV._rm._inventoryCloseUp;
						}
						if(go != null)
						{
							go.BroadcastMessage(scriptQueue[0], scriptParams[0]);
						}
					}
					
					_functionReady = (go == null);
					_functionStarted = true;
                    MainScript.instance._cursorTimerEnabled = true;
				}
				
			}
		}
		
		// Finishes the head entry, flagged by stopBlocking or by a missing target above.
		if(_functionReady == true)
		{
			_functionStarted = false;
			_functionReady = false;
			
			if(scriptQueue.Count > 0)
			{
				scriptQueue.RemoveAt(0);
				scriptActor.RemoveAt(0);
				scriptBlocking.RemoveAt(0);
				scriptParams.RemoveAt(0);
				scriptWhileFunction.RemoveAt(0);
			}
		}
		else
		{
			GameObject go2;
			
			if(scriptQueue.Count > 0)
			{
				// A while-function head is broadcast again on every update until it finishes; on
				// the update that starts it, it is therefore called twice, once above and once
				// here.
				if(scriptWhileFunction[0] == true)
				{
				    _whileFuncs = true;
					go2 = GameObject.Find(scriptActor[0]);
					if(go2 != null)
						go2.BroadcastMessage(scriptQueue[0], scriptParams[0]);
					_whileFuncs = false;
				}
				else if(scriptBlocking.Count > 0)
				{
					// room_RepExec runs only when the head entry is non-blocking; while a blocking
					// entry waits, it is skipped.
					if(scriptBlocking[0] == false)
					{
						_RepeatedlyExecute = true;
						GameObject.Find("Rooms").GetComponent<RoomManager>().getCurrentRoom().BroadcastMessage("room_RepExec", SendMessageOptions.DontRequireReceiver);
						_RepeatedlyExecute = false;
					}
				}
				else
				{
					_RepeatedlyExecute = true;
					GameObject.Find("Rooms").GetComponent<RoomManager>().getCurrentRoom().BroadcastMessage("room_RepExec", SendMessageOptions.DontRequireReceiver);
					_RepeatedlyExecute = false;
				}
            }
            else
            {
                // With an empty queue, the per-frame room hook runs on every update.
                _RepeatedlyExecute = true;
                GameObject.Find("Rooms").GetComponent<RoomManager>().getCurrentRoom().BroadcastMessage("room_RepExec", SendMessageOptions.DontRequireReceiver);
                _RepeatedlyExecute = false;
            }
			
			// Second drain, so calls queued by the room hooks or the while-function run in this
			// same update.
			if(_instantscriptQueue.Count > 0)
			{
				while(_instantscriptBlocking[0] == false)
				{
					go2 = GameObject.Find(_instantscriptActor[0]);
	                if (go2 != null)
	                {
						go2.BroadcastMessage(_instantscriptQueue[0], _instantscriptParams[0]);
	                }
	                else
	                    Debug.LogError("GoActor == null");
					
					_instantscriptQueue.RemoveAt(0);
					_instantscriptActor.RemoveAt(0);
					_instantscriptBlocking.RemoveAt(0);
					_instantscriptParams.RemoveAt(0);
					_instantscriptWhileFunction.RemoveAt(0);
					
					if(_instantscriptBlocking.Count == 0)
					{
						break;
					}
				}
			}
		}
		
		return true;
	}
	/// <summary>
	/// Returns true when the head actor's name is one of the characters listed here, logging that
	/// character's Visible value first; any other name returns false. Reads scriptActor[0], so the
	/// main queue must not be empty.
	/// </summary>
	private bool CheckCharacters()
	{
		if(scriptActor[0] == "cDman")
		{
			Debug.Log(GBV.cDman.Visible);
			return true;
		}
		else if(scriptActor[0] == "cPianoplayer")
		{
			Debug.Log(GBV.cPianoplayer.Visible);
			return true;
		}
		else if(scriptActor[0] == "cLance")
		{
			Debug.Log(GBV.cLance.Visible);
			return true;
		}
		else if(scriptActor[0] == "cMeanie")
		{
			Debug.Log(GBV.cMeanie.Visible);
			return true;
		}
		else if(scriptActor[0] == "cAngryfella")
		{
			Debug.Log(GBV.cAngryfella.Visible);
			return true;
		}
		else if(scriptActor[0] == "cBartend")
		{
			Debug.Log(GBV.cBartend.Visible);
			return true;
		}
		else if(scriptActor[0] == "cPharm")
		{
			Debug.Log(GBV.cPharm.Visible);
			return true;
		}
		else if(scriptActor[0] == "cDoggie")
		{
			Debug.Log(GBV.cDoggie.Visible);
			return true;
		}
		else if(scriptActor[0] == "cFish1")
		{
			Debug.Log(GBV.cFish1.Visible);
			return true;
		}
		else if(scriptActor[0] == "cFish2")
		{
			Debug.Log(GBV.cFish2.Visible);
			return true;
		}
		else if(scriptActor[0] == "cFish3")
		{
			Debug.Log(GBV.cFish3.Visible);
			return true;
		}
		else if(scriptActor[0] == "cFish4")
		{
			Debug.Log(GBV.cFish4.Visible);
			return true;
		}
		else if(scriptActor[0] == "cFish5")
		{
			Debug.Log(GBV.cFish5.Visible);
			return true;
		}
		else if(scriptActor[0] == "cFish6")
		{
			Debug.Log(GBV.cFish6.Visible);
			return true;
		}
		else if(scriptActor[0] == "cBubble1")
		{
			Debug.Log(GBV.cBubble1.Visible);
			return true;
		}
		else if(scriptActor[0] == "cBubble2")
		{
			Debug.Log(GBV.cBubble2.Visible);
			return true;
		}
		else if(scriptActor[0] == "cBubble3")
		{
			Debug.Log(GBV.cBubble3.Visible);
			return true;
		}
		else if(scriptActor[0] == "cBubble4")
		{
			Debug.Log(GBV.cBubble4.Visible);
			return true;
		}
		else if(scriptActor[0] == "cCat")
		{
			Debug.Log(GBV.cCat.Visible);
			return true;
		}
		else if(scriptActor[0] == "cSheriff")
		{
			Debug.Log(GBV.cSheriff.Visible);
			return true;
		}
		else if(scriptActor[0] == "cBeggar")
		{
			Debug.Log(GBV.cBeggar.Visible);
			return true;
		}
		else if(scriptActor[0] == "cPsst")
		{
			Debug.Log(GBV.cPsst.Visible);
			return true;
		}
		else if(scriptActor[0] == "cMartha")
		{
			Debug.Log(GBV.cMartha.Visible);
			return true;
		}
		else if(scriptActor[0] == "cRoom1")
		{
			Debug.Log(GBV.cRoom1.Visible);
			return true;
		}
		else if(scriptActor[0] == "cWildbill")
		{
			Debug.Log(GBV.cWildbill.Visible);
			return true;
		}
		else if(scriptActor[0] == "cMirrorfester")
		{
			Debug.Log(GBV.cMirrorfester.Visible);
			return true;
		}
		else if(scriptActor[0] == "cTweed")
		{
			Debug.Log(GBV.cTweed.Visible);
			return true;
		}
		else if(scriptActor[0] == "cGeneral")
		{
			Debug.Log(GBV.cGeneral.Visible);
			return true;
		}
		else if(scriptActor[0] == "cPrisoner")
		{
			Debug.Log(GBV.cPrisoner.Visible);
			return true;
		}
		else if(scriptActor[0] == "cFestersdog")
		{
			Debug.Log(GBV.cFestersdog.Visible);
			return true;
		}
		else if(scriptActor[0] == "cCredits")
		{
			Debug.Log(GBV.cCredits.Visible);
			return true;
		}
		else if(scriptActor[0] == "cFtalk")
		{
			Debug.Log(GBV.cFtalk.Visible);
			return true;
		}
		else if(scriptActor[0] == "cBoot")
		{
			Debug.Log(GBV.cBoot.Visible);
			return true;
		}
		else if(scriptActor[0] == "cBigfester")
		{
			Debug.Log(GBV.cBigfester.Visible);
			return true;
		}
		else if(scriptActor[0] == "cBottlemachine")
		{
			Debug.Log(GBV.cBottlemachine.Visible);
			return true;
		}
		else if(scriptActor[0] == "cPaperboy")
		{
			Debug.Log(GBV.cPaperboy.Visible);
			return true;
		}
		else if(scriptActor[0] == "cMother")
		{
			Debug.Log(GBV.cMother.Visible);
			return true;
		}
		else if(scriptActor[0] == "cBankBoy")
		{
			Debug.Log(GBV.cBankBoy.Visible);
			return true;
		}
		else if(scriptActor[0] == "cBankClerk")
		{
			Debug.Log(GBV.cBankClerk.Visible);
			return true;
		}
		else if(scriptActor[0] == "cBossRobber")
		{
			Debug.Log(GBV.cBossRobber.Visible);
			return true;
		}
		else if(scriptActor[0] == "cFatRobber")
		{
			Debug.Log(GBV.cFatRobber.Visible);
			return true;
		}
		else if(scriptActor[0] == "cToughRobber")
		{
			Debug.Log(GBV.cToughRobber.Visible);
			return true;
		}
		else if(scriptActor[0] == "cRobbers")
		{
			Debug.Log(GBV.cRobbers.Visible);
			return true;
		}
		else if(scriptActor[0] == "cReporter")
		{
			Debug.Log(GBV.cReporter.Visible);
			return true;
		}
		else if(scriptActor[0] == "cPhotog")
		{
			Debug.Log(GBV.cPhotog.Visible);
			return true;
		}
		else if(scriptActor[0] == "cClown")
		{
			Debug.Log(GBV.cClown.Visible);
			return true;
		}
		else if(scriptActor[0] == "cFesterMartha")
		{
			Debug.Log(GBV.cFesterMartha.Visible);
			return true;
		}
		else if(scriptActor[0] == "cMarthaOutro")
		{
			Debug.Log(GBV.cMarthaOutro.Visible);
			return true;
		}
		else if(scriptActor[0] == "cCamera")
		{
			Debug.Log(GBV.cCamera.Visible);
			return true;
		}
		else if(scriptActor[0] == "cBud")
		{
			Debug.Log(GBV.cBud.Visible);
			return true;
		}
		else if(scriptActor[0] == "cGhost")
		{
			Debug.Log(GBV.cGhost.Visible);
			return true;
		}
		else if(scriptActor[0] == "cPianoPlayerPeek")
		{
			Debug.Log(GBV.cPianoPlayerPeek.Visible);
			return true;
		}
		return false;
	}
}
