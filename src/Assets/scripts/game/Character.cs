/*
 * Drives one adventure-game character as a Unity component: its position, walking, speech bubbles,
 * animation views, region and room-edge reactions, scaling and save data. Most actions come in
 * pairs. A typed overload queues a named event with string parameters on ScriptManager._sm, and
 * the List<string> overload of the same name carries the action out, often releasing a blocking
 * entry at the head of the script queue when it finishes. Each frame UpdateCall runs updatePlayer
 * or updateCharacter, which take one walk, speech and redraw step whenever the accumulated time
 * passes the current animation delay. DirtyStart must run first, because it loads saved state,
 * fills _rm and turns view IDs into View objects.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// character class
/// </summary>
public class Character : BaseObjectClass
{
    /// <summary>
    /// States that decide which view is drawn: Walking uses the normal view, Speaking the speech
    /// view, and Idle the normal view until the idle timer reaches _idleCounter, then the idle
    /// view. setVariables restores the state from a saved integer, mapping 0 to Idle, 2 to Speaking
    /// and anything else to Walking.
    /// </summary>
    public enum CharacterStates
    {
        Idle,
        Walking,
        Speaking
    }

    /// <summary>
    /// The turning code in this class passes only Down, Left, Right and Up. Their positions 0 to 3
    /// match the AnimationLoopID values that staticFaceTo compares against: 0 down, 1 left, 2
    /// right, 3 up.
    /// </summary>
    public enum CharacterDirection
    {
        Down,
        Left,
        Right,
        Up,
        RightDown,
        RightUp,
        LeftDown,
        LeftUp
    }

    #region CharacterSettings

    /// <summary>
    /// View objects that DirtyStart resolves from the matching *ViewID fields. _currentView is the
    /// view forced by LockView or LockViewFrame, and it is chosen for drawing only while _lockView
    /// is set.
    /// </summary>
    public View _IdleView;
    public View _NormalView;
    public View _SpeechView;
    public View _currentView;

    /// <summary>
    /// Integer view IDs from the editor or from a save. DirtyStart looks up each non-zero ID in the
    /// Views component, so 0 means no view and leaves the View field untouched.
    /// </summary>
    public int _IdleViewID;
    public int _NormalViewID;
    public int _SpeechViewID;
    public int _currentViewID;

    /// <summary>
    /// LastCharacterState is copied from CharacterState at the end of every animation step in the
    /// two update functions.
    /// </summary>
    public CharacterStates CharacterState;
    public CharacterStates LastCharacterState;
    /// <summary>
    /// mouseOver reports no hit for a character that is not Clickable, whatever is under the
    /// cursor.
    /// </summary>
    public bool Clickable;

    public int Id;
    public string RealName;
    public string scriptName;
    /// <summary>
    /// DirtyStart applies the start values only when no saved state was loaded. StartY uses the
    /// same downward-positive Y as the Y property, so the transform receives -StartY.
    /// </summary>
    public int StartingRoom;
    public int StartX;
    public int StartY;

    #endregion

    #region ObjectSettings

    #region Character_Editor_Var

    /// <summary>
    /// _CharacterTalking marks a foreground Say timed by SpeechTimer, and _CharacterSayBackground
    /// marks background speech timed by _bgsSpeechTimer. UpdateCharacterSpeech clears each flag
    /// once its timer is off.
    /// </summary>
    public bool _CharacterTalking;
    public bool _CharacterSayBackground;
    public bool AdjustSpeedWithScaling = false;
    public bool MovementLinkedToAnimation;
    /// <summary>
    /// Walk step sizes in pixels, applied before the per-area scale. The horizontal-only segments
    /// in WalkAnyWhereCanSee use one less than these values. SetWalkSpeed changes both.
    /// </summary>
    public int MovementSpeedX;
    public int MovementSpeedY;
    public bool Solid;
    public bool TurnBeforeWalking;

    #endregion

    #region Character_GUI_Var

    /// <summary>
    /// MoveBubbleAboveCharacter adds this value to the character's y to lift the speech bubble, so
    /// it acts as a vertical offset. SetDialogueOffsetY writes here.
    /// </summary>
    public float dialogueOffsetX = 54;

    #endregion

    #endregion

    #region Region Var

    /// <summary>
    /// overRegion holds the RegionID of the enabled region under the character, or 0 when there is
    /// none. UpdateRegions compares it on each step to send enter and walk-off messages. overLimit
    /// latches after a room-edge message so that message fires only once.
    /// </summary>
    public int overRegion;
    public bool overRegionOver;
    public bool overLimit;

    #endregion

    #region RouteVar

    /// <summary>
    /// This is the route used for the overall bulk of the pathfinding.
    /// </summary>
    public List<PathNode> _route = new List<PathNode>();
    private bool walkScriptDone = true;
    /// <summary>
    /// This is the ACTUAL route the thing will walk on. It includes a lot of extra degrees of movement. Starts at 1 to prevent any ugly snapping.
    /// </summary>
    private List<Vector2> _altroute = new List<Vector2>();

    #endregion

    #region Character_Internal_Var

    private int pathIndex; //pf counter - original code
    /// <summary>
    /// Set to the active room just before the player character changes room.
    /// </summary>
    public int PreviousRoom;
    #endregion

    #region Character_GUI_Var

    /// <summary>
    /// Horizontal offset of the speech bubble from the character's x. SetDialogueOffsetX writes it.
    /// </summary>
    public float dialogueOffsetXXX;
    /// <summary>
    /// False from RepositionSpeechBubble until MoveBubbleAboveCharacter has placed the bubble.
    /// While it is false and the countdown has run out, the update functions place the bubble at
    /// the start of their next call.
    /// </summary>
    public bool bubbleReturned;
    /// <summary>
    /// GUI skin that OnGUI applies before drawing the bubble text as a label.
    /// </summary>
    public GUISkin myHackSkin;
    /// <summary>
    /// aboutToRenderSpeech restarts at renderSpeechDelay and loses 1 on each animation step while
    /// speech is active. With the value 1, Say parks the bubble, the next step brings the count to
    /// 0, and the following update call places the bubble above the character.
    /// </summary>
    private int aboutToRenderSpeech = 1;
    private int renderSpeechDelay = 1;
    private float leftLimit = -145f;
    private float rightLimit = 153f;
    private Bounds MESH_SIZE;

    #endregion

    #region Character_Internal_Var

    /// <summary>
    /// Set when a walk starts, and cleared by StopMoving and at the end of a player walk.
    /// </summary>
    public bool _walkFunctionRunning; // walk state
    public bool _frameOverBounds; //internal
    /// <summary>
    /// Room the character is in. It is compared with RoomManager.ActiveRoom to decide whether the
    /// renderer is shown and whether mouseOver can report a hit.
    /// </summary>
    public int _currentRoomID; //current room id
    private RoomManager _rm; // roommanager ptr
    /// <summary>
    /// Gates both UpdateRegions and UpdateOverRoomLimits. UpdateOverRoomLimits clears it when it
    /// sends a room-edge message, which halts region and edge checks until it is set again.
    /// </summary>
    public bool _notJustEnteredRoom; //internal
    private bool _movePlayer; //internal
    /// <summary>
    /// While true, the locked _currentView takes priority over the state-based views when choosing
    /// what to draw, except during speech.
    /// </summary>
    public bool _lockView; // view lock
    public bool _animateIdle;
    /// <summary>
    /// stimerOn runs the foreground speech timer and _bgsTimerOn runs the background one. Both
    /// update functions advance the timers and end the speech when these are set.
    /// </summary>
    public bool stimerOn;
    public bool _bgsTimerOn;
    public bool _saybg;
    /// <summary>
    /// Index into _altroute of the next point to step to. It is reset to 0 when a walk ends or is
    /// stopped.
    /// </summary>
    private int _currentNode; // current used walkPath point
    private bool _move; // bool if we are walking
    /// <summary>
    /// True only for routes built from ObjectPathFinder nodes. On those routes each step calls
    /// calcMovementSpeed to turn the character toward the next point. Straight walks keep the
    /// facing that was set before they started.
    /// </summary>
    private bool _useRealRoutes;
    /// <summary>
    /// Loop given to LockViewFrame, or -1 when none. UnlockView copies it into AnimationLoopID so
    /// the character keeps facing that loop.
    /// </summary>
    private int _lockedloop = -1;
    /// <summary>
    /// Empty parameter list. It is passed to handler overloads called directly from this class and
    /// sent with events that take no parameters.
    /// </summary>
    private List<string> _dummyParam = new List<string>();

    #endregion

    #region Animation

    public bool Animating; // bool isAnimating
    /// <summary>
    /// Repeat style and play direction stored by the Animate handler from its fourth and fifth
    /// parameters. Both default to 0 when those parameters are absent.
    /// </summary>
    public int AnimationRepeat; //repeat style (repeat,repeat loop,once)
    public int AnimationDirection; // direction of animation > forward or backward
    public int AnimationLoopID; //current loop
    /// <summary>
    /// True when Animate was called with blocking parameter 0.
    /// </summary>
    public bool currentAnimationBlocking; // bool blocking animation
    /// <summary>
    /// Set before an immediate UpdateView that follows a view, loop or frame change, and cleared
    /// before the regular per-step UpdateView.
    /// </summary>
    public bool justSetView;
    public int frame; // current frame
    /// <summary>
    /// Reset to 0 by Say at the start of each foreground line.
    /// </summary>
    public int speechframe;

    #endregion

    #region ScriptParam-Timers

    //tick
    private float _tick;

    #endregion

    #region Effects

    /// <summary>
    /// Mesh data that UpdateView replaces with the visible View's arrays. mouseOver reads
    /// _vertices[0].y as the sprite's height above the origin and _vertices[1].x as its half width.
    /// </summary>
    private Vector3[] _vertices = new Vector3[4];
    private Vector2[] _uvs = new Vector2[4];
    private Int32[] _indices = new Int32[6];

    #endregion

    /// <summary>
    /// Base delay between animation steps, already multiplied by MainScript.basicTick. DirtyStart
    /// converts a whole-number value, and the AnimationSpeed setter converts its value.
    /// </summary>
    public float AnimationDelay; // animation delay
    /// <summary>
    /// Delay of the current Animate call, in the same units (delay × basicTick). It is used while
    /// Animating is set.
    /// </summary>
    private float _delay;
    /// <summary>
    /// Delay of the frame now showing. UpdateAnimationDelay fills it each call, and it is added to
    /// the base delay when choosing the step interval.
    /// </summary>
    public float currentFrameAnimationDelay;
    /// <summary>
    /// Target duration and elapsed time of background speech. When the elapsed time reaches the
    /// target, the update functions end the line.
    /// </summary>
    public float _bgsSpeechTimer;
    public float _bgsSpeechTicks;
    /// <summary>
    /// Target duration and elapsed time of foreground speech started by Say.
    /// </summary>
    private float SpeechTimer;
    private float SpeechTicks;
    /// <summary>
    /// Grows by MainScript._dt on every update call while the character is idle and below
    /// _idleCounter.
    /// </summary>
    public float _idleTicks;
    /// <summary>
    /// Delay between steps while speaking. DirtyStart replaces a whole-number value with 5 ×
    /// basicTick.
    /// </summary>
    public float SpeechAnimationDelay;
    /// <summary>
    /// Recomputed in UpdateView as the transform's y minus the frame's baseline, and -1 until the
    /// first view update. SetSolid and RemoveSolid use its negation as a pixel-table row.
    /// </summary>
    public int _realBaseline = -1;
    public int _Baseline;
    /// <summary>
    /// When true, UpdateView scales the character by _Scaling percent and skips walkable-area
    /// scaling.
    /// </summary>
    public bool _ManualScaling = false;
    public bool _Visible;
    public int _Scaling;
    public bool _IgnoreWalkbehinds;
    /// <summary>
    /// Idle delay in basicTick-scaled units, or -1 when no idle view is set. The idle view is shown
    /// once _idleTicks reaches this value.
    /// </summary>
    public float _idleCounter = -1;

    /// <summary>
    /// Holds the result of PlaySound for the last frame drawn. UpdateView calls PlaySound again
    /// only when the view returns a different frame.
    /// </summary>
    public Frame LastPlayedFrame;

    public bool _needsGetPixel;

    /// <summary>
    /// Text sprite that shows this character's speech. The Say family writes its text, UpdateCall
    /// enables it to match Visible, and OnDestroy destroys its game object.
    /// </summary>
    public exSpriteFont myExSpriteFont;

    #region Accesors

    /// <summary>
    /// Setting IdleView, NormalView or SpeechView queues an event instead of assigning the field.
    /// The getter keeps returning the old view until the queued event runs.
    /// </summary>
    public View IdleView
    {
        get { return _IdleView; }
        set { SetIdleView(value); }
    }

    public View NormalView
    {
        get { return _NormalView; }
        set { SetNormalView(value); }
    }

    public View SpeechView
    {
        get { return _SpeechView; }
        set { SetSpeechView(value); }
    }

    /// <summary>
    /// Unity calls this when the character is destroyed. The bubble font's own game object is
    /// destroyed with it.
    /// </summary>
    private void OnDestroy()
    {
        if(this.myExSpriteFont != null && this.myExSpriteFont.gameObject != null)
            Destroy(this.myExSpriteFont.gameObject);
       
    }
    /// <summary>
    /// Write-only properties that queue SetDialogueOffsetY and SetDialogueOffsetX. The Y value ends
    /// up in dialogueOffsetX and the X value in dialogueOffsetXXX.
    /// </summary>
    public float dialogueOffsetYProperty
    {
        set { SetDialogueOffsetY(value); }
    }

    public float dialogueOffsetXProperty
    {
        set { SetDialogueOffsetX(value); }
    }


    #region WalkVars

    /// <summary>
    /// Reads and writes the transform directly, without queuing an event. The getter truncates
    /// toward zero, so a transform x of 12.9 reads as 12.
    /// </summary>
    public int X {
        get { return (int) transform.position.x; }

        set { transform.position = new Vector3(value, transform.position.y, transform.position.z); }
    }

    /// <summary>
    /// Game Y grows downward while the transform's y grows upward, so the value is negated in both
    /// directions. The cast applies before the negation: a transform y of -120.7 becomes -120, so Y
    /// is 120.
    /// </summary>
    public int Y
    {
        get { return (int)transform.position.y * -1; }
        set { transform.position = new Vector3(transform.position.x, -1 * value, transform.position.z); }
    } 
    #endregion

    /// <summary>
    /// The ManualScaling, Scaling and Baseline setters queue non-blocking events through private
    /// overloads. Their getters return the stored fields at once.
    /// </summary>
    public bool ManualScaling
    {
        get { return _ManualScaling; }
        set { SetManualScale(value); }
    }

    public int Scaling
    {
        get { return _Scaling; }
        set { SetScaling(value); }
    }

    public int Baseline
    {
        get { return _Baseline; }
        set { SetBaseline(value); }
    }


    /// <summary>
    /// True from the moment Walk has built a route until the route ends or StopMoving runs.
    /// </summary>
    public bool Moving
    {
        get { return _move; }
    }


    /// <summary>
    /// Returns the item the GUI holds as selected, not anything stored on this character.
    /// </summary>
    public Item ActiveInventory
    {
        get { return GBV._GBV._gui._selectedItem; }
    }


    /// <summary>
    /// Reads as 0 while _frameOverBounds is set. The setter queues SetFrame instead of changing the
    /// frame at once.
    /// </summary>
    public int Frame
    {
        get
        {
            if (_frameOverBounds)
            {
                return 0;
            }
            return frame;
        }
        set { SetFrame(value); }
    }


    /// <summary>
    /// Lower-case x and y differ from X and Y. Their setters queue SetPositionX or SetPositionY
    /// events, while their getters read the transform at once.
    /// </summary>
    public int x { set { SetPositionX(value); } get { return X; } }

    public int y
    {
        set { SetPositionY(value); }
        get { return Y;  }
    }

    

    /// <summary>
    /// Read-only. A room change goes through ChangeRoom or ChangeRoomInstantly.
    /// </summary>
    public int Room
    {
        get { return _currentRoomID; }
    }

    /// <summary>
    /// Sets the speech view.
    /// </summary>
    /// <value>The speech view n.</value>
    public int SpeechViewN
    {
        // Queues SetSpeechView with the given view ID.
        set { SetSpeechView(value); }
    }

    /// <summary>
    /// Returns the ID of the view that would be drawn. Priority order: the locked view, then the
    /// normal view while walking, the speech view while speaking, the idle view once the idle timer
    /// has run out, and otherwise the normal view.
    /// </summary>
    public int View
    {
        get
        {
            if (_currentView != null && _lockView)
            {
                return _currentView.ID;
            }

            if (CharacterState == CharacterStates.Walking)
            {
                return _NormalView.ID;
            }
            if (CharacterState == CharacterStates.Speaking)
            {
                if (_SpeechView == null)
                {
                    // Reading this while Speaking with no speech view also switches the character
                    // back to Idle.
                    CharacterState = CharacterStates.Idle;
                    return _NormalView.ID;
                }
                return _SpeechView.ID;
            }
            if (CharacterState == CharacterStates.Idle && _idleTicks >= _idleCounter && _idleCounter != -1)
            {
                return _IdleView.ID;
            }

            return _NormalView.ID;
        }
    }

    /// <summary>
    /// Converts to the same units as AnimationDelay. For example, a value of 2 becomes 2 ×
    /// MainScript.basicTick.
    /// </summary>
    public float AnimationSpeed
    {
        set { AnimationDelay = value*MainScript.basicTick; }
    }

    /// <summary>
    /// The setter queues SetLoop, which also restarts at frame 0. The getter returns the current
    /// loop at once.
    /// </summary>
    public int Loop
    {
        set { SetLoop(value); }
        get { return AnimationLoopID; }
    }

    public bool Visible
    {
        set { SetVisible(value); }
        get { return _Visible; }
    }

    public bool IgnoreWalkbehinds
    {
        set { SetIgnoreWalkbehinds(value); }
        get { return _IgnoreWalkbehinds; }
    }

    /// <summary>
    /// PX and PY queue relative moves. When SetPX runs, it adds its value to the X in effect at
    /// that moment.
    /// </summary>
    public int PX
    {
        set { SetPX(value); }
    }

    public int PY
    {
        set { SetPY(value); }
    }

    #endregion

    #region update & render functions

    /// <summary>
    /// Must run before UpdateCall, because it fills _rm, which every update step and route builder
    /// uses, and turns the view IDs into View objects.
    /// </summary>
    public void DirtyStart()
    {
        bool loaded = false;
        // A saved state replaces the editor start values when IOManager reports it can load and
        // this character's node is marked as saved.
        if (IOManager.isReadyToLoad())
            loaded = loadNow();
        tag = "character";
        if (!loaded)
        {
            CharacterState = CharacterStates.Idle;
            // Only a character without a save is placed at its start point, in its starting room,
            // facing loop 0.
            transform.position = new Vector3(StartX, StartY*-1, -1f);
            X = StartX;
            Y = StartY;
            _currentRoomID = StartingRoom;
            AnimationLoopID = 0;
            transform.position = new Vector3(StartX, StartY*-1, -1f);
            X = StartX;
            Y = StartY;
        }

        // Looks up each view with a non-zero ID in the Views component and calls its DirtyStart.
        if (_NormalViewID != 0)
        {
            _NormalView = GameObject.Find("Views").GetComponent<Views>().getView(_NormalViewID);
            _NormalView.DirtyStart();
        }
        if (_IdleViewID != 0)
        {
            _IdleView = GameObject.Find("Views").GetComponent<Views>().getView(_IdleViewID);
            _IdleView.DirtyStart();
        }
        if (_SpeechViewID != 0)
        {
            _SpeechView = GameObject.Find("Views").GetComponent<Views>().getView(_SpeechViewID);
            _SpeechView.DirtyStart();
        }
        if (_currentViewID != 0)
        {
            _currentView = GameObject.Find("Views").GetComponent<Views>().getView(_currentViewID);
            _currentView.DirtyStart();
        }
        _rm = GBV._GBV._rm;
        // A whole-number SpeechAnimationDelay is replaced by 5 × basicTick. A whole-number
        // AnimationDelay is treated as ticks and multiplied by basicTick, while a fractional value
        // is kept. For example, with basicTick 0.05 an AnimationDelay of 3 becomes 0.15.
        if (SpeechAnimationDelay%1 == 0)
        {
            SpeechAnimationDelay = 5*MainScript.basicTick;
        }
        if (AnimationDelay%1 == 0)
        {
            AnimationDelay *= MainScript.basicTick;
        }
        // The renderer starts hidden when the character is in another room or not visible.
        // UpdateCall enables it again each frame when both conditions allow it.
        if (RoomManager.ActiveRoom != _currentRoomID)
            GetComponent<MeshRenderer>().enabled = false;
        if (!_Visible)
            GetComponent<MeshRenderer>().enabled = false;
        // A visible character gets one immediate view update, so its mesh, texture and scale are
        // set before the first step.
        if (Visible)
        {
            justSetView = true;
            UpdateOverWalkableArea();
            UpdateView();
        }
    }

    /// <summary>
    /// Per-frame entry point. The renderer is shown only when the character is in the active room
    /// and visible. Player-layer characters then run updatePlayer. Every other case runs
    /// updateCharacter, including inactive or hidden characters, so their timers and walks still
    /// advance.
    /// </summary>
    public void UpdateCall()
    {
        if (gameObject.active && Visible)
        {
            if (_currentRoomID == RoomManager.ActiveRoom)
            {
                if (_Visible)
                    GetComponent<MeshRenderer>().enabled = true;
                else
                    GetComponent<MeshRenderer>().enabled = false;
            }
            else
            {
                GetComponent<MeshRenderer>().enabled = false;
            }

            if (_renderLayer == RenderLayers.Player)
            {
                updatePlayer();
            }
            else
            {
                updateCharacter();
            }
        }
        else
        {
            GetComponent<MeshRenderer>().enabled = false;
            updateCharacter();
        }

        // The bubble font follows Visible, so hiding a character also hides its speech text.
        if (myExSpriteFont != null)
        {
            if (!Visible)
            {
                myExSpriteFont.enabled = false;
            }
            else
            {
                myExSpriteFont.enabled = true;
            }
        }
    }

    /// <summary>
    /// Update for non-player characters. Each call adds MainScript._dt to _tick and advances the
    /// speech timers. Only when _tick reaches the delay for the current state, or during a skip,
    /// does it take one walk step, update speech, regions, room edges, scaling and the view, then
    /// reset _tick. Walking speed therefore follows the animation delay: one _altroute point per
    /// step.
    /// </summary>
    private void updateCharacter()
    {
        // Places the bubble once the countdown has run out, if it has not been placed since the
        // last RepositionSpeechBubble.
        if (aboutToRenderSpeech <= 0 && bubbleReturned == false)
        {
            MoveBubbleAboveCharacter();
        }
        bool forceUpdate = false;
        _tick += MainScript._dt;

        // A script skip, or Cursor._clickedButton4 during foreground speech, sets the elapsed time
        // to the target so the line ends on this call.
        if (stimerOn)
        {
            SpeechTicks += MainScript._dt;
            if (ScriptManager._sm._skip)
            {
                SpeechTicks = SpeechTimer;
            }
            if (Cursor._clickedButton4 && _CharacterTalking)
            {
                SpeechTicks = SpeechTimer;
            }
        }

        // Foreground speech has finished. The character returns to Idle, a blocking Say is
        // released if this character is the actor at the head of the queue, and the bubble text is
        // cleared. forceUpdate suppresses the regular UpdateView on this step.
        if (SpeechTimer <= SpeechTicks && stimerOn)
        {
            CharacterState = CharacterStates.Idle;
            stimerOn = false;

            if (_CharacterTalking)
            {
                CharacterState = CharacterStates.Idle;
            }

            if (ScriptManager._sm.scriptBlocking.Count > 0)
                if (ScriptManager._sm.scriptActor[0] == name)
                    if (ScriptManager._sm.scriptQueue[0] == "Say")
                        ScriptManager._sm.stopBlocking(name);

            SpeechTicks = 0;
            SpeechTimer = 0;
            myExSpriteFont.text = string.Empty;
            forceUpdate = true;
        }


        // Background speech has its own timer. A skip sets the target down to the elapsed time, so
        // the check below ends the line at once.
        if (_bgsTimerOn)
        {
            if (ScriptManager._sm._skip)
            {
                _bgsSpeechTimer = _bgsSpeechTicks;
            }
            _bgsSpeechTicks += MainScript._dt;
        }

        // When background speech ends, the state returns to Idle only if no foreground speech is
        // running. Both speech flags and both background counters are cleared.
        if (_bgsSpeechTimer <= _bgsSpeechTicks && _bgsTimerOn)
        {
            _bgsTimerOn = false;
            if (_CharacterSayBackground && !_CharacterTalking)
            {
                CharacterState = CharacterStates.Idle;
            }
            myExSpriteFont.text = string.Empty;
            _CharacterSayBackground = false;
            _CharacterTalking = false;
            _bgsSpeechTicks = 0;
            _bgsSpeechTimer = 0;
        }

        UpdateAnimationDelay();

        // Chooses how long to wait before the next step. For example, with AnimationDelay 0.1 and
        // a frame delay of 0.05, a walking character steps every 0.15. An idle character that has
        // switched to its idle view waits a further 6 × basicTick.
        float validAnimDelay = 0;
        if (!Animating)
        {
            if (CharacterState == CharacterStates.Walking)
            {
                validAnimDelay = AnimationDelay + currentFrameAnimationDelay;
            }
            else if (CharacterState == CharacterStates.Speaking)
            {
                validAnimDelay = SpeechAnimationDelay + currentFrameAnimationDelay;
            }
            else if (CharacterState == CharacterStates.Idle)
            {
                // The plain delay applies while the idle timer is still running, when no idle
                // timer is set (-1), or when there is no idle view.
                if ((CharacterState == CharacterStates.Idle && _idleTicks < _idleCounter && _idleCounter != -1) ||
                    _idleCounter == -1 || (_IdleView == null))
                {
                    validAnimDelay = AnimationDelay + currentFrameAnimationDelay;
                }
                else
                {
                    validAnimDelay = (AnimationDelay + currentFrameAnimationDelay) + (6 * MainScript.basicTick);
                }
            }
        }
        else
        {
            // During Animate, if the animation's delay plus the frame delay is shorter than one
            // basicTick, AnimationDelay is used instead.
            if ((_delay + currentFrameAnimationDelay) < 1 * MainScript.basicTick)
            {
                validAnimDelay = AnimationDelay;
            }
            else
            {
                validAnimDelay = _delay + currentFrameAnimationDelay;
            }
        }

        // A skip takes a step on every call, whatever the delay.
        if (_tick >= validAnimDelay || ScriptManager._sm._skip)
        {
            if (_move)
            {
                // For non-player characters, UpdatePathFinding only sets the Walking state, and it
                // always returns true.
                if (UpdatePathFinding())
                {
                    // Moves to the point at _currentNode, turning toward it first on path-finder
                    // routes, then advances the index. After the last point it snaps to the final
                    // point, clears both routes, resets the index and releases a blocking entry
                    // for this character.
                    if (_altroute.Count != 0)
                    {
                        //there are real routes here

                        if (_useRealRoutes)
                            calcMovementSpeed(X, Y, (int)_altroute[_currentNode].x, (int)_altroute[_currentNode].y);
                        //update position here
                        X = (int)_altroute[_currentNode].x;
                        Y = (int)_altroute[_currentNode].y;

                        // A skip pushes the index past the end, so the walk finishes on this step
                        // at the last point.
                        if (ScriptManager._sm._skip)
                        {
                            _currentNode = _altroute.Count;
                        }

                        _currentNode++;

                        if (_altroute.Count <= _currentNode)
                        {
                            X = (int)_altroute[_altroute.Count - 1].x;
                            Y = (int)_altroute[_altroute.Count - 1].y;
                            _move = false;
                            _altroute.Clear();
                            _route.Clear();
                            _currentNode = 0;
                            ScriptManager._sm.stopBlocking(name);
                        }
                    }
                }
            }
            else
            {
                // The character is not moving but is still marked Walking, so it falls back to
                // Idle.
                if (CharacterState == CharacterStates.Walking)
                {
                    CharacterState = CharacterStates.Idle;
                }
            }

            if (myExSpriteFont != null)
            {
                UpdateCharacterSpeech();
            }
            UpdateRegions();

            UpdateOverRoomLimits();
            UpdateOverWalkableArea();
            // Skipped on the step where foreground speech ended, so the view is not redrawn on
            // that step.
            if (!forceUpdate)
            {
                justSetView = false;
                UpdateView();
            }
            LastCharacterState = CharacterState;
            _tick = 0;
        }

        // While the character is idle and below _idleCounter, _idleTicks grows by _dt on every
        // call. Once it reaches the counter, _animateIdle is set. With _idleCounter at -1, neither
        // branch changes anything.
        if (CharacterState == CharacterStates.Idle && _idleCounter <= _idleTicks && _idleCounter != -1)
            _animateIdle = true;
        else if (CharacterState == CharacterStates.Idle && _idleCounter > _idleTicks)
        {
            _animateIdle = false;
            _idleTicks += MainScript._dt;
        }
    }

    /// <summary>
    /// Update for the player character. It differs from updateCharacter in how speech and walks
    /// end. Finished speech releases blocking only for foreground talk, and a leftover blocking Say
    /// is released once both timers are off. The walk step checks for the end before moving, and an
    /// ended or empty walk releases a blocking Walk or MovePlayer. The view is not redrawn while
    /// the inventory close-up is open.
    /// </summary>
    private void updatePlayer()
    {
        if (aboutToRenderSpeech <= 0 && bubbleReturned == false)
        {
            MoveBubbleAboveCharacter();
        }
        bool forceUpdate = false;
        _tick += MainScript._dt;

        if (stimerOn)
        {
            SpeechTicks += MainScript._dt;
            if (ScriptManager._sm._skip)
            {
                SpeechTicks = SpeechTimer;
            }
            if (Cursor._clickedButton4 && _CharacterTalking)
            {
                SpeechTicks = SpeechTimer;
            }
        }

        // Foreground speech has ended. The blocking Say is released and the character goes Idle
        // only when this was foreground talk rather than background speech. All speech flags and
        // the bubble text are cleared.
        if (SpeechTimer <= SpeechTicks && stimerOn)
        {
            stimerOn = false;

            if (!_CharacterSayBackground && _CharacterTalking)
            {
                ScriptManager._sm.stopBlocking(name);
                CharacterState = CharacterStates.Idle;
            }
            myExSpriteFont.text = string.Empty;
            _CharacterSayBackground = false;
            _CharacterTalking = false;
            _saybg = false;
            SpeechTicks = 0;
            SpeechTimer = 0;
            forceUpdate = true;
        }

        // A skip sets the elapsed time to the target, and then one more _dt is added, so the check
        // below always ends the line.
        if (_bgsTimerOn)
        {
            if (ScriptManager._sm._skip)
            {
                _bgsSpeechTicks = _bgsSpeechTimer;
            }
            _bgsSpeechTicks += MainScript._dt;
        }

        if (_bgsSpeechTimer <= _bgsSpeechTicks && _bgsTimerOn)
        {
            _bgsTimerOn = false;
            if (_CharacterSayBackground && !_CharacterTalking)
            {
                CharacterState = CharacterStates.Idle;
            }
            myExSpriteFont.text = string.Empty;
            _CharacterSayBackground = false;
            _CharacterTalking = false;
            _saybg = false;
            _bgsSpeechTicks = 0;
            _bgsSpeechTimer = 0;
        }

        // Still marked Speaking with both timers off, so a blocking Say at the head of the queue
        // is released here.
        if (CharacterState == CharacterStates.Speaking && !_bgsTimerOn && !stimerOn)
        {
            if (ScriptManager._sm.scriptQueue[0] == "Say" && ScriptManager._sm.scriptBlocking[0])
            {
                ScriptManager._sm.stopBlocking(name);
            }
        }

        UpdateAnimationDelay();

        float validAnimDelay = 0;
        if (!Animating)
        {
            if (CharacterState == CharacterStates.Walking)
            {
                validAnimDelay = AnimationDelay + currentFrameAnimationDelay;
            }
            else if (CharacterState == CharacterStates.Speaking)
            {
                validAnimDelay = SpeechAnimationDelay + currentFrameAnimationDelay;
            }
            else if (CharacterState == CharacterStates.Idle)
            {
                if ((CharacterState == CharacterStates.Idle && _idleTicks < _idleCounter && _idleCounter != -1) ||
                    _idleCounter == -1 || (_IdleView == null))
                {
                    validAnimDelay = AnimationDelay + currentFrameAnimationDelay;
                }
                else
                {
                    // For the player, the idle-view delay is built from _delay, the last Animate
                    // delay, plus the frame delay and 6 × basicTick.
                    validAnimDelay = (_delay + currentFrameAnimationDelay) + (6 * MainScript.basicTick);
                }
            }
        }
        else
        {
            if ((_delay + currentFrameAnimationDelay) < 1 * MainScript.basicTick)
            {
                validAnimDelay = AnimationDelay;
            }
            else
            {
                validAnimDelay = _delay + currentFrameAnimationDelay;
            }
        }

        if (_tick >= validAnimDelay || ScriptManager._sm._skip)
        {
            if (_move)
            {
                // For the player, UpdatePathFinding returns false when both routes are empty, or
                // when both are shorter than _currentNode. The else branch below then ends the
                // walk.
                if (UpdatePathFinding())
                {
                    if (_altroute.Count != 0)
                    {
                        // Past the last point: snap to it, end the walk, go Idle at frame 0, and
                        // release a blocking Walk or MovePlayer at the head of the queue.
                        if (_altroute.Count <= _currentNode)
                        {
                            if (_useRealRoutes)
                                calcMovementSpeed(X, Y, (int)_altroute[_altroute.Count - 1].x,
                                                  (int)_altroute[_altroute.Count - 1].y);

                            //update position here
                            X = (int)_altroute[_altroute.Count - 1].x;
                            Y = (int)_altroute[_altroute.Count - 1].y;

                            _move = false;
                            _walkFunctionRunning = false;
                            _route.Clear();
                            _altroute.Clear();
                            _currentNode = 0;

                            CharacterState = CharacterStates.Idle;
                            frame = 0;
                            if (ScriptManager._sm.scriptQueue.Count > 0)
                            {
                                if (ScriptManager._sm.scriptQueue[0] == "Walk" && ScriptManager._sm.scriptBlocking[0])
                                {
                                    ScriptManager._sm.stopBlocking(name);
                                }
                                if (ScriptManager._sm.scriptQueue[0] == "MovePlayer" && ScriptManager._sm.scriptBlocking[0])
                                {
                                    ScriptManager._sm.stopBlocking(name);
                                }
                            }
                        }
                        else
                        {
                            // Otherwise step to the point at _currentNode and advance the index. A
                            // skip sets the index to the end, so the next step takes the branch
                            // above.
                            if (_useRealRoutes)
                                calcMovementSpeed(X, Y, (int)_altroute[_currentNode].x, (int)_altroute[_currentNode].y);
                            //update position here
                            X = (int)_altroute[_currentNode].x;
                            Y = (int)_altroute[_currentNode].y;

                            _currentNode++;
                            if (ScriptManager._sm._skip)
                            {
                                _currentNode = _altroute.Count;
                            }
                        }
                    }
                }
                else
                {
                    // If the node list still holds a finished route, the character snaps to its
                    // last node before the lists are cleared.
                    if ((_route.Count <= _currentNode) && (_route.Count > 0))
                    {
                        X = (int)_route[(_route.Count - 1)].Position.x;
                        Y = (int)_route[(_route.Count - 1)].Position.y;
                    }

                    _move = false;
                    _walkFunctionRunning = false;
                    _route.Clear();
                    _altroute.Clear();
                    _currentNode = 0;

                    CharacterState = CharacterStates.Idle;
                    frame = 0;
                    if (ScriptManager._sm.scriptQueue.Count > 0)
                    {
                        if (ScriptManager._sm.scriptQueue[0] == "Walk" && ScriptManager._sm.scriptBlocking[0])
                        {
                            ScriptManager._sm.stopBlocking(name);
                        }
                        if (ScriptManager._sm.scriptQueue[0] == "MovePlayer" && ScriptManager._sm.scriptBlocking[0])
                        {
                            ScriptManager._sm.stopBlocking(name);
                        }
                    }
                }
            }
            else
            {
                // not moving
                if (ScriptManager._sm.scriptQueue.Count > 0)
                {
                    // Not moving, while a blocking Walk or MovePlayer for the actor named cEgo is
                    // at the head of the queue and its function has started: release it under this
                    // character's name.
                    if (ScriptManager._sm.scriptQueue[0] == "Walk" || ScriptManager._sm.scriptQueue[0] == "MovePlayer")
                    {
                        if (ScriptManager._sm.scriptActor[0] == "cEgo")
                        {
                            if (ScriptManager._sm.scriptBlocking[0] && ScriptManager._sm._functionStarted)
                            {
                                ScriptManager._sm.stopBlocking(name);
                            }
                        }
                    }
                }
                if (CharacterState == CharacterStates.Walking)
                {
                    CharacterState = CharacterStates.Idle;
                }
            }
            // Speech, room edges, scaling and regions are updated on every step, whether or not
            // the character moved.
            UpdateCharacterSpeech();
            UpdateOverRoomLimits();
            UpdateOverWalkableArea();
            UpdateRegions();
            if (!forceUpdate)
            {
                justSetView = false;
                // While the inventory close-up is open the sprite is not redrawn, although
                // LastCharacterState and _tick still update.
                if(!GBV._GBV._rm.inventoryCloseUpOpen)
                    UpdateView();
            }
            LastCharacterState = CharacterState;
            _tick = 0;
        }
    }

    #endregion

    #region private functions

    /// <summary>
    /// Turns the character toward the next route point and always returns 0. Because Y grows
    /// downward, an angle from 45 to 135 degrees means moving down the screen. For example, from
    /// (100,100) to (100,110) the difference is (0,10), the angle is 90 and Down is chosen. Toward
    /// (90,100) the angle is 180 and Left is chosen. Equal points change nothing.
    /// </summary>
    private int calcMovementSpeed(int sx, int sy, int dx, int dy)
    {
        var dest = new Vector2(dx, dy);
        var src = new Vector2(sx, sy);
        if (dest == src)
        {
            return 0;
        }

        Vector2 diff = dest - src;

        //Find the angle in radians and convert this to degrees
        float angle = Mathf.Atan2(diff.y, diff.x)*Mathf.Rad2Deg;
        if ((angle > -45) && (angle < 45))
        {
            SetCurrentSubView(CharacterDirection.Right);
        }
        else if ((angle >= 45) && (angle <= 135))
        {
            SetCurrentSubView(CharacterDirection.Down);
        }
        else if ((angle > 135) || (angle < -135))
        {
            SetCurrentSubView(CharacterDirection.Left);
        }
        else if ((angle >= -135) && (angle <= -45))
        {
            SetCurrentSubView(CharacterDirection.Up);
        }
        return 0;
    }

    /// <summary>
    /// Sets Walking whenever a walk is in progress. For the player it also reports whether anything
    /// is left to walk. It returns false when both route lists are empty, or when _currentNode has
    /// passed the length of both. Non-player characters always get true.
    /// </summary>
    private bool UpdatePathFinding()
    {
        if (_renderLayer == RenderLayers.Player)
        {
            if (_move)
            {
                CharacterState = CharacterStates.Walking;
                if (_route.Count > 0 || _altroute.Count > 0)
                {
                    if (_route.Count < _currentNode && _altroute.Count < _currentNode)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        else
        {
            if (_move)
            {
                CharacterState = CharacterStates.Walking;
            }
        }

        return true;
    }
     

    

    /// <summary>
    /// Runs once per animation step. It first drops speech flags whose timers are off. While
    /// foreground or background speech is active, it switches the state and counts
    /// aboutToRenderSpeech down. With no speech, it hides the bubble renderer and restarts the
    /// countdown for the next line.
    /// </summary>
    private void UpdateCharacterSpeech()
    {
        if (stimerOn == false)
        {
            _CharacterTalking = false;
        }
        if (_bgsTimerOn == false)
        {
            _CharacterSayBackground = false;
            _saybg = false;
        }
        if (_CharacterTalking)
        {
            if (CharacterState == CharacterStates.Idle)
            {
                CharacterState = CharacterStates.Speaking;
            }
            else if (CharacterState == CharacterStates.Walking)
            {
                CharacterState = CharacterStates.Speaking;
            }
            aboutToRenderSpeech--;
            return;
        }
        if (_CharacterSayBackground)
        {
            // Background speech switches only the player to Speaking, and only when idle, not
            // animating, not view-locked and with _saybg set. SayBg sets _saybg, while
            // SayBackground clears it.
            if (_renderLayer == RenderLayers.Player &&
                CharacterState == CharacterStates.Idle && !Animating && !_lockView && _saybg)
            {
                CharacterState = CharacterStates.Speaking;
            }
            aboutToRenderSpeech--;
            return;
        }

        // No speech of either kind is active, so the bubble renderer is hidden even if text is
        // left in it.
        myExSpriteFont.gameObject.renderer.enabled = false;
        aboutToRenderSpeech = renderSpeechDelay;
    }

    /// <summary>
    /// Checks every region of the current room at (X, Y), which must lie inside that region's pixel
    /// table. Every region under the character tints it by LightLevel, and the last match wins.
    /// Enabled regions also record their RegionID and broadcast OverRegion on the step the ID
    /// changes. Afterwards the previous region gets a walk-off broadcast: moving from region 3 to
    /// region 5 sends region3_WalksOff, and leaving region 3 for no region also sends it and sets
    /// overRegion to 0.
    /// </summary>
    private void UpdateRegions()
    {
        if (_notJustEnteredRoom)
        {
            var regions = _rm.getCurrentRoom().GetComponentsInChildren<Region>();
            bool useRegion = false;
            var rgID = 0;
            bool oF = false;
            if (regions != null)
            {
                foreach (Region region in regions)
                {
                    if (region.Enabled)
                    {
                        if (X >= 0 && Y >= 0 && X <= region._pixelTable.GetUpperBound(0) &&
                            Y <= region._pixelTable.GetUpperBound(1) && region._pixelTable[X, Y])
                        {
                            oF = true;
                            Tint(region.LightLevel, region.LightLevel, region.LightLevel, region.LightLevel,
                                 region.LightLevel);
                            useRegion = true;
                            rgID = region.RegionID;
                            if (region.RegionID != overRegion)
                            {
                                overRegionOver = true;
                                _rm.BroadcastMessage("OverRegion", region.RegionID);
                            }
                        }
                    }
                    else
                    {
                        if (X >= 0 && Y >= 0 && X <= region._pixelTable.GetUpperBound(0) &&
                            Y <= region._pixelTable.GetUpperBound(1) && region._pixelTable[X, Y])
                        {
                            oF = true;
                            Tint(region.LightLevel, region.LightLevel, region.LightLevel, region.LightLevel,
                                 region.LightLevel);
                        }
                    }
                }

                if (useRegion)
                {
                    if (rgID != overRegion && overRegion != 0)
                    {
                        _rm.BroadcastMessage("region" + overRegion + "_WalksOff", SendMessageOptions.DontRequireReceiver);
                    }
                    overRegion = rgID;
                }
                else
                {
                    if (rgID != overRegion)
                    {
                        _rm.BroadcastMessage("region" + overRegion + "_WalksOff", SendMessageOptions.DontRequireReceiver);
                    }
                    overRegion = 0;
                    // No region pixel under the character at all, so the tint returns to the
                    // neutral 100.
                    if (oF == false)
                        Tint(100, 100, 100, 100, 100);
                }
            }
        }
    }

    /// <summary>
    /// Tint-only version of UpdateRegions. It sends no messages and leaves overRegion alone. The
    /// first region containing (X, Y) wins, whether it is enabled or not.
    /// </summary>
    public void UpdateTintRegions()
    {
        var regions = _rm.getCurrentRoom().GetComponentsInChildren<Region>();
        bool useRegion = false;
        foreach (Region region in regions)
        {
            if (region.Enabled)
            {
                if (X >= 0 && Y >= 0 && X <= region._pixelTable.GetUpperBound(0) &&
                    Y <= region._pixelTable.GetUpperBound(1) && region._pixelTable[X, Y])
                {
                    Tint(region.LightLevel, region.LightLevel, region.LightLevel, region.LightLevel, region.LightLevel);
                    useRegion = true;
                    break;
                }
            }
            else
            {
                if (X >= 0 && Y >= 0 && X <= region._pixelTable.GetUpperBound(0) &&
                    Y <= region._pixelTable.GetUpperBound(1) && region._pixelTable[X, Y])
                {
                    Tint(region.LightLevel, region.LightLevel, region.LightLevel, region.LightLevel, region.LightLevel);
                    useRegion = true;
                    break;
                }
            }
        }
        if (useRegion == false)
        {
            Tint(100, 100, 100, 100, 100);
        }
    }

    /// <summary>
    /// Scales the character from the first walkable area whose pixel table is set at (x, y), unless
    /// ManualScaling is on. If no area covers the point, the scale stays as it was. An area with
    /// both scaling levels at 0 applies its fixed ScalingLevel. Otherwise Y at or above MIN uses
    /// MinScalingLevel, Y at or below MAX uses MaxScalingLevel, and values in between are
    /// interpolated.
    /// </summary>
    private void UpdateOverWalkableArea()
    {
        var walkableAreas = _rm.getCurrentRoom().GetComponentsInChildren<WalkableArea>();
        for (int j = 0; j < walkableAreas.Length; j++)
        {
            if (walkableAreas[j] != null)
                if (walkableAreas[j]._pixelTable != null)
                {
                    if (x < 0 || x > walkableAreas[j]._pixelTable.GetUpperBound(0))
                    {
                        continue;
                    }
                    var localy = y;
                    if (localy < 0 || localy > walkableAreas[j]._pixelTable.GetUpperBound(1))
                    {
                        continue;
                    }
                    if (!ManualScaling && walkableAreas[j]._pixelTable[x, localy])
                    {
                        // Fixed scaling: with both levels at 0, the whole area uses ScalingLevel
                        // percent. For example, 80 gives a scale of 0.8.
                        if (walkableAreas[j].MaxScalingLevel == 0 && walkableAreas[j].MinScalingLevel == 0)
                        {
                            float fScale = ((float) walkableAreas[j].ScalingLevel)/100.0f;
                            transform.localScale = new Vector3(fScale, fScale, 1.0f);
                        }
                        else if (localy <= walkableAreas[j].MIN)
                        {
                            float fScaleMIN = ((float) walkableAreas[j].MinScalingLevel)/100.0f;
                            transform.localScale = new Vector3(fScaleMIN, fScaleMIN, 1.0f);
                        }
                        else if (localy >= walkableAreas[j].MAX)
                        {
                            float fScaleMAX = ((float) walkableAreas[j].MaxScalingLevel)/100.0f;
                            transform.localScale = new Vector3(fScaleMAX, fScaleMAX, 1.0f);
                        }
                        else
                        {
                            // Linear interpolation between MIN and MAX. For example, with MIN 100,
                            // MAX 200, levels 50 and 100, and Y 150: (150 - 100) / 100 × 50 = 25.
                            // Adding 50 gives 75 percent, a scale of 0.75.
                            float FinalD = walkableAreas[j].MAX - walkableAreas[j].MIN;
                            float FinalP = walkableAreas[j].MaxScalingLevel - walkableAreas[j].MinScalingLevel;
                            float localith = localy - walkableAreas[j].MIN;
                            localith /= FinalD;
                            localith *= FinalP;
                            float fScaleCUSTOM = walkableAreas[j].MinScalingLevel + localith;
                            fScaleCUSTOM /= 100.0f;
                            transform.localScale = new Vector3(fScaleCUSTOM, fScaleCUSTOM, 1.0f);
                        }
                        return;
                    }
                }
        }
    }

    /// <summary>
    /// Sends one room-edge message when the character passes an edge, and an edge value of 0
    /// switches that edge off. For example, with BottomEdgeY 400 and Y 401 it broadcasts
    /// room_LeaveBottom, sets overLimit and clears _notJustEnteredRoom. Nothing is checked while a
    /// ChangeRoom event is queued.
    /// </summary>
    private void UpdateOverRoomLimits()
    {
        if (_notJustEnteredRoom)
        {
            if (ScriptManager._sm.scriptQueue.Contains("ChangeRoom"))
            {
                return;
            }
            if ((_rm.getCurrentRoom().BottomEdgeY) != 0 && Y > _rm.getCurrentRoom().BottomEdgeY && overLimit == false)
            {
                _notJustEnteredRoom = false;
                overLimit = true;
                _rm.gameObject.BroadcastMessage("room_LeaveBottom");
            }
            else if ((_rm.getCurrentRoom().TopEdgeY) != 0 && Y < _rm.getCurrentRoom().TopEdgeY && overLimit == false)
            {
                _notJustEnteredRoom = false;
                overLimit = true;
                _rm.gameObject.BroadcastMessage("room_LeaveTop");
            }
            else if ((_rm.getCurrentRoom().RightEdgeX) != 0 && X > _rm.getCurrentRoom().RightEdgeX && overLimit == false)
            {
                _notJustEnteredRoom = false;
                overLimit = true;
                _rm.gameObject.BroadcastMessage("room_LeaveRight");
            }
            else if ((_rm.getCurrentRoom().LeftEdgeX) != 0 && X < _rm.getCurrentRoom().LeftEdgeX && overLimit == false)
            {
                _notJustEnteredRoom = false;
                overLimit = true;
                _rm.gameObject.BroadcastMessage("room_LeaveLeft");
            }
            else
            {
                // Inside all edges, so the latch is released for the next crossing.
                overLimit = false;
            }
        }
    }

    #region Text Handling & Splitting

    /// <summary>
    /// Wraps with the default argument of 10.
    /// </summary>
    public string SplitTextLines(string text)
    {
        return SplitTextLines(text, 10);
    }

    /// <summary>
    /// Wraps speech text by turning spaces into line breaks. Text that already contains a newline
    /// is returned unchanged. For a 40-character line: 40 is over 32 but at most 64, so the target
    /// width is 28. That gives ceil(40/28) = 2 breaks allowed, and the width evens out to
    /// ceil(40/2) = 20.
    /// </summary>
    public string SplitTextLines(string text, int splitLimit)
    {
        if (text.Contains("\n"))
        {
            return text;
        }
        int splitLength = 32; // if less then 33 go away, allow for 6 \n more or less depending on size.
        if ((text.Length > splitLength) && (text.Length <= (splitLength*2)))
        {
            splitLength = 28;
        }
        else if (text.Length > (splitLength*2))
        {
            splitLength = 24;
        }

        // Total is the number of breaks allowed. splitLength is then evened out so the lines come
        // out about the same length.
        int Total = Mathf.CeilToInt((float) text.Length/(float) splitLength);
        if (Total > 1)
        {
            splitLength = Mathf.CeilToInt(((float) text.Length)/((float) Total));
        }

        int tot = 0;
        int charac = 0;
        int unsplitCharacters = 0;
        while (tot < Total)
        {
            charac++;
            unsplitCharacters++;
            if ((charac >= text.Length))
            {
                break;
            }
            // A space becomes a newline only past index splitLength plus the number of breaks so
            // far, and only after more than splitLength - 4 characters since the previous break.
            // Index 0 is never tested, because charac is incremented first.
            if (text[charac] == ' ' && charac > ((splitLength + (1*tot))) && unsplitCharacters > splitLength - 4)
            {
                text = text.Remove(charac, 1);
                text = text.Insert(charac, "\n");
                charac++;

                tot++;
                unsplitCharacters = 0;
            }
        }
        return text;
    }

    /// <summary>
    /// Background speech that also switches the character to Speaking and sets _saybg, so the
    /// speech view can show. Unlike Say, it leaves any walk running. The timer follows the same
    /// rule as Say.
    /// </summary>
    public void SayBg(List<string> prams)
    {
        RepositionSpeechBubble();
        string newText = SplitTextLines(prams[0]);
        _bgsSpeechTicks = 0;
        _bgsSpeechTimer = 0;
        _bgsTimerOn = true;
        _saybg = true;
        _CharacterSayBackground = true;
        myExSpriteFont.text = newText;
        // Timer: three units per character plus a bonus for short lines, then scaled by basicTick
        // and the menu's textSpeed. The worked example is at Say.
        _bgsSpeechTimer = newText.Length*3;
        if (_bgsSpeechTimer < 60 && _bgsSpeechTimer > 50)
        {
            _bgsSpeechTimer = _bgsSpeechTimer + 5;
        }
        else if (_bgsSpeechTimer < 50 && _bgsSpeechTimer > 40)
        {
            _bgsSpeechTimer = _bgsSpeechTimer + 10;
        }
        else if (_bgsSpeechTimer < 40 && _bgsSpeechTimer > 30)
        {
            _bgsSpeechTimer = _bgsSpeechTimer + 15;
        }
        else if (_bgsSpeechTimer < 30 && _bgsSpeechTimer > 20)
        {
            _bgsSpeechTimer = _bgsSpeechTimer + 20;
        }
        else if (_bgsSpeechTimer < 20 && _bgsSpeechTimer > 10)
        {
            _bgsSpeechTimer = _bgsSpeechTimer + 25;
        }
        else if (_bgsSpeechTimer < 10)
        {
            _bgsSpeechTimer = _bgsSpeechTimer + 30;
        }
        else if (_bgsSpeechTimer == 3)
        {
            _bgsSpeechTimer = 30;
        }
        _bgsSpeechTimer *= MainScript.basicTick;
        _bgsSpeechTimer = _bgsSpeechTimer * MainMenuController.instance.textSpeed;
        if (_SpeechView != null)
        {
            _SpeechView.currentAnimation = AnimationLoopID;
        }
        CharacterState = CharacterStates.Speaking;
    }

    /// <summary>
    /// Queues a SayBg event carrying the text as its only parameter.
    /// </summary>
    public void SayBg(string text)
    {
        var param = new List<string>();
        param.Add(text);
        ScriptManager._sm.addScriptEvent("SayBg", name, param);
    }

    /// <summary>
    /// Anchors the bubble by its bottom centre above the character, shifted by dialogueOffsetXXX
    /// sideways and dialogueOffsetX upward. While the inventory close-up is open, it is placed
    /// relative to the camera instead. It then pulls the bubble inside the screen limits and marks
    /// it placed.
    /// </summary>
    public void MoveBubbleAboveCharacter() {
        // Depth is -350 plus a random amount below 2, so each placement lands at a slightly
        // different z.
        float randomPos = (-350f + (UnityEngine.Random.value * 2));
        if(!GBV._GBV._rm.inventoryCloseUpOpen) {
            myExSpriteFont.anchor = exPlane.Anchor.BotCenter;
            myExSpriteFont.transform.position = new Vector3((transform.position.x + dialogueOffsetXXX), transform.position.y + dialogueOffsetX, randomPos);
        } else {
            myExSpriteFont.anchor = exPlane.Anchor.BotCenter;
            myExSpriteFont.transform.position = new Vector3((Camera.main.transform.position.x + dialogueOffsetXXX), 
                                                          Camera.main.transform.position.y + dialogueOffsetX, randomPos);
        }
     

        CheckSpeedBubbleBoundaries();
        bubbleReturned = true;
    }

    /// <summary>
    /// Pulls the bubble back inside the LIMIT_LEFT, LIMIT_RIGHT and LIMIT_UP markers using the text
    /// mesh's bounds, and leaves a mesh of zero width alone. For example, a bubble 100 wide centred
    /// at x -110 spans -160 to -60. With LIMIT_LEFT at -145, extraX is -15, so the bubble moves 15
    /// to the right.
    /// </summary>
    public void CheckSpeedBubbleBoundaries() {
        var border = myExSpriteFont.meshFilter.mesh.bounds.size;
        // In room 19 with photoPuzzleProgression 4, once cPaperboy's bubble has been placed and
        // cEgo has text showing, cPaperboy's text is cleared.
        if (RoomManager.ActiveRoom == 19 && GBV._GBV.photoPuzzleProgression == 4 && GBV.cPaperboy.bubbleReturned && GBV.cEgo.myExSpriteFont.text != string.Empty)
        {
            GBV.cPaperboy.myExSpriteFont.text = string.Empty;
        }

        if (border.x > 0) {
            float left = myExSpriteFont.transform.position.x - (border.x * 0.5f);
            float right = myExSpriteFont.transform.position.x + (border.x * 0.5f);
            // The bubble is anchored at its bottom, so its top edge is the position plus the full
            // height.
            float up = myExSpriteFont.transform.position.y + (border.y);
            float leftMost = MainScript.instance.LIMIT_LEFT.position.x;
            float rightMost = MainScript.instance.LIMIT_RIGHT.position.x;
            float upCap = MainScript.instance.LIMIT_UP.position.y;

            float extraX = 0f;
            float extraY = 0f;

            // If both sides overflow, the right-hand correction overwrites the left one.
            if(left < leftMost) {
                extraX = left - leftMost;
            }
            if(right > rightMost) {
                extraX = right - rightMost;
            }
            if(up > upCap) {
                extraY = up - upCap;
            }

            myExSpriteFont.transform.position = new Vector3(
                myExSpriteFont.transform.position.x - extraX, 
                myExSpriteFont.transform.position.y -  extraY,
                myExSpriteFont.transform.position.z);
        }
    }

    /// <summary>
    /// Parks the bubble at (1000, 1000, 20), makes it renderable and restarts the countdown. The
    /// new text is moved into view only when MoveBubbleAboveCharacter runs on a later update.
    /// </summary>
    private void RepositionSpeechBubble()
    {
        aboutToRenderSpeech = renderSpeechDelay;
        bubbleReturned = false;
        myExSpriteFont.transform.position = new Vector3(1000, 1000, 20);
        myExSpriteFont.gameObject.renderer.enabled = true;
    }

    /// <summary>
    /// Also draws the bubble text as an IMGUI label over the screen area inside AspectUtility's
    /// offsets, using myHackSkin. It runs whenever Unity calls OnGUI, apart from the animation
    /// steps.
    /// </summary>
    private void OnGUI()
    {
        GUI.skin = myHackSkin;
        if (myExSpriteFont != null)
        {
            GUI.Label( 
                new Rect(
                    AspectUtility.xOffset,
                    AspectUtility.yOffset, 
                    Screen.width - (AspectUtility.xOffset * 2),
                    Screen.height - AspectUtility.yOffset
                ),
                myExSpriteFont.text);
        }
    }

    /// <summary>
    /// Foreground speech handler, with the text in the first parameter. It stops any walk at once,
    /// parks the bubble, wraps the text, resets both timers, turns background speech off and starts
    /// the foreground timer. It then switches to Speaking and redraws immediately.
    /// </summary>
    public void Say(List<string> prams)
    { 
        StopMoving(_dummyParam);
        RepositionSpeechBubble();
        string newText = SplitTextLines(prams[0]);
        SpeechTicks = 0;
        SpeechTimer = 0;
        _bgsSpeechTicks = 0;
        _bgsSpeechTimer = 0;
        _bgsTimerOn = false;
        stimerOn = true;
        _CharacterTalking = true;
        _CharacterSayBackground = false;
        Animating = false;
        speechframe = 0;
        myExSpriteFont.text = newText;
        // The duration starts at three units per character, and short lines get a bonus. For
        // example, 11 characters give 33, which lies between 30 and 40, so 15 is added for 48.
        // Totals of exactly 10, 20, 30, 40 or 50, and 60 or more, get no bonus. The result is then
        // multiplied by basicTick and textSpeed.
        SpeechTimer = newText.Length*3;

        if (SpeechTimer < 60 && SpeechTimer > 50)
        {
            SpeechTimer = SpeechTimer + 5;
        }
        else if (SpeechTimer < 50 && SpeechTimer > 40)
        {
            SpeechTimer = SpeechTimer + 10;
        }
        else if (SpeechTimer < 40 && SpeechTimer > 30)
        {
            SpeechTimer = SpeechTimer + 15;
        }
        else if (SpeechTimer < 30 && SpeechTimer > 20)
        {
            SpeechTimer = SpeechTimer + 20;
        }
        else if (SpeechTimer < 20 && SpeechTimer > 10)
        {
            SpeechTimer = SpeechTimer + 25;
        }
        else if (SpeechTimer < 10)
        {
            SpeechTimer = SpeechTimer + 30;
        }
        else if (SpeechTimer == 3)
        {
            SpeechTimer = 30;
        }

        SpeechTimer *= MainScript.basicTick;
        SpeechTimer = SpeechTimer * MainMenuController.instance.textSpeed;

        // The speech view starts on the loop the character is currently facing.
        if (_SpeechView != null)
        {
            _SpeechView.currentAnimation = AnimationLoopID;
        }

        CharacterState = CharacterStates.Speaking;
        justSetView = true;
        UpdateView();
    }

    /// <summary>
    /// Queues a blocking Say. The update functions release the block when the speech timer runs
    /// out, at once during a skip, or early through Cursor._clickedButton4.
    /// </summary>
    public void Say(string text)
    {
        var param = new List<string>();
        param.Add(text);
        ScriptManager._sm.addScriptEvent("Say", name, param, true);
    }

    /// <summary>
    /// Background speech that leaves the state and the script alone. _CharacterTalking is cleared
    /// and _saybg is false, so the player is not switched to Speaking. The timer follows the same
    /// rule as Say.
    /// </summary>
    public void SayBackground(List<string> prams)
    {
        RepositionSpeechBubble();
        string newText = SplitTextLines(prams[0], 12);
        _bgsSpeechTicks = 0;
        _bgsSpeechTimer = 0;
        _bgsTimerOn = true;
        _CharacterTalking = false;
        _CharacterSayBackground = true;
        _saybg = false;
        myExSpriteFont.text = newText;
        _bgsSpeechTimer = newText.Length*3;

        if (_bgsSpeechTimer < 60 && _bgsSpeechTimer > 50)
        {
            _bgsSpeechTimer = _bgsSpeechTimer + 5;
        }
        else if (_bgsSpeechTimer < 50 && _bgsSpeechTimer > 40)
        {
            _bgsSpeechTimer = _bgsSpeechTimer + 10;
        }
        else if (_bgsSpeechTimer < 40 && _bgsSpeechTimer > 30)
        {
            _bgsSpeechTimer = _bgsSpeechTimer + 15;
        }
        else if (_bgsSpeechTimer < 30 && _bgsSpeechTimer > 20)
        {
            _bgsSpeechTimer = _bgsSpeechTimer + 20;
        }
        else if (_bgsSpeechTimer < 20 && _bgsSpeechTimer > 10)
        {
            _bgsSpeechTimer = _bgsSpeechTimer + 25;
        }
        else if (_bgsSpeechTimer < 10)
        {
            _bgsSpeechTimer = _bgsSpeechTimer + 30;
        }
        else if (_bgsSpeechTimer == 3)
        {
            _bgsSpeechTimer = 30;
        }
        _bgsSpeechTimer *= MainScript.basicTick;
        _bgsSpeechTimer = _bgsSpeechTimer * MainMenuController.instance.textSpeed;
    }

    /// <summary>
    /// Runs at once, without the queue. The duration has no short-line bonus: three units per
    /// character, or nine when the text has at most one character. For example, 20 characters give
    /// 60. The result is then scaled by basicTick and textSpeed.
    /// </summary>
    public void SayBackgroundInstantly(string text)
    {
        RepositionSpeechBubble();
        _bgsSpeechTicks = 0;
        _bgsSpeechTimer = 0;
        _bgsTimerOn = true;
        _CharacterTalking = false;
        _CharacterSayBackground = true;
        _saybg = false;
        text = SplitTextLines(text, 12);
        myExSpriteFont.text = text;
        // A single character gets 9 units, so it still shows briefly.
        if (text.Length > 1)
        {
            _bgsSpeechTimer = text.Length*3;
        }
        else
        {
            _bgsSpeechTimer = text.Length*9;
        }
        _bgsSpeechTimer *= MainScript.basicTick;
        _bgsSpeechTimer = _bgsSpeechTimer * MainMenuController.instance.textSpeed;
    }

    /// <summary>
    /// Queues a non-blocking SayBackground event.
    /// </summary>
    public void SayBackground(string text) 
    {
       
        var param = new List<string>();
        param.Add(text);
        ScriptManager._sm.addScriptEvent("SayBackground", name, param, false);
    }

    #endregion

    /// <summary>
    /// Stops walking at once and turns toward the absolute point given in the first two parameters.
    /// </summary>
    public void FaceLocation(List<string> prams)
    {
        StopMoving(_dummyParam);
        staticFaceTo(new Vector3(int.Parse(prams[0]), int.Parse(prams[1])), new Vector3(X, Y), this);
    }

    /// <summary>
    /// The parameters are an offset from the current x and y. With the character at (100, 200),
    /// parameters 5 and 0 turn it toward (105, 200).
    /// </summary>
    public void FaceLocationPlus(List<string> prams)
    {
        StopMoving(_dummyParam);
        staticFaceTo(new Vector3(int.Parse(prams[0]) + x, int.Parse(prams[1]) + y), new Vector3(X, Y), this);
    }

    /// <summary>
    /// A fourth parameter of any value turns on walkAnywhere, so an unwalkable target is not
    /// replaced by the nearest node.
    /// </summary>
    public void FaceLocationWalk(List<string> prams)
    {
        if (prams.Count > 3)
        {
            staticWalkFaceTo(new Vector3(int.Parse(prams[0]), int.Parse(prams[1])), new Vector3(X, Y), this, true);
        }
        else
        {
            staticWalkFaceTo(new Vector3(int.Parse(prams[0]), int.Parse(prams[1])), new Vector3(X, Y), this, false);
        }
    }

    /// <summary>
    /// These typed overloads queue FaceLocation events. The two-argument form and blockingType 0
    /// block, and any other blockingType does not.
    /// </summary>
    public void FaceLocation(int dx, int dy)
    {
        var param = new List<string>();
        param.Add(dx.ToString());
        param.Add(dy.ToString());
        ScriptManager._sm.addScriptEvent("FaceLocation", name, param, true);
    }

    /// <summary>
    /// blockingType also travels as a third parameter, but the handler reads only the first two.
    /// </summary>
    public void FaceLocation(int dx, int dy, int blockingType)
    {
        var param = new List<string>();
        param.Add(dx.ToString());
        param.Add(dy.ToString());
        param.Add(blockingType.ToString());
        if (blockingType == 0)
        {
            ScriptManager._sm.addScriptEvent("FaceLocation", name, param, true);
        }
        else
        {
            ScriptManager._sm.addScriptEvent("FaceLocation", name, param, false);
        }
    }

    public void FaceLocationPlus(int dx, int dy, int blockingType)
    {
        var param = new List<string>();
        param.Add(dx.ToString());
        param.Add(dy.ToString());
        param.Add(blockingType.ToString());
        if (blockingType == 0)
        {
            ScriptManager._sm.addScriptEvent("FaceLocationPlus", name, param, true);
        }
        else
        {
            ScriptManager._sm.addScriptEvent("FaceLocationPlus", name, param, false);
        }
    }

    public void FaceLocationPlus(int dx, int dy)
    {
        var param = new List<string>();
        param.Add(dx.ToString());
        param.Add(dy.ToString());
        ScriptManager._sm.addScriptEvent("FaceLocationPlus", name, param, true);
    }

    public void FaceLocationWalk(int dx, int dy)
    {
        var param = new List<string>();
        param.Add(dx.ToString());
        param.Add(dy.ToString());
        ScriptManager._sm.addScriptEvent("FaceLocationWalk", name, param, true);
    }

    public void FaceLocationWalk(int dx, int dy, int blockingType)
    {
        var param = new List<string>();
        param.Add(dx.ToString());
        param.Add(dy.ToString());
        param.Add(blockingType.ToString());
        if (blockingType == 0)
        {
            ScriptManager._sm.addScriptEvent("FaceLocationWalk", name, param, true);
        }
        else
        {
            ScriptManager._sm.addScriptEvent("FaceLocationWalk", name, param, false);
        }
    }

    /// <summary>
    /// This form always sends four parameters, so the handler always runs with walkAnywhere on,
    /// whatever walkanywhere holds.
    /// </summary>
    public void FaceLocationWalk(int dx, int dy, int blockingType, int walkanywhere)
    {
        var param = new List<string>();
        param.Add(dx.ToString());
        param.Add(dy.ToString());
        param.Add(blockingType.ToString());
        param.Add(walkanywhere.ToString());
        if (blockingType == 0)
        {
            ScriptManager._sm.addScriptEvent("FaceLocationWalk", name, param, true);
        }
        else
        {
            ScriptManager._sm.addScriptEvent("FaceLocationWalk", name, param, false);
        }
    }

    /// <summary>
    /// Parameters are the room, then optionally x and y. The player stops, shuts up, records
    /// PreviousRoom, switches the camera's MainScript to the new room and enables camera control.
    /// Here StopMoving and ShutUp only queue events. Another character changes only its room and
    /// position, activates itself when that room is current, and shows its renderer only in the
    /// active room when visible.
    /// </summary>
    public void ChangeRoom(List<string> prams)
    {
        if (prams.Count == 1)
        {
            if (_renderLayer == RenderLayers.Player)
            {
                StopMoving();
                ShutUp();
                PreviousRoom = RoomManager.ActiveRoom;
                GameObject.Find("Camera").GetComponent<MainScript>().setRoom(int.Parse(prams[0]));
                _currentRoomID = int.Parse(prams[0]);
                MainScript.cameraControl = true;
            }
            else
            {
                StopMoving();
                _currentRoomID = int.Parse(prams[0]);
                if (_rm.getCurrentRoom().Number == int.Parse(prams[0]))
                {
                    gameObject.SetActiveRecursively(true);
                }
                if (_currentRoomID != RoomManager.ActiveRoom)
                    GetComponent<MeshRenderer>().enabled = false;
                else if (_Visible)
                    GetComponent<MeshRenderer>().enabled = true;
                else
                    GetComponent<MeshRenderer>().enabled = false;
            }
        }
        else if (prams.Count > 1)
        {
            if (_renderLayer == RenderLayers.Player)
            {
                StopMoving();
                ShutUp();
                PreviousRoom = RoomManager.ActiveRoom;
                GameObject.Find("Camera").GetComponent<MainScript>().setRoom(int.Parse(prams[0]));
                // Lower-case x and y queue SetPositionX and SetPositionY, so the player's new
                // position takes effect when those events run.
                x = int.Parse(prams[1]);
                y = int.Parse(prams[2]);
                _currentRoomID = int.Parse(prams[0]);
                MainScript.cameraControl = true;
            }
            else
            {
                StopMoving();
                _currentRoomID = int.Parse(prams[0]);
                if (GBV._GBV._rm.getCurrentRoom().Number == int.Parse(prams[0]))
                {
                    gameObject.SetActiveRecursively(true);
                }
                // Non-player positions are written directly through X and Y.
                X = int.Parse(prams[1]);
                Y = int.Parse(prams[2]);
                if (_currentRoomID != RoomManager.ActiveRoom)
                    GetComponent<MeshRenderer>().enabled = false;
                else if (_Visible)
                    GetComponent<MeshRenderer>().enabled = true;
                else
                    GetComponent<MeshRenderer>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Queues a non-blocking ChangeRoom with the room and the target position.
    /// </summary>
    public void ChangeRoom(int roomId, int dx, int dy)
    {
        var param = new List<string>();
        param.Add(roomId.ToString());
        param.Add(dx.ToString());
        param.Add(dy.ToString());
        ScriptManager._sm.addScriptEvent("ChangeRoom", name, param, false);
    }

    public void ChangeRoom(int roomId)
    {
        var param = new List<string>();
        param.Add(roomId.ToString());
        ScriptManager._sm.addScriptEvent("ChangeRoom", name, param, false);
    }

    /// <summary>
    /// Skips the queue and only hides the renderer when the character leaves the active room.
    /// UpdateCall shows it again when the rooms match.
    /// </summary>
    public void ChangeRoomInstantly(int roomId)
    {
        _currentRoomID = roomId;
        if (roomId != RoomManager.ActiveRoom)
            GetComponent<MeshRenderer>().enabled = false;
    }

	  /// <summary>
	  /// Returns the scale a character would have at vec. It uses the same rules and first-match
	  /// order as UpdateOverWalkableArea, but leaves the transform alone. It returns -1 when no
	  /// walkable area covers vec, and the route builders treat any value of 0 or below as 1.
	  /// </summary>
	  public float checkIfUseScaling(Vector2 vec){
		  var walkableAreas = _rm.getCurrentRoom().GetComponentsInChildren<WalkableArea>();
		  for(int j = 0; j < walkableAreas.Length; j++)
		  {
			  if(walkableAreas[j] != null)
				  if(walkableAreas[j]._pixelTable != null)
			  {
				  if(vec.x < 0 || vec.x > walkableAreas [j]._pixelTable.GetUpperBound (0)) {
					  continue;
				  }
				  var localy = (int)vec.y;
				  if(localy < 0 || localy > walkableAreas [j]._pixelTable.GetUpperBound (1)) {
					  continue;
				  }
				  if(walkableAreas [j]._pixelTable[(int)vec.x, localy])
				  {
					  if(walkableAreas[j].MaxScalingLevel == 0 && walkableAreas[j].MinScalingLevel == 0)
					  {
						  float fScale = ((float)walkableAreas[j].ScalingLevel) / 100.0f;
						  return fScale;
					  }
					  else if(localy <= walkableAreas[j].MIN)
					  {
						  float fScaleMIN = ((float)walkableAreas[j].MinScalingLevel) / 100.0f;
						  return fScaleMIN;
					  }
					  else if(localy >= walkableAreas[j].MAX)
					  {
						  float fScaleMAX = ((float)walkableAreas[j].MaxScalingLevel) / 100.0f;
						  return fScaleMAX;
					  }
					  else
					  {
						  float FinalD = walkableAreas[j].MAX - walkableAreas[j].MIN;
						  float FinalP = walkableAreas[j].MaxScalingLevel - walkableAreas[j].MinScalingLevel;
						  float localith = localy - walkableAreas[j].MIN;
						  localith = localith / FinalD;
						  localith = localith * FinalP;
						  float fScaleCUSTOM = walkableAreas[j].MinScalingLevel + localith;
						  fScaleCUSTOM = fScaleCUSTOM / 100.0f;						
						  return fScaleCUSTOM;
					  }
				  }
			  }
		  }
		  return -1f;
	  }

    /// <summary>
    /// Gets the closest node based on the node-map.
    /// </summary>
    /// <returns>The closest node.</returns>
    /// <param name="vec">Vector.</param>
    public Vector2 getClosestNode(Vector2 vec){
         // Finds the ObjectPathFinder by object name on every call.
         var finder = GameObject.Find("ObjectPathFinder").GetComponent<ObjectPathFinder>();
         return finder.getClosestNode(vec);
    }

    /// <summary>
    /// Walk handler. Parameters are x, y and an optional third that is 0 for walking anywhere. It
    /// only builds _altroute, the list of per-step points, and starts the walk. The update
    /// functions then move one point per animation step.
    /// </summary>
    public void Walk(List<string> prams)
    {
        if (Moving)
        {
            StopMoving(_dummyParam);
        }
        // Already at the target. StopMoving ends the walk at once, and for the player it also
        // releases a blocking Walk.
        if (X == int.Parse(prams[0]) && Y == int.Parse(prams[1]))
        {
            //allready there no need to do shit right
            StopMoving(_dummyParam);
            return;
        }

        #region bullshit nodemap

        Vector2 _dest = new Vector2(int.Parse(prams[0]), int.Parse(prams[1]));
        Vector2 _src = new Vector2(X, Y);

        Vector2 route = _dest - _src;

        var grid = new Vector2();

        bool foundDest = false;
        bool foundOrig = false;
        bool pixelType = false;

        // foundDest reads the room pixel table at the target, but only when the target is at least
        // 0 and below both upper bounds. pixelType records whether that read happened.
        if (_rm.getCurrentRoom()._pixelTable.GetUpperBound(0) > _dest.x 
                                   && _rm.getCurrentRoom()._pixelTable.GetUpperBound(1) > _dest.y
                                   && _dest.x > -1
                                   && _dest.y > -1) {
            foundDest = _rm.getCurrentRoom()._pixelTable[(int)_dest.x, (int)_dest.y];
            pixelType = true;
        }
        // foundOrig only records that the start lies within the same bounds. It does not read the
        // pixel.
        if (_rm.getCurrentRoom()._pixelTable.GetUpperBound(0) > _src.x
                                   && _rm.getCurrentRoom()._pixelTable.GetUpperBound(1) > _src.y
                                   && _src.x > -1
                                   && _src.y > -1)
        {
            foundOrig = true;
        }
    
        
        bool content = false;

        // A third parameter of 0 skips all walkability checks and walks in a straight line.
        if (prams.Count > 2)
        {
            if (int.Parse(prams[2]) == 0)
            {
                content = true;
            }
            else
            {
                content = false;
            }
        }

        #endregion

        if (content == false)
        {
            GameObject finder = GameObject.Find("ObjectPathFinder");
            ObjectPathFinder opf = finder.GetComponent<ObjectPathFinder>();
            

            bool directlyReachible = false;

            // A target that is unwalkable or outside the map is replaced by the nearest
            // path-finder node.
            if(foundDest == false) {
                _dest = getClosestNode(_dest);
            }

            route = _dest - _src;

            grid = _src;
            #region Dicks and Walls dude
            // Probes one pixel at a time from the start toward the target. Coming within 1.5
            // pixels means a straight walk works. Leaving the map, or meeting an unwalkable pixel
            // while the start is inside the map, means it does not.
            while(!directlyReachible) {
                if(_rm.getCurrentRoom()._pixelTable.GetUpperBound(0) < grid.x ||
                    _rm.getCurrentRoom()._pixelTable.GetUpperBound(1) < grid.y  ||
                    grid.x < 0  ||
                    grid.y < 0) {
                        break;
                }
                if ((!_rm.getCurrentRoom()._pixelTable[(int)grid.x, (int)grid.y]) && foundOrig)
                {
                    break;
                }
                if(Vector2.Distance(grid, _dest) < 1.5f) {
                    directlyReachible = true;
                    break;
                }            
                grid = grid + route.normalized;
            }
            #endregion

            if (directlyReachible == false)
            {       
            #region Pro Path Finder, yarr matey
                // Runs the path finder in this call. The start and end are given before and after
                // the reset, and UpdateCall repeats until donePath is set, so Walk does not return
                // before then.
                _altroute.Clear();
                _route.Clear();
                opf.addStartEnd(_src, _dest);
                opf.reset = true;
                opf.UpdateCall();
                opf.addStartEnd(_src, _dest);
                while (!opf.donePath)
                {
                    opf.UpdateCall();
                }

                // A copy of the solved node list, so later edits to it leave the finder's own list
                // alone.
                _route = new List<PathNode>(opf.solvedPath);
                var localRoute = new List<Vector2>();
                var extraRoute = new List<Vector2>();
                Vector2 __src, __dest;
                __src = new Vector2();
                bool realPath = true;
 
                // When the start pixel is unwalkable or outside the map, the route starts from the
                // first path node instead.
                if (foundOrig)
                {
                    if (!_rm.getCurrentRoom()._pixelTable[(int)_src.x, (int)_src.y])
                    {
                        _src = _route[0].Position;
                    }
                }
                else
                {
                    _src = _route[0].Position;
                }
                
                
                __src = _src;
                // The smoothed route begins at the start point as it stands after that correction.
                localRoute.Add(_src);

                Vector2 loc1 = Vector2.zero;
                bool localPathFound = false;

                for (int e = 0; e < _route.Count; e++)
                {
                    extraRoute.Add(_route[e].Position);
                }

                int lastIndex = 0;

                // When the target itself is walkable, the last node becomes the exact target.
                if (foundDest)
                {
                    _route[_route.Count - 1].Position = _dest;                    
                }
                
                // Line-of-sight smoothing. From the last kept point, nodes are scanned from the
                // far end backward, and the first one reachable in a straight line over walkable
                // pixels is kept; then the scan restarts from the end. If none past lastIndex is
                // reachable, the node after lastIndex is kept anyway. For example, with nodes A to
                // D, if D is reachable the route becomes start, D.
                for (int i = _route.Count - 1; i > -1; i--)
                {
                    __src = localRoute[localRoute.Count-1];
                    __dest = _route[i].Position;
                    loc1 = __dest - __src;
                    realPath = true;
                    bool useAnotherMethod = true;
    
                    if (i <= lastIndex)
                    {
                        if (i + 1 == _route.Count)
                        {
                            break;
                        }
                        else
                        {
                            localRoute.Add(_route[i + 1].Position);
                            lastIndex = i + 1;
                            i = _route.Count;
                        }
                    }
                    else
                    {

                        if (_route[i].Position == localRoute[(localRoute.Count-1)])
                        {
                            break; 
                        }
                        while (useAnotherMethod)
                            
                        {
                            // Within 1 pixel of the node, the line is clear, so the node is kept
                            // unless it is already the last kept point.
                            if(Vector2.Distance(__src, __dest) < 1f) {
                                if (realPath && _route[i].Position != localRoute[(localRoute.Count-1)])
                                {
                                    localRoute.Add(_route[i].Position);
                                    lastIndex = i;
                                    i = _route.Count;
                                }
                                break;
                            }
                            if (__src.x < 0 || __src.x > _rm.getCurrentRoom()._pixelTable.GetUpperBound(0)
                                                || __src.y < 0 || __src.y > _rm.getCurrentRoom()._pixelTable.GetUpperBound(1))
                            {
                                realPath = false;
                                break;
                            }
                            if (!_rm.getCurrentRoom()._pixelTable[(int)__src.x, (int)__src.y])
                            {
                                realPath = false;
                                break;
                            }
                            __src = __src + loc1.normalized;
                        }

                        if (localPathFound)
                        {
                            break;
                        }
                    }
                }
                int someIndex = 0;

                // Each consecutive pair of kept points becomes a straight segment of per-step
                // points appended to _altroute.
                for (int s = 0; s < localRoute.Count; s++)
                {
                    if (someIndex != s)
                    {
                        WalkAnyWhereCanSee(localRoute[someIndex], localRoute[s]);
                        someIndex = s;
                    }
                }

                if (someIndex != localRoute.Count - 1)
                {
                    WalkAnyWhereCanSee(localRoute[someIndex], localRoute[localRoute.Count - 1]);
                }

                if(pixelType == false && Vector2.Distance(_dest, new Vector2(X, Y)) > 5) {
                    WalkAnyWhereCanSee(localRoute[localRoute.Count-1], new Vector2(X,Y));
                }

                #region debugging memory leaks

                _route.Clear();

                #endregion
                // Path-finder walks turn toward each point as they go, and stepping starts at
                // index 1, past the starting point.
                _move = true;
                _walkFunctionRunning = true;
                _currentNode = 1;
                _useRealRoutes = true;
                return;
            #endregion
            }
        }

        #region basic style only works with regions
        #region More moaar moaar

        // Straight walk, used for walk-anywhere moves and for targets in plain sight. Points are
        // spaced by the walk speed times the area scale at each point.
        _altroute.Clear();

        _useRealRoutes = false;
        _src = new Vector2(X, Y);
        route = _dest - _src;

        bool lockX = false;
        bool lockY = false;

        if (route.x == 0) lockX = true;
        if (route.y == 0) lockY = true;

        // Start and target are identical, so no route is built and _move stays off.
        if (lockX && lockY) return;

        Vector2 grid2 = new Vector2();

        // Horizontal-only walk, where the last step is shortened toward the target. For example,
        // with speed 4, scale 0.5 and a move from x 100 to 103, the first step of 2 reaches 102.
        // The remaining 1 is less than 2, so the step becomes 1, which the scale halves to 0.5. At
        // 102.5 the loop stops, and 103 is appended.
        if (lockY)
        {
            if (_src.x < _dest.x)
            {
                grid2.x = MovementSpeedX;
            }
            else if (_src.x > _dest.x)
            {
                grid2.x = -MovementSpeedX;
            }
            else
            {
                grid2.x = 0;
            }

            if (_src.y < _dest.y)
            {
                grid2.y = MovementSpeedY;
            }
            else if (_src.y > _dest.y)
            {
                grid2.y = -MovementSpeedY;
            }
            else
            {
                grid2.y = 0;
            }

            while (Vector2.Distance(_src, _dest) > 1f)
            {
                // The list is capped: once it holds more than 110 points building stops, and the
                // target is still appended as the last point.
                if (_altroute.Count > 110)
                {
                    break;
                }

                // -1 from checkIfUseScaling means no walkable area is under the point, so that
                // step uses a scale of 1.
                float currentScale = checkIfUseScaling(_src);
                if (currentScale <= 0)
                {
                    currentScale = 1;
                }

                if (_src.y == _dest.y)
                {
                    grid2.y = 0;
                }
                if (_src.x == _dest.x)
                {
                    grid2.x = 0;
                }

                if (Mathf.Abs(_src.y - _dest.y) < (MovementSpeedY * currentScale) && Mathf.Abs(_src.y - _dest.y) != 0)
                {
                    if (_src.y < _dest.y)
                    {
                        grid2.y = Mathf.Abs(_src.y - _dest.y);
                    }
                    else if (_src.y > _dest.y)
                    {
                        grid2.y = -Mathf.Abs(_src.y - _dest.y);
                    }

                }
                else if (Mathf.Abs(_src.y - _dest.y) == 0)
                {
                    grid2.y = 0;
                }

                if (Mathf.Abs(_src.x - _dest.x) < (MovementSpeedX * currentScale) && Mathf.Abs(_src.x - _dest.x) != 0)
                {
                    if (_src.x < _dest.x)
                    {
                        grid2.x = Mathf.Abs(_src.x - _dest.x);
                    }
                    else if (_src.x > _dest.x)
                    {
                        grid2.x = -Mathf.Abs(_src.x - _dest.x);
                    }
                }
                else if (Mathf.Abs(_src.x - _dest.x) == 0)
                {
                    grid2.x = 0;
                }

                _altroute.Add(_src);

                _src = _src + (grid2 * currentScale);
            }

            _altroute.Add(_dest);
        }
        else if (lockX)
        {
            // Vertical-only walk, built the same way using MovementSpeedY.
            grid2.x = 0;

            if (_src.y < _dest.y)
            {
                grid2.y = MovementSpeedY;
            }
            else if (_src.y > _dest.y)
            {
                grid2.y = -MovementSpeedY;
            }
            else
            {
                grid2.y = 0;
            }

            while (Vector2.Distance(_src, _dest) > 1f)
            {
                if (_altroute.Count > 110)
                {
                    break;
                }

                float currentScale = checkIfUseScaling(_src);
                if (currentScale <= 0)
                {
                    currentScale = 1;
                }

                if (_src.y == _dest.y)
                {
                    grid2.y = 0;
                }

                if (Mathf.Abs(_src.y - _dest.y) < (MovementSpeedY * currentScale) && Mathf.Abs(_src.y - _dest.y) != 0)
                {
                    if (_src.y < _dest.y)
                    {
                        grid2.y = Mathf.Abs(_src.y - _dest.y);
                    }
                    else if (_src.y > _dest.y)
                    {
                        grid2.y = -Mathf.Abs(_src.y - _dest.y);
                    }
                }
                else if (Mathf.Abs(_src.y - _dest.y) == 0)
                {
                    grid2.y = 0;
                }
                _altroute.Add(_src);
                _src = _src + (grid2 * currentScale);
            }
            _altroute.Add(_dest);
        }
        else
        {
            // Diagonal walk, where the step length perp depends on the direction. With
            // MovementSpeedX 4 and MovementSpeedY 2, vertFactor is 2/(4-2) = 1 and vertMove is
            // 2×1+2 = 4. Mostly vertical moves step 4, and mostly horizontal moves step 4 × (180 -
            // |angle|)/180, which is 3.33 at 30 degrees. Equal speeds use MovementSpeedX for both.
            float movespeed = 0;
            float vertMove = 0;
            float perp;

            if (MovementSpeedX != MovementSpeedY)
            {
                float vertFactor = ((float)MovementSpeedY) / ((float)(MovementSpeedX - MovementSpeedY));
                vertMove = (((float)MovementSpeedY) * vertFactor) + MovementSpeedY;
                movespeed = (float)MovementSpeedX;
            }
            else
            {
                vertMove = MovementSpeedX;
                movespeed = MovementSpeedX;
            }
            perp = 0;
            float angle = Mathf.Atan2(route.y, route.x) * Mathf.Rad2Deg;

            if ((angle > -45) && (angle < 45))
            {
                perp = movespeed * ((180 - Mathf.Abs(angle)) / 180);
            }
            else if ((angle >= 45) && (angle <= 135))
            {
                perp = vertMove;
            }
            else if ((angle > 135) || (angle < -135))
            {
                // Mirrors the right-hand rule for leftward angles. For example, 150 degrees is 30
                // degrees off the axis, giving 150/180 of movespeed.
                perp = movespeed * ((180 - Mathf.Abs(180 - Mathf.Abs(angle))) / 180);
            }
            else if ((angle >= -135) && (angle <= -45))
            {
                perp = vertMove;
            }

            while (Vector2.Distance(_src, _dest) > 1.5f)
            {
                if (_altroute.Count > 110)
                {
                    break;
                }

                float currentScale = checkIfUseScaling(_src);
                if (currentScale <= 0)
                {
                    currentScale = 1;
                }

                grid2 = route.normalized * perp;

                if (_src.y == _dest.y)
                {
                    grid2.y = 0;
                }
                if (_src.x == _dest.x)
                {
                    grid2.x = 0;
                }

                // Stops before a step that would overshoot, and the target is appended directly
                // afterward.
                if (Vector2.Distance(_src, _dest) < Vector2.Distance(_src, (_src + grid2 * currentScale)))
                {
                    break;
                }

                _altroute.Add(_src);                    

                _src = _src + (grid2 * currentScale);
            }
            _altroute.Add(_dest);
        }

        #endregion
        // Straight walks also start at index 1.
        _move = true;
        _walkFunctionRunning = true;
        _currentNode = 1;
        #endregion
    }

    /// <summary>
    /// Appends the per-step points of one straight segment to _altroute without clearing it, so
    /// Walk can chain segments. It follows the same three cases as the straight walk in Walk, but
    /// the horizontal-only case uses one less than the walk speeds. Once the list has more than one
    /// entry, a point equal to the last one is not appended again.
    /// </summary>
    private void WalkAnyWhereCanSee(Vector2 start, Vector2 end)
    {
        Vector2 _src = start;
        Vector2 _dest = end;
        Vector2 route = _dest - _src;

        bool lockX = false;
        bool lockY = false;

        if (route.x == 0) lockX = true;
        if (route.y == 0) lockY = true;

        // A segment that ends where the list already ends adds nothing.
        if (_altroute.Count > 1)
        {
            if (_altroute[_altroute.Count - 1] == _dest)
            {
                return;
            }
        }

        if (lockX && lockY) return;

    
        Vector2 grid2 = Vector2.zero;

        // Horizontal-only segment. For example, with MovementSpeedX 4 and scale 1, the steps are 3
        // pixels long.
        if (lockY)
        {
            if (_src.x < _dest.x)
            {
                grid2.x = MovementSpeedX-1;
            }
            else if (_src.x > _dest.x)
            {
                grid2.x = -(MovementSpeedX-1);
            }
            else
            {
                grid2.x = 0;
            }

            if (_src.y < _dest.y)
            {
                grid2.y = MovementSpeedY;
            }
            else if (_src.y > _dest.y)
            {
                grid2.y = -MovementSpeedY;
            }
            else
            {
                grid2.y = 0;
            }

            while (Vector2.Distance(_src, _dest) > 1f)
            {
                if (_altroute.Count > 110)
                {
                    break;
                }

                float currentScale = checkIfUseScaling(_src);
                if (currentScale <= 0)
                {
                    currentScale = 1;
                }

                if (_src.y == _dest.y)
                {
                    grid2.y = 0;
                }
                if (_src.x == _dest.x)
                {
                    grid2.x = 0;
                }

                if (Mathf.Abs(_src.y - _dest.y) < ((MovementSpeedY-1) * currentScale) && Mathf.Abs(_src.y - _dest.y) != 0)
                {
                    if (_src.y < _dest.y)
                    {
                        grid2.y = Mathf.Abs(_src.y - _dest.y);
                    }
                    else if (_src.y > _dest.y)
                    {
                        grid2.y = -Mathf.Abs(_src.y - _dest.y);
                    }

                }
                else if (Mathf.Abs(_src.y - _dest.y) == 0)
                {
                    grid2.y = 0;
                }

                if (Mathf.Abs(_src.x - _dest.x) < ((MovementSpeedX-1) * currentScale) && Mathf.Abs(_src.x - _dest.x) != 0)
                {
                    if (_src.x < _dest.x)
                    {
                        grid2.x = Mathf.Abs(_src.x - _dest.x);
                    }
                    else if (_src.x > _dest.x)
                    {
                        grid2.x = -Mathf.Abs(_src.x - _dest.x);
                    }
                }
                else if (Mathf.Abs(_src.x - _dest.x) == 0)
                {
                    grid2.x = 0;
                }

                // With fewer than two points in the list the duplicate check is skipped, so the
                // first points of a route are always added.
                if (_altroute.Count > 1)
                {
                    if (_altroute[_altroute.Count - 1] != _src)
                    {
                        _altroute.Add(_src);
                    }
                }
                else
                {
                    _altroute.Add(_src);
                }
                _src = _src + (grid2*currentScale);
            }

            if (_altroute.Count > 1)
            {
                if (_altroute[_altroute.Count - 1] != _dest)
                {
                    _altroute.Add(_dest);
                }
            }
            else
            {
                _altroute.Add(_dest);
            }  
        }
        else if (lockX)
        {
            grid2.x = 0;

            if (_src.y < _dest.y)
            {
                grid2.y = MovementSpeedY;
            }
            else if (_src.y > _dest.y)
            {
                grid2.y = -MovementSpeedY;
            }
            else
            {
                grid2.y = 0;
            }

            while (Vector2.Distance(_src, _dest) > 1f)
            {
                if (_altroute.Count > 110)
                {
                    break;
                }

                float currentScale = checkIfUseScaling(_src);
                if (currentScale <= 0)
                {
                    currentScale = 1;
                }

                if (_src.y == _dest.y)
                {
                    grid2.y = 0;
                }

                if (Mathf.Abs(_src.y - _dest.y) < (MovementSpeedY * currentScale) && Mathf.Abs(_src.y - _dest.y) != 0)
                {
                    if (_src.y < _dest.y)
                    {
                        grid2.y = Mathf.Abs(_src.y - _dest.y);
                    }
                    else if (_src.y > _dest.y)
                    {
                        grid2.y = -Mathf.Abs(_src.y - _dest.y);
                    }
                }
                else if (Mathf.Abs(_src.y - _dest.y) == 0)
                {
                    grid2.y = 0;
                }

                if (_altroute.Count > 1)
                {
                    if (_altroute[_altroute.Count - 1] != _src)
                    {
                        _altroute.Add(_src);
                    }
                }
                else
                {
                    _altroute.Add(_src);
                }
                _src = _src + (grid2 * currentScale);
            }

            if (_altroute.Count > 1)
            {
                if (_altroute[_altroute.Count - 1] != _dest)
                {
                    _altroute.Add(_dest);
                }
            }
            else
            {
                _altroute.Add(_dest);
            }  
        } 
        else
        {
            float movespeed = 0;
            float vertMove = 0;
            float perp;
            
            if (MovementSpeedX != MovementSpeedY)
            {
                float vertFactor = ((float)MovementSpeedY) / ((float)(MovementSpeedX - MovementSpeedY));
                vertMove = (((float)MovementSpeedY) * vertFactor) + MovementSpeedY;
                movespeed = (float)MovementSpeedX;
            }
            else
            {
                vertMove = MovementSpeedX;
                movespeed = MovementSpeedX;
            }
            perp = 0;
            float angle = Mathf.Atan2(route.y, route.x) * Mathf.Rad2Deg;

            if ((angle > -45) && (angle < 45))
            {
                perp = movespeed * ((180 - Mathf.Abs(angle)) / 180);
            }
            else if ((angle >= 45) && (angle <= 135))
            {
                perp = vertMove;
            }
            else if ((angle > 135) || (angle < -135))
            {
                perp = movespeed * ((180 - Mathf.Abs(180 - Mathf.Abs(angle))) / 180);
            }
            else if ((angle >= -135) && (angle <= -45))
            {
                perp = vertMove;
            }

            while (Vector2.Distance(_src, _dest) > 1.5f)
            {
                if (_altroute.Count > 110)
                {
                    break;
                }

                float currentScale = checkIfUseScaling(_src);
                if (currentScale <= 0)
                {
                    currentScale = 1;
                }

                grid2 = route.normalized * perp;

                if (_src.y == _dest.y)
                {
                    grid2.y = 0;
                }
                if (_src.x == _dest.x)
                {
                    grid2.x = 0;
                }

                if (Vector2.Distance(_src, _dest) < Vector2.Distance(_src, (_src + grid2*currentScale)))
                {
                    //length is too short, we need to calculate using free movement
                    break;
                }

                if (_altroute.Count > 1)
                {
                    if (_altroute[_altroute.Count - 1] != _src)
                    {
                        _altroute.Add(_src);
                    }
                }
                else
                {
                    _altroute.Add(_src);
                }
 
                _src = _src + (grid2 * currentScale);             
            }

            if (_altroute.Count > 1)
            {
                if (_altroute[_altroute.Count - 1] != _dest)
                {
                    _altroute.Add(_dest);
                }
            }
            else
            {
                _altroute.Add(_dest);
            }  
        }
    }

    /// <summary>
    /// Walks to a given point.
    /// </summary>
    /// <param name="dx">The x coordinate.</param>
    /// <param name="dy">The y coordinate.</param>
    public void Walk(int dx, int dy)
    {
        // Stops any current walk, queues a blocking FaceLocationWalk so the character turns first,
        // then queues the Walk itself.
        if (Moving)
        {
            StopMoving();
        }
        FaceLocationWalk(dx, dy);
        var param = new List<string>();
        param.Add(dx.ToString());
        param.Add(dy.ToString());
        ScriptManager._sm.addScriptEvent("Walk", name, param);
    }

    /// <summary>
    /// Walks to a given point. With Turn
    /// </summary>
    /// <param name="dx">The x coordinate.</param>
    /// <param name="dy">The y coordinate.</param>
    /// <param name="blocking">Should it block or not, 0 means block, 1 means don't block.</param>
    public void Walk(int dx, int dy, int blocking)
    {
        if (Moving)
        {
            StopMoving();
        }
        FaceLocationWalk(dx, dy);
        var param = new List<string>();
        param.Add(dx.ToString());
        param.Add(dy.ToString());
        // Blocking values other than 0 or 1 queue no Walk, although the turn has already been
        // queued.
        if (blocking == 0)
        {
            ScriptManager._sm.addScriptEvent("Walk", name, param, true);
        }
        if (blocking == 1)
        {
            ScriptManager._sm.addScriptEvent("Walk", name, param, false);
        }
    }

    /// <summary>
    /// Walks to a given point. Without Turn
    /// </summary>
    /// <param name="dx">The x coordinate</param>
    /// <param name="dy">The y coordinate</param>
    /// <param name="blocking">Should it block or not, 0 means block, 1 means don't block.</param>
    /// <param name="walkingBlock">walk anywhere or not. 0 means walk anywhere, 1 means dont walk anywhere.</param>
    public void Walk(int dx, int dy, int blocking, int walkingBlock)
    {
        // walkingBlock becomes the Walk handler's third parameter, where 0 means walking anywhere.
        // The turn event gets four parameters, so it always faces the raw target.
        if (Moving)
        {
            StopMoving();
        }
        FaceLocationWalk(dx, dy, blocking, walkingBlock);
        var param = new List<string>();
        param.Add(dx.ToString());
        param.Add(dy.ToString());
        param.Add(walkingBlock.ToString());
        if (blocking == 0)
        {
            ScriptManager._sm.addScriptEvent("Walk", name, param, true);
        }
        if (blocking == 1)
        {
            ScriptManager._sm.addScriptEvent("Walk", name, param, false);
        }
    }

    /// <summary>
    /// Faces a give destination out of a given position
    /// </summary>
    /// <param name="destinationPos">Destination position</param>
    /// <param name="srcpos">Source position</param>
    /// <param name="c">Talking character</param>
    public void staticFaceTo(Vector2 destinationPos, Vector2 srcpos, Character c)
    {
        // Picks the view now being drawn, using the same priority as UpdateView for non-player
        // characters, so the turn can check which direction loops that view has.
        View visibleAnimation;

        if (Animating)
        {
            if (_lockView && CharacterState != CharacterStates.Speaking)
            {
                visibleAnimation = _currentView;
            }
            else if (CharacterState == CharacterStates.Speaking && _SpeechView != null)
            {
                visibleAnimation = _SpeechView;
            }
            else
            {
                visibleAnimation = _NormalView;
            }
        }
        else
        {
            if (CharacterState == CharacterStates.Speaking && _SpeechView != null)
            {
                visibleAnimation = _SpeechView;
            }
            else if (_lockView && CharacterState != CharacterStates.Speaking)
            {
                visibleAnimation = _currentView;
            }
            else if (CharacterState == CharacterStates.Walking)
            {
                visibleAnimation = _NormalView;
            }
            else
            {
                if (CharacterState == CharacterStates.Idle)
                {
                    if ((_idleCounter != -1 && _idleTicks < _idleCounter) || _idleCounter == -1 || (_IdleView == null))
                    {
                        visibleAnimation = _NormalView;
                    }
                    else
                    {
                        visibleAnimation = _IdleView;
                    }
                }
                else
                {
                    visibleAnimation = _NormalView;
                }
            }
        }
        var dest = new Vector2(destinationPos.x, destinationPos.y);
        var src = new Vector2(srcpos.x, srcpos.y);

        Vector2 diff = dest - src;

        // The target is at the current position, so nothing turns, and a blocking Face event at
        // the head of the queue is released.
        if (diff == Vector2.zero)
        {
            if (ScriptManager._sm.scriptQueue != null && ScriptManager._sm.scriptQueue.Count > 0)
            {
                checkIfFaceTo();
            }
            return;
        }

        //Find the angle in radians and convert this to degrees
        float angle = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg; 
        // Already facing the chosen side: a blocking Face event is released and nothing turns.
        // Turning to the opposite side can pass through a middle loop when the view has it. For
        // example, from left to right the character first shows the down loop, and a FaceLocation
        // one pixel to the right goes to the front of the queue.
        if ((angle > -45) && (angle < 45))
        {
            if (c.AnimationLoopID == 2)
            {
                    if ((ScriptManager._sm.scriptQueue != null) && (ScriptManager._sm.scriptQueue.Count > 0))
                    {
                        checkIfFaceTo();
                    }
                    return;
            }
            else if (c.AnimationLoopID == 1)
            {
                    if (visibleAnimation._animations[0] != null)
                    {
                        ScriptManager._sm._addToFrontOfStack = true;
                        c.FaceLocation(c.x + 1, c.y, 0);
                        ScriptManager._sm._addToFrontOfStack = false;
                        c.SetCurrentSubView(CharacterDirection.Down);
                    }
                    else
                    {
                        c.SetCurrentSubView(CharacterDirection.Right);
                    }
            }
            else
            {
                c.SetCurrentSubView(CharacterDirection.Right);
            }
        }
        else if ((angle >= 45) && (angle <= 135))
        {
            if (c.AnimationLoopID == 0)
            {
                    if ((ScriptManager._sm.scriptQueue != null) && (ScriptManager._sm.scriptQueue.Count > 0))
                    {
                        checkIfFaceTo();
                    }
                    return;
            }
			
            else if (c.AnimationLoopID == 3)
            {
                if (visibleAnimation._animations[2] != null)
                {
                    ScriptManager._sm._addToFrontOfStack = true;
                    c.FaceLocation(c.x, c.y - 1, 0);
                    ScriptManager._sm._addToFrontOfStack = false;
                    c.SetCurrentSubView(CharacterDirection.Right);
                }
                else
                {
                    c.SetCurrentSubView(CharacterDirection.Down);
                }
            }
            else
            {
                c.SetCurrentSubView(CharacterDirection.Down);
            }
        }
        else if ((angle > 135) || (angle < -135))
        {
            if (c.AnimationLoopID == 1)
            {
                    if ((ScriptManager._sm.scriptQueue != null) && (ScriptManager._sm.scriptQueue.Count > 0))
                    {
                        checkIfFaceTo();
                    }
                    return;
            }
			
            else if (c.AnimationLoopID == 2)
            {
                if (visibleAnimation._animations[0] != null)
                {
                    ScriptManager._sm._addToFrontOfStack = true;
                    c.FaceLocationWalk(c.x - 1, c.y, 0);
                    ScriptManager._sm._addToFrontOfStack = false;
                    c.SetCurrentSubView(CharacterDirection.Down);
                }
                else
                {
                    c.SetCurrentSubView(CharacterDirection.Left);
                }
            }
            else
            {
                c.SetCurrentSubView(CharacterDirection.Left);
            }
        }
        else if ((angle >= -135) && (angle <= -45))
        {
            if (c.AnimationLoopID == 3)
            {
                if ((ScriptManager._sm.scriptQueue != null) && (ScriptManager._sm.scriptQueue.Count > 0))
                {
                    checkIfFaceTo();
                }
                
                return;
            }
            else if (c.AnimationLoopID == 0)
            {
                if (visibleAnimation._animations[2] == null)
                {
                    c.SetCurrentSubView(CharacterDirection.Up);
                }
                else
                {
                    if ((visibleAnimation._animations[AnimationLoopID] != null))
                    {
                        ScriptManager._sm._addToFrontOfStack = true;
                        c.FaceLocation(c.x, c.y + 1, 0);
                        ScriptManager._sm._addToFrontOfStack = false;
                        c.SetCurrentSubView(CharacterDirection.Right);
                    }
                }
            }
            else
            {
                c.SetCurrentSubView(CharacterDirection.Up);
            }
        }
        else
        {
            Debug.LogError("StaticFaceTo failed");
        }
    }

    /// <summary>
    /// Same turning rules as staticFaceTo, with two differences. Unless walkAnywhere is set, a
    /// target on an unwalkable pixel is first replaced by the nearest path-finder node. Its queued
    /// middle steps are FaceLocationWalk events.
    /// </summary>
    public void staticWalkFaceTo(Vector2 destinationPos, Vector2 srcpos, Character c, bool walkAnywhere)
    {
        View visibleAnimation;

        if (Animating)
        {
            if (_lockView && CharacterState != CharacterStates.Speaking)
            {
                visibleAnimation = _currentView;
            }
            else if (CharacterState == CharacterStates.Speaking && _SpeechView != null)
            {
                visibleAnimation = _SpeechView;
            }
            else
            {
                visibleAnimation = _NormalView;
            }
        }
        else
        {
            if (CharacterState == CharacterStates.Speaking && _SpeechView != null)
            {
                visibleAnimation = _SpeechView;
            }
            else if (_lockView && CharacterState != CharacterStates.Speaking)
            {
                visibleAnimation = _currentView;
            }
            else if (CharacterState == CharacterStates.Walking)
            {
                visibleAnimation = _NormalView;
            }
            else
            {
                if (CharacterState == CharacterStates.Idle)
                {
                    if ((_idleCounter != -1 && _idleTicks < _idleCounter) || _idleCounter == -1 || (_IdleView == null))
                    {
                        visibleAnimation = _NormalView;
                    }
                    else
                    {
                        visibleAnimation = _IdleView;
                    }
                }
                else
                {
                    visibleAnimation = _NormalView;
                }
            }
        }
        var dest = new Vector2(destinationPos.x, destinationPos.y);
        var src = new Vector2(srcpos.x, srcpos.y);
        if (!walkAnywhere)
        {
            bool foundNode = false;
            // A target outside the map counts as found and is used as given.
            if (_rm.getCurrentRoom()._pixelTable.GetUpperBound(0) > dest.x
                        && _rm.getCurrentRoom()._pixelTable.GetUpperBound(1) > dest.y
                    && dest.x > -1 && dest.y > -1)
            {
                foundNode = _rm.getCurrentRoom()._pixelTable[(int)dest.x, (int)dest.y];
            } else
            {
                foundNode = true;
            }
            if (!foundNode)
            {
                dest = getClosestNode(dest);
            }
        }
        Vector2 diff = dest - src;

        if (diff == Vector2.zero)
        {
            if (ScriptManager._sm.scriptQueue != null && ScriptManager._sm.scriptQueue.Count > 0)
            {
                checkIfFaceTo();
            }
            return;
        }

        //Find the angle in radians and convert this to degrees
        float angle = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
        if ((angle > -45) && (angle < 45))
        {
            if (c.AnimationLoopID == 2)
            {
                if ((ScriptManager._sm.scriptQueue != null) && (ScriptManager._sm.scriptQueue.Count > 0))
                {

                    checkIfFaceTo();
                }
                return;
            }
            else if (c.AnimationLoopID == 1)
            {
                if (visibleAnimation._animations[0] != null)
                {
                    ScriptManager._sm._addToFrontOfStack = true;
                    c.FaceLocationWalk(c.x + 1, c.y, 0);
                    ScriptManager._sm._addToFrontOfStack = false;
                    c.SetCurrentSubView(CharacterDirection.Down);
                }
                else
                {
                    c.SetCurrentSubView(CharacterDirection.Right);
                }
            }
            else
            {
                c.SetCurrentSubView(CharacterDirection.Right);
            }
        }
        else if ((angle >= 45) && (angle <= 135))
        {
            if (c.AnimationLoopID == 0)
            {
                if ((ScriptManager._sm.scriptQueue != null) && (ScriptManager._sm.scriptQueue.Count > 0))
                {
                    checkIfFaceTo();
                }
                return;
            }
            else if (c.AnimationLoopID == 3)
            {
                if (visibleAnimation._animations[2] != null)
                {
                    ScriptManager._sm._addToFrontOfStack = true;
                    c.FaceLocationWalk(c.x, c.y - 1, 0);
                    ScriptManager._sm._addToFrontOfStack = false;
                    c.SetCurrentSubView(CharacterDirection.Right);
                }
                else
                {
                    c.SetCurrentSubView(CharacterDirection.Down);
                }
            }
            else
            {
                c.SetCurrentSubView(CharacterDirection.Down);
            }
        }
        else if ((angle > 135) || (angle < -135))
        {
            if (c.AnimationLoopID == 1)
            {
                if ((ScriptManager._sm.scriptQueue != null) && (ScriptManager._sm.scriptQueue.Count > 0))
                {
                    checkIfFaceTo();
                }
                return;
            }
            else if (c.AnimationLoopID == 2)
            {
                if (visibleAnimation._animations[0] != null)
                {
                    ScriptManager._sm._addToFrontOfStack = true;
                    c.FaceLocationWalk(c.x - 1, c.y, 0);
                    ScriptManager._sm._addToFrontOfStack = false;
                    c.SetCurrentSubView(CharacterDirection.Down);
                }
                else
                {
                    c.SetCurrentSubView(CharacterDirection.Left);
                }
            }
            else
            {
                c.SetCurrentSubView(CharacterDirection.Left);
            }
        }
        else if ((angle >= -135) && (angle <= -45))
        {
            if (c.AnimationLoopID == 3)
            {
                if ((ScriptManager._sm.scriptQueue != null) && (ScriptManager._sm.scriptQueue.Count > 0))
                {
                    checkIfFaceTo();
                }
               
                return;
            }
            else if (c.AnimationLoopID == 0)
            {
		        if (visibleAnimation._animations[2] == null)
                {
                    c.SetCurrentSubView(CharacterDirection.Up);
                }
                else
                {
                    if ((visibleAnimation._animations[AnimationLoopID] != null))
                    {
                        ScriptManager._sm._addToFrontOfStack = true;
                        c.FaceLocationWalk(c.x, c.y + 1, 0);
                        ScriptManager._sm._addToFrontOfStack = false;
                        c.SetCurrentSubView(CharacterDirection.Right);
                    }
                }
            }
            else
            {
                c.SetCurrentSubView(CharacterDirection.Up);
            }
        }
        else
        {
            Debug.LogError("walkFaceTo failed");
        }
    }

    /// <summary>
    /// Releases the head of the script queue when it is a blocking FaceLocation, FaceCharacter,
    /// FaceLocationPlus or FaceLocationWalk. Callers check first that the queue is not empty.
    /// </summary>
    private void checkIfFaceTo()
    {
        if (ScriptManager._sm.scriptQueue[0] == "FaceLocation" && ScriptManager._sm.scriptBlocking[0])
        {
            ScriptManager._sm.stopBlocking(name);
        }
        else if (ScriptManager._sm.scriptQueue[0] == "FaceCharacter" && ScriptManager._sm.scriptBlocking[0])
        {
            ScriptManager._sm.stopBlocking(name);
        }
        else if (ScriptManager._sm.scriptQueue[0] == "FaceLocationPlus" && ScriptManager._sm.scriptBlocking[0])
        {
            ScriptManager._sm.stopBlocking(name);
        }
        else if (ScriptManager._sm.scriptQueue[0] == "FaceLocationWalk" && ScriptManager._sm.scriptBlocking[0])
        {
            ScriptManager._sm.stopBlocking(name);
        }
    }

    /// <summary>
    /// Tint the character.
    /// </summary>
    /// <param name="red">Red component. 100 to 0</param>
    /// <param name="green">Green component. 100 to 0</param>
    /// <param name="blue">Blue component. 100 to 0</param>
    /// <param name="saturation">Saturation .. 0= gray, 100 is original.</param>
    /// <param name="luminance">Luminance .. 0 is black, 100 original.</param>
    public void Tint(int red, int green, int blue, int saturation, int luminance)
    {
        // Reading .material gives this renderer its own material instance, so the tint affects
        // only this character. Regions pass the same light level for all three channels, and 100
        // is the value used for no region.
        Material _tintMat = GetComponent<MeshRenderer>().material;
        _tintMat.SetFloat("R", red);
        _tintMat.SetFloat("G", green);
        _tintMat.SetFloat("B", blue);
        _tintMat.SetFloat("Alpha", 1);
    }

    /// <summary>
    /// Sets the script manager's _halfBlocking and marks this as a player move, then runs the Walk
    /// handler directly with the same parameters. MonkeyJob clears _halfBlocking again.
    /// </summary>
    public void MovePlayer(List<string> prams)
    {
        ScriptManager._sm._halfBlocking = true;
        _movePlayer = true;
        Walk(prams);
    }

    /// <summary>
    /// Queues a blocking MovePlayer. updatePlayer and StopMoving release it when the walk ends.
    /// </summary>
    public void MovePlayer(int dx, int dy)
    {
        var param = new List<string>();
        param.Add(dx.ToString());
        param.Add(dy.ToString());
        ScriptManager._sm.addScriptEvent("MovePlayer", name, param, true);
    }
    
    #region UpdateFunctions

    /// <summary>
    /// updates the animation-cycle/idle timer.
    /// </summary>
    private void UpdateAnimationDelay()
    {
        // Reads the delay of the frame now showing from the visible view. While Animating, that is
        // the locked, speech or normal view. Otherwise it is the speech, locked, normal or idle
        // view according to the state.
        if (Animating)
        {
            if (_lockView && CharacterState != CharacterStates.Speaking)
            {
                currentFrameAnimationDelay = _currentView.getCurrentFrameAnimationDelay();
            }
            else if (CharacterState == CharacterStates.Speaking)
            {
                currentFrameAnimationDelay = _SpeechView.getCurrentFrameAnimationDelay();
            }
            else
            {
                currentFrameAnimationDelay = _NormalView.getCurrentFrameAnimationDelay();
            }
        }
        else
        {
            if (CharacterState == CharacterStates.Speaking)
            {
                if (_SpeechView != null)
                {
                    currentFrameAnimationDelay = _SpeechView.getCurrentFrameAnimationDelay();
                }
                else
                {
                    currentFrameAnimationDelay = _NormalView.getCurrentFrameAnimationDelay();
                }
            }
            else if (_lockView && CharacterState != CharacterStates.Speaking)
            {
                currentFrameAnimationDelay = _currentView.getCurrentFrameAnimationDelay();
            }
            else if (CharacterState == CharacterStates.Walking)
            {
                currentFrameAnimationDelay = _NormalView.getCurrentFrameAnimationDelay();
            }
            else if (CharacterState == CharacterStates.Idle)
            {
                if ((_idleTicks < _idleCounter && _idleCounter != -1) || _idleCounter == -1 || (_IdleView == null))
                {
                    currentFrameAnimationDelay = _NormalView.getCurrentFrameAnimationDelay();
                }
                else
                {
                    currentFrameAnimationDelay = _IdleView.getCurrentFrameAnimationDelay();
                }
            }
            else
            {
                Debug.LogError("FIX IT");
            }
        }
    }

    /// <summary>
    /// Update the vertex data for the current frame/view.
    /// </summary>
    private void UpdateView()
    {
        // Draws the current frame. It picks the view, lets it advance through UpdateCall, and
        // copies its vertices, uvs and indices into the mesh. It also sets the texture, plays the
        // frame's sound when the frame changes, and recomputes _realBaseline and the scale.
        // Finally it releases any blocking Face event.
        Frame playedFrame;
        View visibleAnimation;

        if (_renderLayer == RenderLayers.Player)
        {
            if (Animating)
            {
                if (_lockView && CharacterState != CharacterStates.Speaking)
                {
                    visibleAnimation = _currentView;
                }
                else if (CharacterState == CharacterStates.Speaking && _SpeechView != null)
                {
                    visibleAnimation = _SpeechView;
                }
                else
                {
                    visibleAnimation = _NormalView;
                }
            }
            else
            {
                // For the player, the speech view is used only while a speech timer runs. With
                // foreground speech that is stimerOn. With background speech it needs _bgsTimerOn
                // and an unlocked view; a locked view stays during background speech.
                if (CharacterState == CharacterStates.Speaking && stimerOn && _SpeechView != null)
                {
                    visibleAnimation = _SpeechView;
                }
                else if ((!_lockView && CharacterState == CharacterStates.Speaking) && _bgsTimerOn && _SpeechView != null)
                {
                    visibleAnimation = _SpeechView;
                }
                else if ((_lockView && CharacterState == CharacterStates.Speaking) && _bgsTimerOn && _SpeechView != null)
                {
                    visibleAnimation = _currentView;
                }
                else if (_lockView && CharacterState != CharacterStates.Speaking)
                {
                    visibleAnimation = _currentView;
                }
                else
                {
                    if (CharacterState == CharacterStates.Walking)
                    {
                        visibleAnimation = _NormalView;
                    }
                    else
                    {
                        if (CharacterState == CharacterStates.Idle)
                        {
                            if ((_idleCounter != -1 && _idleTicks < _idleCounter) || _idleCounter == -1 ||
                                (_IdleView == null))
                            {
                                visibleAnimation = _NormalView;
                            }
                            else
                            {
                                visibleAnimation = _IdleView;
                            }
                        }
                        else
                        {
                            visibleAnimation = _NormalView;
                        }
                    }
                }
            }
        }
        else
        {
            if (Animating)
            {
                if (_lockView && CharacterState != CharacterStates.Speaking)
                {
                    visibleAnimation = _currentView;
                }
                else if (CharacterState == CharacterStates.Speaking && _SpeechView != null)
                {
                    visibleAnimation = _SpeechView;
                }
                else
                {
                    visibleAnimation = _NormalView;
                }
            }
            else
            {
                if (CharacterState == CharacterStates.Speaking && _SpeechView != null)
                {
                    visibleAnimation = _SpeechView;
                }
                else if (_lockView && CharacterState != CharacterStates.Speaking)
                {
                    visibleAnimation = _currentView;
                }
                else if (CharacterState == CharacterStates.Walking)
                {
                    visibleAnimation = _NormalView;
                }
                else
                {
                    if (CharacterState == CharacterStates.Idle)
                    {
                        if ((_idleCounter != -1 && _idleTicks < _idleCounter) || _idleCounter == -1 || (_IdleView == null))
                        {
                            visibleAnimation = _NormalView;
                        }
                        else
                        {
                            visibleAnimation = _IdleView;
                        }
                    }
                    else
                    {
                        visibleAnimation = _NormalView;
                    }
                }
            }
        }
        
        
        // Fallbacks by name. When both the normal view and the chosen view are missing, the view
        // named VIEW3 becomes the normal view. A player with no speech view gets VIEW4, which is
        // also the view drawn this time.
        if (_NormalView == null && visibleAnimation == null)
        {
            _NormalView = GameObject.Find("Views").GetComponent<Views>().getView("VIEW3");
            visibleAnimation = _NormalView;
        }
        if (_renderLayer == RenderLayers.Player && _SpeechView == null)
        {
            _SpeechView = GameObject.Find("Views").GetComponent<Views>().getView("VIEW4");
            visibleAnimation = _SpeechView;
        }

        visibleAnimation.UpdateCall(gameObject);

        _vertices = visibleAnimation.vertices;
        _uvs = visibleAnimation.uvs;
        _indices = visibleAnimation.indices;

        playedFrame = visibleAnimation.getFrame();
        // PlaySound runs only when the view returns a different frame from the last one.
        if (playedFrame != LastPlayedFrame)
        {
            LastPlayedFrame = playedFrame.PlaySound();
        }
        GetComponent<MeshRenderer>().material.mainTexture = visibleAnimation.getTexture();

        Mesh currentMesh = GetComponent<MeshFilter>().mesh;

        currentMesh.vertices = _vertices;
        currentMesh.triangles = _indices;
        currentMesh.uv = _uvs;

        // For example, a transform y of -300 and a frame baseline of 20 give _realBaseline -320.
        _realBaseline = (int)transform.position.y - playedFrame._realBaseline;

        // Manual scaling uses Scaling as a percentage, so 150 gives a scale of 1.5.
        if (ManualScaling)
        {
            transform.localScale = new Vector3(Scaling/100f, Scaling/100f, 1);
        }
        else
        {
            UpdateOverWalkableArea();
        }

        // A turn therefore blocks the script only until the next redraw, which releases a blocking
        // Face event at the head of the queue.
        if (ScriptManager._sm.scriptQueue != null && ScriptManager._sm.scriptQueue.Count > 0)
        {
            if (ScriptManager._sm.scriptQueue[0] == "FaceLocation" && ScriptManager._sm.scriptBlocking[0])
            {
                ScriptManager._sm.stopBlocking(name);
            }
            else if (ScriptManager._sm.scriptQueue[0] == "FaceCharacter" && ScriptManager._sm.scriptBlocking[0])
            {
                ScriptManager._sm.stopBlocking(name);
            }
            else if (ScriptManager._sm.scriptQueue[0] == "FaceLocationPlus" && ScriptManager._sm.scriptBlocking[0])
            {
                ScriptManager._sm.stopBlocking(name);
            }
            else if (ScriptManager._sm.scriptQueue[0] == "FaceLocationWalk" && ScriptManager._sm.scriptBlocking[0])
            {
                ScriptManager._sm.stopBlocking(name);
            }
        }
    }

    #endregion

    /// <summary>
    /// mouseOver() Check if we are standing on the character
    /// </summary>
    /// <param name="vec">Vector3(mouseX, mouseY, 0)</param>
    /// <returns>
    /// @return: boolean
    /// </returns>
    public bool mouseOver(Vector3 vec)
    {
        // Hit test for a point in world coordinates. The sprite is treated as a rectangle standing
        // on the transform's position: from its y up to y + _vertices[0].y, and within
        // _vertices[1].x on either side of its x. Inside that rectangle, the view showing now
        // answers a per-pixel test.
        if (_currentRoomID < 1)
        {
            return false;
        }
        if (_currentRoomID != RoomManager.ActiveRoom)
        {
            return false;
        }
        if (!Clickable)
        {
            return false;
        }
        if (!Visible)
        {
            return false;
        }
        // For example, with the position at (200, -300), _vertices[0].y 80, _vertices[1].x 20 and
        // the point (210, -250), the local pixel is (30, 50).
        if (transform.position.y < vec.y)
        {
            if ((transform.position.y) + _vertices[0].y > vec.y)
            {
                if ((transform.position.x + _vertices[1].x) > vec.x)
                {
                    if (transform.position.x - _vertices[1].x < vec.x)
                    {
                        int sx = (int) (vec.x - (transform.position.x - _vertices[1].x));
                        int sy = (int) (vec.y - transform.position.y);
                        if (_lockView && _currentView != null)
                        {
                            return _currentView.getPixel(sx, sy);
                        }
                        // An idle character uses the normal view until the idle timer runs out. A
                        // Speaking character with no speech view, or a Walking one with no normal
                        // view, reports no hit.
                        if (CharacterState == CharacterStates.Idle)
                        {
                            if ((_idleCounter != -1 && _idleTicks < _idleCounter) || _idleCounter == -1 || (_IdleView == null))
                            {
                                return _NormalView.getPixel(sx, sy);
                            }
                            return _IdleView.getPixel(sx, sy);
                        }
                        if (CharacterState == CharacterStates.Speaking && _SpeechView != null)
                        {
                            return _SpeechView.getPixel(sx, sy);
                        }
                        if (CharacterState == CharacterStates.Walking && _NormalView != null)
                        {
                            return _NormalView.getPixel(sx, sy);
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Sets the current direction loop of the visible view.
    /// </summary>
    /// <param name="dir">
    /// @param CharacterDirection
    /// </param>
    public void SetCurrentSubView(CharacterDirection dir)
    {
        // Applies the direction to the view being drawn, chosen by the same rules as staticFaceTo.
        // The View decides which loop that means.
        View visibleAnimation;
        if (Animating)
        {
            if (_lockView && CharacterState != CharacterStates.Speaking)
            {
                visibleAnimation = _currentView;
            }
            else if (CharacterState == CharacterStates.Speaking && _SpeechView != null)
            {
                visibleAnimation = _SpeechView;
            }
            else
            {
                visibleAnimation = _NormalView;
            }
        }
        else
        {
            if (CharacterState == CharacterStates.Speaking && _SpeechView != null)
            {
                visibleAnimation = _SpeechView;
            }
            else if (_lockView && CharacterState != CharacterStates.Speaking)
            {
                visibleAnimation = _currentView;
            }
            else if (CharacterState == CharacterStates.Walking)
            {
                visibleAnimation = _NormalView;
            }
            else
            {
                if (CharacterState == CharacterStates.Idle)
                {
                    if ((_idleCounter != -1 && _idleTicks < _idleCounter) || _idleCounter == -1 || (_IdleView == null))
                    {
                        visibleAnimation = _NormalView;
                    }
                    else
                    {
                        visibleAnimation = _IdleView;
                    }
                }
                else
                {
                    visibleAnimation = _NormalView;
                }
            }
        }
        visibleAnimation.SetCurrentAnimation (dir, this);
    }

    #region View functions

    /// <summary>
    /// Locks the view.
    /// </summary>
    /// <param name="prams">
    /// @param List(string)
    /// </param>
    public void LockView(List<string> prams)
    {
        // Forces the view whose ID is the first parameter until UnlockView, lifts any loop
        // restriction on it, and redraws at once.
        _lockView = true;
        View v = GameObject.Find("Views").GetComponent<Views>().getView(int.Parse(prams[0]));
        _currentView = v;
        _currentView.UnlockLoop();
        justSetView = true;
        UpdateView();
    }

    /// <summary>
    /// Queues LockView with the view ID.
    /// </summary>
    public void LockView(int viewID)
    {
        var param = new List<string>();
        param.Add(viewID.ToString());
        ScriptManager._sm.addScriptEvent("LockView", name, param);
    }

    public void LockView(View view)
    {
        var param = new List<string>();
        param.Add(view.ID.ToString());
        ScriptManager._sm.addScriptEvent("LockView", name, param);
    }

    /// <summary>
    /// Locks the view frame.
    /// </summary>
    /// <param name="prams">
    /// @param List(string)
    /// </param>
    public void LockViewFrame(List<string> prams) // prams = viewid, loopid,frameid
    {
        // Parameters are the view ID, loop and frame. The view is held on that loop and frame, and
        // the loop is kept in _lockedloop so UnlockView can leave the character facing it.
        _lockView = true;
        _currentView = GameObject.Find("Views").GetComponent<Views>().getView(int.Parse(prams[0]));
        _currentView.LockView(int.Parse(prams[1]));
        _lockedloop = int.Parse(prams[1]);
        _currentView.SetFrame(int.Parse(prams[2]));
        justSetView = true;
        UpdateView();
    }

    public void LockViewFrame(int viewId, int loop, int frame)
    {
        var param = new List<string>();
        param.Add(viewId.ToString());
        param.Add(loop.ToString());
        param.Add(frame.ToString());
        ScriptManager._sm.addScriptEvent("LockViewFrame", name, param);
    }

    public void LockViewFrame(View view, int loop, int frame)
    {
        var param = new List<string>();
        param.Add(view.ID.ToString());
        param.Add(loop.ToString());
        param.Add(frame.ToString());
        ScriptManager._sm.addScriptEvent("LockViewFrame", name, param);
    }

    /// <summary>
    /// Unlocks the view
    /// </summary>
    /// <param name="prams">
    /// @param List(string)
    /// </param>
    public void UnlockView(List<string> prams)
    {
        // Ends a lock. If a loop was locked, the character keeps it as AnimationLoopID. Animation
        // stops and drawing returns to the state-based views from frame 0.
        if (_lockView && _lockedloop > -1)
        {
            AnimationLoopID = _lockedloop;
        }
        _lockedloop = -1;
        _currentView = null;
        Animating = false;
        _lockView = false;
        AnimationRepeat = 0;
        frame = 0;
        justSetView = true;
        UpdateView();
    }

    public void UnlockView()
    {
        ScriptManager._sm.addScriptEvent("UnlockView", name, _dummyParam);
    }

    /// <summary>
    /// Sets the normal view.
    /// </summary>
    /// <param name="prams">
    /// @param List
    /// </param>
    public void SetNormalView(List<string> prams)
    {
        // Only replaces the field. The next regular UpdateView draws the new view.
        _NormalView = GameObject.Find("Views").GetComponent<Views>().getView(int.Parse(prams[0]));
    }

    public void SetNormalView(View view)
    {
        var param = new List<string>();
        param.Add(view.ID.ToString());
        ScriptManager._sm.addScriptEvent("SetNormalView", name, param);
    }

    /// <summary>
    /// Sets the idle view.
    /// </summary>
    /// <param name="prams">
    /// @param List
    /// </param>
    public void SetIdleView(List<string> prams)
    {
        // Parameters are a view ID, or -1 to remove the idle view, and optionally an idle delay
        // that is multiplied by basicTick. Without the second parameter the previous delay stays.
        if (int.Parse(prams[0]) != -1)
        {
            _IdleView = GameObject.Find("Views").GetComponent<Views>().getView(int.Parse(prams[0]));
            if (prams.Count > 1)
            {
                _idleCounter = int.Parse(prams[1])*MainScript.basicTick;
            }
        }
        else
        {
            _IdleView = null;
            _idleCounter = -1;
        }
    }

    /// <summary>
    /// Queues only the view ID, so the idle delay stays as it was.
    /// </summary>
    public void SetIdleView(View view)
    {
        var param = new List<string>();
        param.Add(view.ID.ToString());
        ScriptManager._sm.addScriptEvent("SetIdleView", name, param);
    }

    /// <summary>
    /// Multiplies seconds by 40 before queuing. For example, 5 seconds become 200, which the
    /// handler then multiplies by basicTick.
    /// </summary>
    public void SetIdleView(int viewID, int seconds)
    {
        seconds *= 40;
        var param = new List<string>();
        param.Add(viewID.ToString());
        param.Add(seconds.ToString());
        ScriptManager._sm.addScriptEvent("SetIdleView", name, param);
    }

    public void SetIdleView(View view, int seconds)
    {
        seconds *= 40;
        var param = new List<string>();
        param.Add(view.ID.ToString());
        param.Add(seconds.ToString());
        ScriptManager._sm.addScriptEvent("SetIdleView", name, param);
    }

    /// <summary>
    ///Changes the walk speed.
    /// </summary>
    /// <param name="prams">
    /// @param Lists
    /// </param>
    public void SetWalkSpeed(List<string> prams)
    {
        // The new speeds apply to routes built by later Walk calls, not to a route already built.
        MovementSpeedX = int.Parse(prams[0]);
        MovementSpeedY = int.Parse(prams[1]);
    }

    public void SetWalkSpeed(int dx, int dy)
    {
        var param = new List<string>();
        param.Add(dx.ToString());
        param.Add(dy.ToString());
        ScriptManager._sm.addScriptEvent("SetWalkSpeed", name, param);
    }

    /// <summary>
    /// Stops the character walking
    /// </summary>
    /// <param name="prams">@param List</param>
    public void StopMoving(List<string> prams)
    {
        // Ends any walk at once: both routes are cleared, the state becomes Idle and the index is
        // reset. A walk cut off mid-way goes back to frame 0. The player version also clears
        // _movePlayer and releases a blocking Walk or MovePlayer at the head of the queue.
        if (_renderLayer == RenderLayers.Player)
        {
            if (CharacterState == CharacterStates.Walking)
            {
                frame = 0;
            }
            _walkFunctionRunning = false;
            _move = false;
            _movePlayer = false;
            if (_route != null)
            {
                _route.Clear();
            }
            if (_altroute != null)
            {
                _altroute.Clear();
            }
            CharacterState = CharacterStates.Idle;
            _currentNode = 0;
            if (ScriptManager._sm.scriptQueue.Count > 0)
            {
                if (ScriptManager._sm.scriptQueue[0] == "Walk" && ScriptManager._sm.scriptBlocking[0])
                {
                    ScriptManager._sm.stopBlocking(name);
                }
                else if (ScriptManager._sm.scriptQueue[0] == "MovePlayer" && ScriptManager._sm.scriptBlocking[0])
                {
                    ScriptManager._sm.stopBlocking(name);
                }
            }
        }
        else
        {
            if (CharacterState == CharacterStates.Walking)
            {
                frame = 0;
            }
            _walkFunctionRunning = false;
            _move = false;
            if (_route != null)
            {
                _route.Clear();
            }
            if (_altroute != null)
            {
                _altroute.Clear();
            }
            CharacterState = CharacterStates.Idle;
            _currentNode = 0;
        }
    }

    /// <summary>
    /// Queues the stop rather than stopping now.
    /// </summary>
    public void StopMoving()
    {
        ScriptManager._sm.addScriptEvent("StopMoving", name, _dummyParam);
    }

    /// <summary>
    /// Changes the view.
    /// </summary>
    /// <param name="prams">
    /// @param List(string)
    /// </param>
    public void ChangeView(List<string> prams)
    {
        // Unlocks any view, replaces the normal view with the given ID and redraws at once.
        int status = int.Parse(prams[0]);
        UnlockView(_dummyParam);
        _NormalView = GameObject.Find("Views").GetComponent<Views>().getView(status);
        justSetView = true;
        UpdateView();
    }

    public void ChangeView(int viewId)
    {
        var param = new List<string>();
        param.Add(viewId.ToString());
        ScriptManager._sm.addScriptEvent("ChangeView", name, param);
    }

    /// <summary>
    /// Queues through the ID overload.
    /// </summary>
    public void ChangeView(View view)
    {
        ChangeView(view.ID);
    }

    /// <summary>
    /// Sets the new speech view.
    /// </summary>
    /// <param name="prams">
    /// @param List
    /// </param>
    public void SetSpeechView(List<string> prams)
    {
        // Only replaces the field. The speech view shows the next time the character speaks.
        int test = int.Parse(prams[0]);
        _SpeechView = GameObject.Find("Views").GetComponent<Views>().getView(test);
    }

    public void SetSpeechView(int viewID)
    {
        var param = new List<string>();
        param.Add(viewID.ToString());
        ScriptManager._sm.addScriptEvent("SetSpeechView", name, param);
    }

    public void SetSpeechView(View viewID)
    {
        var param = new List<string>();
        param.Add(viewID.ID.ToString());
        ScriptManager._sm.addScriptEvent("SetSpeechView", name, param);
    }

    /// <summary>
    /// Animates the character.
    /// </summary>
    /// <param name="prams">
    /// loop, delay, blocking, repeat, direction
    /// </param>
    public void Animate(List<string> prams)
    {
        // Parameters are loop, delay and blocking (0 blocks), then optionally repeat and
        // direction. It makes the character visible, restarts the tick and frame, and stores delay
        // × basicTick in _delay.
        _Visible = true;
        int loop = int.Parse(prams[0]);
        int delay = int.Parse(prams[1]);
        int repeat = 0;
        int direction = 0;
        _tick = 0;
        frame = 0;
        Animating = true;
        AnimationLoopID = loop;
        _delay = delay*MainScript.basicTick;

        if (_lockView)
        {
            _currentView.UnlockLoop();
        }

        // 0 marks the animation as blocking, and any other value does not.
        if (int.Parse(prams[2]) == 0)
        {
            currentAnimationBlocking = true;
        }
        else
        {
            currentAnimationBlocking = false;
        }

        if (prams.Count > 3)
        {
            repeat = int.Parse(prams[3]);
        }

        // A non-zero direction starts at frame 99 instead of 0.
        if (prams.Count > 4)
        {
            direction = int.Parse(prams[4]);
            if (direction == 0)
            {
                frame = 0;
            }
            else
            {
                frame = 99;
            }
        }

        AnimationDirection = direction;
        AnimationRepeat = repeat;

        justSetView = true;
        UpdateView();
    }

    /// <summary>
    /// The two-argument form sends blocking 0.
    /// </summary>
    public void Animate(int loop, int delay)
    {
        var param = new List<string>();
        param.Add(loop.ToString());
        param.Add(delay.ToString());
        param.Add("0");
        ScriptManager._sm.addScriptEvent("Animate", name, param, true);
    }

    public void Animate(int loop, int delay, int blockingStyle)
    {
        var param = new List<string>();
        param.Add(loop.ToString());
        param.Add(delay.ToString());
        param.Add(blockingStyle.ToString());
        if (blockingStyle == 0)
        {
            ScriptManager._sm.addScriptEvent("Animate", name, param, true);
        }
        else
        {
            ScriptManager._sm.addScriptEvent("Animate", name, param, false);
        }
    }

    /// <summary>
    /// Parameters are sent in the handler's order, blocking before repeat, even though this method
    /// takes repeatStyle first.
    /// </summary>
    public void Animate(int loop, int delay, int repeatStyle, int blockingStyle)
    {
        var param = new List<string>();
        param.Add(loop.ToString());
        param.Add(delay.ToString());
        param.Add(blockingStyle.ToString());
        param.Add(repeatStyle.ToString());
        if (blockingStyle == 0)
        {
            ScriptManager._sm.addScriptEvent("Animate", name, param, true);
        }
        else
        {
            ScriptManager._sm.addScriptEvent("Animate", name, param, false);
        }
    }

    public void Animate(int loop, int delay, int repeatStyle, int blockingStyle, int direction)
    {
        var param = new List<string>();
        param.Add(loop.ToString());
        param.Add(delay.ToString());
        param.Add(blockingStyle.ToString());
        param.Add(repeatStyle.ToString());
        param.Add(direction.ToString());
        if (blockingStyle == 0)
        {
            ScriptManager._sm.addScriptEvent("Animate", name, param, true);
        }
        else
        {
            ScriptManager._sm.addScriptEvent("Animate", name, param, false);
        }
    }

    #endregion

    #region Inventory functions

    /// <summary>
    /// Checks the amount of items in the inventory.
    /// </summary>
    /// <param name="itemID">@param int(item id)</param>
    /// <returns>
    /// @return: int
    /// </returns>
    public int InventoryQuantity(int itemID)
    {
        // Asks the shared inventory for the count of items with this ID.
        return GBV._GBV._inventory.inventoryQuantity(itemID);
    }

    /// <summary>
    /// Removes an item from the inventory.
    /// </summary>
    /// <param name="prams">
    /// @param List(string)
    /// </param>
    public void LoseInventory(List<string> prams)
    {
        // When the GUI has a last-selected slot, that slot is removed and the selection cleared.
        // Otherwise the item is removed by ID. The inventory is redrawn either way.
        if (GBV._GBV._gui._lastSelected != null)
        {
            GBV._GBV._inventory.loseInventory(int.Parse(prams[0]), GBV._GBV._gui._lastSelected.slot);
            GBV._GBV._gui._lastSelected = null;
        }
        else if (!GBV._GBV._inventory.loseInventory(int.Parse(prams[0])))
        {
            Debug.LogError("Something is seriously wrong with the game!!!");
        }
        GBV._GBV._inventory.drawInventory();
    }

    public void LoseInventory(Item aitem)
    {
        var param = new List<string>();
        param.Add(aitem.ID.ToString());
        ScriptManager._sm.addScriptEvent("LoseInventory", name, param, false);
    }

    public void LoseInventory(int itemId)
    {
        var param = new List<string>();
        param.Add(itemId.ToString());
        ScriptManager._sm.addScriptEvent("LoseInventory", name, param, false);
    }

    /// <summary>
    /// Finds the item with the given id and puts it in the inventory
    /// </summary>
    /// <param name="prams">
    /// @param List(string)
    /// </param>
    public void AddInventory(List<string> prams)
    {
        // Scans every Item under the Items object and adds each one whose ID matches. With no
        // match, nothing is added and nothing is logged.
        Item[] gameitems = GameObject.Find("Items").GetComponentsInChildren<Item>();
        foreach (Item it in gameitems)
        {
            if (it.ID == int.Parse(prams[0]))
            {
                if (!GBV._GBV._inventory.addItem(it))
                {
                    Debug.LogError("Something is seriously wrong with the game!!!");
                }
            }
        }
        GBV._GBV._inventory.drawInventory();
    }

    public void AddInventory(Item aitem)
    {
        var param = new List<string>();
        param.Add(aitem.ID.ToString());
        ScriptManager._sm.addScriptEvent("AddInventory", name, param, false);
    }

    public void AddInventory(int itemId)
    {
        var param = new List<string>();
        param.Add(itemId.ToString());
        ScriptManager._sm.addScriptEvent("AddInventory", name, param, false);
    }

    public bool HasInventory(Item aitem)
    {
        return GBV._GBV._inventory.hasInventory(aitem.ID);
    }

    public bool HasInventory(int itemId)
    {
        return GBV._GBV._inventory.hasInventory(itemId);
    }

    #endregion

    #region object functions

    /// <summary>
    /// Faces the character to another characters position.
    /// </summary>
    /// <param name="prams">x, y of the other character</param>
    public void FaceCharacter(List<string> prams)
    {
        // Turns toward the position in the parameters. The typed overloads take that position from
        // the other character when they queue the event.
        staticFaceTo(new Vector3(int.Parse(prams[0]), int.Parse(prams[1])), new Vector3(X, Y), this);
    }

    /// <summary>
    /// The other character's x and y are read now, so a later move by that character is not
    /// followed.
    /// </summary>
    public void FaceCharacter(Character c)
    {
        var param = new List<string>();
        param.Add(c.x.ToString());
        param.Add(c.y.ToString());
        ScriptManager._sm.addScriptEvent("FaceCharacter", name, param);
    }

    public void FaceCharacter(Character c, int blockType)
    {
        var param = new List<string>();
        param.Add(c.x.ToString());
        param.Add(c.y.ToString());
        param.Add(blockType.ToString());
        if (blockType == 0)
        {
            ScriptManager._sm.addScriptEvent("FaceCharacter", name, param, true);
        }
        else
        {
            ScriptManager._sm.addScriptEvent("FaceCharacter", name, param, false);
        }
    }

    #region Set Functions
    /// <summary>
    /// Sets the visibility of the character.
    /// </summary>
    /// <param name="prams">@param List</param>
    public void SetVisible(List<string> prams)
    {
        // Only stores the flag. UpdateCall shows or hides the renderer and the bubble on the next
        // frame.
        _Visible = bool.Parse(prams[0]);  
    }

    public void SetVisible(bool b)
    {
        var param = new List<string>();
        param.Add(b.ToString());
        ScriptManager._sm.addScriptEvent("SetVisible", name, param);
    }

    /// <summary>
    /// Sets the ignore walkbehinds.
    /// </summary>
    /// <param name="prams">@param List;;</param>
    public void SetIgnoreWalkbehinds(List<string> prams)
    {
        _IgnoreWalkbehinds = bool.Parse(prams[0]);
    }

    public void SetIgnoreWalkbehinds(bool b)
    {
        var param = new List<string>();
        param.Add(b.ToString());
        ScriptManager._sm.addScriptEvent("SetIgnoreWalkbehinds", name, param);
    }

    /// <summary>
    /// Sets the pos x.
    /// </summary>
    /// <param name="prams">@param List;;</param>
    public void SetPositionX(List<string> prams)
    {
        // Moves the transform through X. The setters of lower-case x and y queue this handler and
        // SetPositionY.
        X = int.Parse(prams[0]);        
    }

    public void SetPositionX(int dx)
    {
        var param = new List<string>();
        param.Add(dx.ToString());
        ScriptManager._sm.addScriptEvent("SetPositionX", name, param);
    }

    public void SetPositionY(List<string> prams)
    {
        Y = int.Parse(prams[0]);
    }

    public void SetPositionY(int dy)
    {
        var param = new List<string>();
        param.Add(dy.ToString());
        ScriptManager._sm.addScriptEvent("SetPositionY", name, param);
    }

    /// <summary>
    /// Sets the loop ID.
    /// </summary>
    /// <param name="prams">@param List;;</param>
    public void SetLoop(List<string> prams)
    {
        // Sets the loop, restarts at frame 0 and redraws at once.
        AnimationLoopID = int.Parse(prams[0]);
        frame = 0;
        justSetView = true;
        UpdateView();
    }

    public void SetLoop(int loopID)
    {
        var param = new List<string>();
        param.Add(loopID.ToString());
        ScriptManager._sm.addScriptEvent("SetLoop", name, param);
    }

    public void SetFrame(List<string> prams)
    {
        // Redraws at once with the new frame.
        frame = int.Parse(prams[0]);
        justSetView = true;
        UpdateView();
    }

    public void SetFrame(int frameID)
    {
        var param = new List<string>();
        param.Add(frameID.ToString());
        ScriptManager._sm.addScriptEvent("SetFrame", name, param);
    }

    /// <summary>
    /// Sets the offset x of the character.
    /// </summary>
    /// <param name="prams">@param List;;</param>
    public void SetPX(List<string> prams)
    {
        // Adds the parameter to the current X. For example, X 100 and a parameter of -5 give 95.
        X = X + int.Parse(prams[0]);
    }

    public void SetPX(int val)
    {
        var param = new List<string>();
        param.Add(val.ToString());
        ScriptManager._sm.addScriptEvent("SetPX", name, param);
    }

    /// <summary>
    /// Sets the offset Y of the character.
    /// </summary>
    /// <param name="prams">@param List;;</param>
    public void SetPY(List<string> prams)
    {
        Y = Y + int.Parse(prams[0]);
    }

    public void SetPY(int val)
    {
        var param = new List<string>();
        param.Add(val.ToString());
        ScriptManager._sm.addScriptEvent("SetPY", name, param);
    }

    /// <summary>
    /// Sets the manual scaling.
    /// </summary>
    /// <param name="prams">@param List;;</param>
    private void SetManualScale(List<string> prams)
    {
        // Stores the flag that UpdateView checks before choosing manual or area scaling.
        _ManualScaling = bool.Parse(prams[0]);        
    }

    private void SetManualScale(bool val)
    {
        var param = new List<string>();
        param.Add(val.ToString());
        ScriptManager._sm.addScriptEvent("SetManualScale", name, param, false);
    }

    /// <summary>
    /// Sets the Character scaling to an arbitrary value.
    /// </summary>
    /// <param name="prams">@param List;;</param>
    private void SetScaling(List<string> prams)
    {
        // Stored as a percentage. UpdateView uses Scaling/100 while ManualScaling is on.
        _Scaling = int.Parse(prams[0]);        
    }

    /// <summary>
    /// Sets the character as solid
    /// </summary>
    /// <param name="prams">@param List;;</param>
    public void SetSolid(List<string> prams)
    {
        // Marks a 20 by 5 block of the room's pixel table unwalkable at the character's feet, then
        // calls the path finder's changeGrid(0). The block covers columns X - 9 to X + 10 and rows
        // -_realBaseline - 4 to -_realBaseline. For example, X 200 and _realBaseline -320 give
        // columns 191 to 210 and rows 316 to 320.
        Solid = true;
            ObjectPathFinder pf = GameObject.Find("ObjectPathFinder").GetComponent<ObjectPathFinder>();
            for (int i = 0; i < 5; i++)
                for (int j = -10; j < 10; j++)
                    _rm.getCurrentRoom()._pixelTable[X - j, (_realBaseline*-1 - i)] = false;
            for (int i = 0; i < ScriptManager._sm._instantscriptQueue.Count; i++) {
                if (ScriptManager._sm._instantscriptQueue[i] == "SetSolid" &&
                    ScriptManager._sm._instantscriptQueue[i] == "RestoreWalkableArea" &&
                    ScriptManager._sm._instantscriptQueue[i] == "RemoveWalkableArea"  &&
                    ScriptManager._sm._instantscriptQueue[i] == "RemoveSolid"
                    ) {
                        return;
                }
            }
            pf.changeGrid(0);
    }

    public void SetSolid()
    {
            ScriptManager._sm.addScriptEvent("SetSolid", name, _dummyParam);
    }

    public void RemoveSolid(List<string> prams)
    {
        // Reverses SetSolid by marking the same block walkable, so it depends on X and
        // _realBaseline being unchanged since SetSolid. Pixels that were unwalkable before
        // SetSolid become walkable too.
        Solid = false;
	        ObjectPathFinder pf = GameObject.Find("ObjectPathFinder").GetComponent<ObjectPathFinder>();
            for (int i = 0; i < 5; i++) {
                for (int j = -10; j < 10; j++) {
                    _rm.getCurrentRoom()._pixelTable[X - j, (_realBaseline*-1 - i)] = true;
                }
            }
        for (int i = 0; i < ScriptManager._sm._instantscriptQueue.Count; i++) {
            if (ScriptManager._sm._instantscriptQueue[i] == "SetSolid" &&
                ScriptManager._sm._instantscriptQueue[i] == "RestoreWalkableArea" &&
                ScriptManager._sm._instantscriptQueue[i] == "RemoveWalkableArea"  &&
                ScriptManager._sm._instantscriptQueue[i] == "RemoveSolid"
                ) {
                    return;
            }
        }
	        pf.changeGrid(0);
    }

    public void RemoveSolid()
    {
            ScriptManager._sm.addScriptEvent("RemoveSolid", name, _dummyParam);
    }

    private void SetScaling(int val)
    {
        var param = new List<string>();
        param.Add(val.ToString());
        ScriptManager._sm.addScriptEvent("SetScaling", name, param, false);
    }

    /// <summary>
    /// Sets the baseline.
    /// </summary>
    /// <param name="prams">@param List;;</param>
    private void SetBaseline(List<string> prams)
    {
        // Stores the baseline directly. The property setter queues this handler.
        _Baseline = int.Parse(prams[0]);        
    }

    private void SetBaseline(int val)
    {
        var param = new List<string>();
        param.Add(val.ToString());
        ScriptManager._sm.addScriptEvent("SetBaseline", name, param, false);
    }

    private void SetDialogueOffsetY(List<string> prams)
    {
        // Writes dialogueOffsetX, the vertical bubble offset that MoveBubbleAboveCharacter adds to
        // y.
        this.dialogueOffsetX = float.Parse(prams[0]);
    }

    private void SetDialogueOffsetY(float offset)
    {
        var param = new List<string>();
        param.Add(offset.ToString());
        ScriptManager._sm.addScriptEvent("SetDialogueOffsetY", name, param);
    }

    private void SetDialogueOffsetX(List<string> prams)
    {
        // Writes dialogueOffsetXXX, the horizontal bubble offset.
        this.dialogueOffsetXXX = float.Parse(prams[0]);
    }

    private void SetDialogueOffsetX(float offset)
    {
        var param = new List<string>();
        param.Add(offset.ToString());
        ScriptManager._sm.addScriptEvent("SetDialogueOffsetX", name, param);
    }
    #endregion

    private void ShutUp(List<string> prams)
    {
        // Makes both speech timers count as finished, so the next animation step ends any speech
        // the usual way, including releasing a blocking Say.
        _bgsSpeechTicks = _bgsSpeechTimer;
        SpeechTicks = SpeechTimer;
    }

    public void ShutUp() 
    {
        ScriptManager._sm.addScriptEvent("ShutUp", name, _dummyParam);
    }
    /// <summary>
    /// Clears the _halfBlocking flag that MovePlayer sets.
    /// </summary>
    public void MonkeyJob(List<string> prams)
    {
        ScriptManager._sm._halfBlocking = false; //unlock fading blacks and bring physical control 
    }

    public void MonkeyJob() {
        ScriptManager._sm.addScriptEvent("MonkeyJob", name, _dummyParam);
    }
    #endregion

    #endregion

    /// <summary>
    /// Serializes the stuff here
    /// </summary>
    /// <returns></returns>
    private Dictionary<string, object> getVariables()
    {
        // Every value is stored as a string so it can become an XML attribute. View references are
        // written as IDs, with 0 for none. CharacterState is written as its integer value, and
        // _characterViewState is always written as 0.
        var data = new Dictionary<string, object>();
        data.Add("RealName", RealName.ToString());
        data.Add("Name", name.ToString());
        data.Add("Moving", Moving.ToString());
        data.Add("_lockView", _lockView.ToString());
        data.Add("Clickable", Clickable.ToString());
        data.Add("Animating", Animating.ToString());
        data.Add("ManualScaling", ManualScaling.ToString());
        data.Add("Visible", Visible.ToString());
        data.Add("IgnoreWalkbehinds", IgnoreWalkbehinds.ToString());
        data.Add("Solid", Solid.ToString());
        data.Add("overRegionOver", overRegionOver.ToString());
        data.Add("overLimit", overLimit.ToString());
        data.Add("_notJustEnteredRoom", _notJustEnteredRoom.ToString());
        data.Add("_animateIdle", _animateIdle.ToString());
        data.Add("stimerOn", stimerOn.ToString());
        data.Add("_bgsTimerOn", _bgsTimerOn.ToString());
        data.Add("X", X.ToString());
        data.Add("Y", Y.ToString());
        data.Add("Room", Room.ToString());
        data.Add("Scaling", Scaling.ToString());
        data.Add("Baseline", Baseline.ToString());
        data.Add("PreviousRoom", PreviousRoom.ToString());
        data.Add("frame", frame.ToString());
        data.Add("_currentRoomID", _currentRoomID.ToString());
        data.Add("AnimationRepeat", AnimationRepeat.ToString());
        data.Add("AnimationLoopID", AnimationLoopID.ToString());
        data.Add("CharacterState", ((int) CharacterState).ToString());
        data.Add("AnimationDirection", AnimationDirection.ToString());
        data.Add("_characterViewState", "0");
        data.Add("SpeechAnimationDelay", SpeechAnimationDelay.ToString());
        data.Add("currentFrameAnimationDelay", currentFrameAnimationDelay.ToString());
        data.Add("MovementSpeedX", MovementSpeedX.ToString());
        data.Add("MovementSpeedY", MovementSpeedY.ToString());
        data.Add("overRegion", overRegion.ToString());
        data.Add("_idleCounter", _idleCounter.ToString());
        data.Add("_idleTicks", _idleTicks.ToString());
        data.Add("SpeechTimer", SpeechTimer.ToString());
        data.Add("SpeechTicks", SpeechTicks.ToString());
        data.Add("_bgsSpeechTimer", _bgsSpeechTimer.ToString());
        data.Add("_bgsSpeechTicks", _bgsSpeechTicks.ToString());
        data.Add("_delay", _delay.ToString());
        data.Add("dialogueOffsetX", dialogueOffsetX.ToString());
        data.Add("dialogueOffsetXXX", dialogueOffsetXXX.ToString());
        if (_NormalView != null)
        {
            data.Add("_NormalViewID", _NormalView.ID.ToString());
        }
        else
        {
            data.Add("_NormalViewID", "0");
        }
        if (_currentView != null)
        {
            data.Add("_currentViewID", _currentView.ID.ToString());
        }
        else
        {
            data.Add("_currentViewID", "0");
        }
        if (_IdleView != null)
        {
            data.Add("_IdleViewID", _IdleView.ID.ToString());
        }
        else
        {
            data.Add("_IdleViewID", "0");
        }
        if (_SpeechView != null)
        {
            data.Add("_SpeechViewID", _SpeechView.ID.ToString());
        }
        else
        {
            data.Add("_SpeechViewID", "0");
        }

        return data;
    }

    /// <summary>
    /// Serializes the character info as xml.
    /// </summary>
    public void saveNow()
    {
        // Writes each value as an attribute on this character's node from IOManager, adding any
        // attribute that does not exist yet, and marks the node saved with the string True.
        XmlNode attr = IOManager.getCharacterNode(name);
        attr.Attributes["saved"].Value = true.ToString();
        XmlAttribute add;
        var data = getVariables();

        foreach (string s in data.Keys)
        {
            add = attr.Attributes[s];
            if (add == null)
            {
                add = IOManager.createAttribute(s);
                attr.Attributes.Append(add);
            }
            attr.Attributes[s].Value = data[s] as string;
        }
    }

    /// <summary>
    /// Loads the serialized xml file.
    /// </summary>
    /// <returns>
    /// @return bool
    /// </returns>
    private bool loadNow()
    {
        // Loads only when the node's saved attribute equals the string True. It then copies every
        // attribute into a dictionary for setVariables and returns true. Otherwise it returns
        // false, and DirtyStart uses the start values.
        XmlNode attr = IOManager.getCharacterNode(name);
        string check = attr.Attributes["saved"].Value;
        if (check == true.ToString())
        {
            var data = new Dictionary<string, object>();
            foreach (XmlAttribute att in attr.Attributes)
            {
                data.Add(att.Name, att.Value);
            }
            setVariables(data);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sets the character variables with the xml node data.
    /// </summary>
    /// <param name="data">@param Dictionary;</param>
    private void setVariables(Dictionary<string, object> data)
    {
        // Restores the saved fields. View references come back as IDs for DirtyStart to resolve.
        // Only a UnityException is caught, and fields assigned before a failure keep their new
        // values.
        try
        {
            RealName = data["RealName"] as string;
            _move = bool.Parse(data["Moving"] as string);
            Clickable = bool.Parse(data["Clickable"] as string);
            _lockView = bool.Parse(data["_lockView"] as string);
            Animating = bool.Parse(data["Animating"] as string);
            _ManualScaling = bool.Parse(data["ManualScaling"] as string);
            _Visible = bool.Parse(data["Visible"] as string);
            _IgnoreWalkbehinds = bool.Parse(data["IgnoreWalkbehinds"] as string);
            Solid = bool.Parse(data["Solid"] as string);
            overRegionOver = bool.Parse(data["overRegionOver"] as string);
            overLimit = bool.Parse(data["overLimit"] as string);
            _notJustEnteredRoom = bool.Parse(data["_notJustEnteredRoom"] as string);
            _animateIdle = bool.Parse(data["_animateIdle"] as string);
            stimerOn = bool.Parse(data["stimerOn"] as string);
            _bgsTimerOn = bool.Parse(data["_bgsTimerOn"] as string);
            // X and Y write the transform directly, so the position is restored at once.
            X = int.Parse(data["X"] as string);
            Y = int.Parse(data["Y"] as string);
            _Scaling = int.Parse(data["Scaling"] as string);
            // Baseline goes through its property, so this value is queued as a SetBaseline event
            // instead of being stored at once.
            Baseline = int.Parse(data["Baseline"] as string);
            PreviousRoom = int.Parse(data["PreviousRoom"] as string);
            _currentRoomID = int.Parse(data["_currentRoomID"] as string);
            frame = int.Parse(data["frame"] as string);
            AnimationRepeat = int.Parse(data["AnimationRepeat"] as string);
            AnimationLoopID = int.Parse(data["AnimationLoopID"] as string);
            AnimationDirection = int.Parse(data["AnimationDirection"] as string);
            SpeechAnimationDelay = float.Parse(data["SpeechAnimationDelay"] as string);
            currentFrameAnimationDelay = float.Parse(data["currentFrameAnimationDelay"] as string);
            MovementSpeedX = int.Parse(data["MovementSpeedX"] as string);
            MovementSpeedY = int.Parse(data["MovementSpeedY"] as string);
            overRegion = int.Parse(data["overRegion"] as string);
            _idleCounter = float.Parse(data["_idleCounter"] as string);
            _idleTicks = float.Parse(data["_idleTicks"] as string);
            SpeechTimer = float.Parse(data["SpeechTimer"] as string);
            SpeechTicks = float.Parse(data["SpeechTicks"] as string);
            _bgsSpeechTimer = float.Parse(data["_bgsSpeechTimer"] as string);
            _bgsSpeechTicks = float.Parse(data["_bgsSpeechTicks"] as string);
            _delay = float.Parse(data["_delay"] as string);
            dialogueOffsetX = float.Parse(data["dialogueOffsetX"] as string);
            dialogueOffsetXXX = float.Parse(data["dialogueOffsetXXX"] as string);

            // The saved integer maps 0 to Idle and 2 to Speaking, and anything else, including 1,
            // to Walking.
            var charaState = int.Parse(data["CharacterState"] as string);

            if (charaState == 0)
            {
                CharacterState = CharacterStates.Idle;
            }
            else if (charaState == 2)
            {
                CharacterState = CharacterStates.Speaking;
            }
            else
            {
                CharacterState = CharacterStates.Walking;
            }

            // Only the IDs are restored here. DirtyStart, which calls loadNow, resolves them to
            // View objects right afterward.
            _NormalViewID = int.Parse(data["_NormalViewID"] as string);
            _currentViewID = int.Parse(data["_currentViewID"] as string);
            _IdleViewID = int.Parse(data["_IdleViewID"] as string);
            _SpeechViewID = int.Parse(data["_SpeechViewID"] as string);
        }
        catch (UnityException)
        {
        }
    }
}
