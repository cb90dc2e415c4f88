/// <summary>
/// Runs the scripted behaviour of one room. The public `LookH`, `InteractH`, `PickUpH`, `UseInvH`,
/// `Mode8H` and `Mode9H` methods route hotspot ids to handlers, and `LookO`, `PickUpO` and `Mode9O`
/// do the same for object ids. `OverRegion` routes region ids the same way. Handlers use the scene
/// objects cached by `DirtyStart` and shared `GBV._GBV` flags, which together form one puzzle
/// chain: lifting the board shows the note, taking it gives `iStoveNote`, and using that on the
/// stove sets `room20_isStoveUnlocked`. Opening the stove then sets `room20_isStoveOpen` and shows
/// `oKey`, which can be taken as `iKey`. Opening the door shows `oDoorway` and leaves for room 9.
/// Entry position and cutscenes depend on `cEgo.PreviousRoom`.
/// </summary>
public class room20_budshack : RoomScriptBase {
  private Hotspot hBoard;
  private Object_o oBoard;
  private Object_o oDoorway;
  private Object_o oKey;
  private Object_o oNote;
  private Object_o oStarAnim;
  private Object_o oStoveOpen;
  /// <summary>
  /// Set when the character first enters region 2 while `oBoard` is hidden, and cleared on leaving
  /// it, so the step sound plays once per entry rather than every frame spent on the region.
  /// </summary>
  private bool festerSteppedOnBoard;
  public room20_budshack() {
  
  }
  /// <summary>
  /// Each object is found by its exact scene name, and every handler that touches these fields
  /// depends on this having run. If a name is not present, `Find` returns null and the
  /// `GetComponent` call throws.
  /// </summary>
  public void DirtyStart() {
    base.DirtyStart();
    hBoard = UnityEngine.GameObject.Find("hs_11_hBoard").GetComponent<Hotspot>();
    oBoard = UnityEngine.GameObject.Find("oBoard").GetComponent<Object_o>();
    oDoorway = UnityEngine.GameObject.Find("oDoorway").GetComponent<Object_o>();
    oKey = UnityEngine.GameObject.Find("oKey").GetComponent<Object_o>();
    oNote = UnityEngine.GameObject.Find("oNote").GetComponent<Object_o>();
    oStarAnim = UnityEngine.GameObject.Find("oStarAnim").GetComponent<Object_o>();
    oStoveOpen = UnityEngine.GameObject.Find("oStoveOpen").GetComponent<Object_o>();
  }
  
  /// <summary>
  /// Reset only repeats the lookup, so the cached references point at the current scene objects
  /// again.
  /// </summary>
  public void Reset() {
    DirtyStart();
  }
  
  /// <summary>
  /// Hotspot id 10 has no branch here, so it falls through to `Unhandled` like any other unknown
  /// id.
  /// </summary>
  public void LookH(int id) {
    if (id == 1) {// Fireplace
      hFireplace_Look();
    } else if (id == 2) {// Bed
      hBed_Look();
    } else if (id == 3) {// Pan
      hPan_Look();
    } else if (id == 4) {// Fiddle
      hFiddle_Look();
    } else if (id == 5) {// Painting
      hPainting_Look();
    } else if (id == 6) {// Window
      hWindow_Look();
    } else if (id == 7) {// Can
      hCan_Look();
    } else if (id == 8) {// Door
      hDoor_Look();
    } else if (id == 9) {// Coat
      hCoat_Look();
    } else if (id == 11) {// Board
      hBoard_Look();
    } else if (id == 12) {// Pipe
      hPipe_Look();
    } else if (id == 13) {// Stove
      hStove_Look();
    } else if (id == 14) {// Knob
      hKnob_Look();
    } else {
      Unhandled();
    }
  }
  
  /// <summary>
  /// Coat and Board interactions reuse their pick-up handlers, so interacting and picking up give
  /// the same result for those two hotspots.
  /// </summary>
  public void InteractH(int id) {
    if (id == 14) {// Knob
      hKnob_Interact();
    } else if (id == 2) {// Bed
      hBed_Interact();
    } else if (id == 4) {// Fiddle
      hFiddle_Interact();
    } else if (id == 9) {// Coat
      hCoat_PickUp();
    } else if (id == 11) {// Board
      hBoard_PickUp();
    } else {
      Unhandled();
    }
  }
  
  public void Mode9H(int id) {
    if (id == 8) {// Door
      hDoor_Mode9();
    } else {
      Unhandled();
    }
  }
  
  public void PickUpH(int id) {
    if (id == 4) {// Fiddle
      hFiddle_PickUp();
    } else if (id == 7) {// Can
      hCan_PickUp();
    } else if (id == 5) {// Painting
      hPainting_PickUp();
    } else if (id == 3) {// Pan
      hPan_PickUp();
    } else if (id == 9) {// Coat
      hCoat_PickUp();
    } else if (id == 11) {// Board
      hBoard_PickUp();
    } else {
      Unhandled();
    }
  }
  
  /// <summary>
  /// Both the stove and its knob go to `hStove_UseInv`, which does its own check of the held item
  /// and mode and calls `Unhandled` when they don't match.
  /// </summary>
  public void UseInvH(int id) {
    if (id == 13) {// Stove
      hStove_UseInv();
    } else if (id == 14) {// Knob
      hStove_UseInv();
    } else {
      Unhandled();
    }
  }
  
  /// <summary>
  /// The Knob branch also goes to `hStove_UseInv`, so in this mode it only does anything when
  /// `iStoveNote` is active and the mode is `USE`.
  /// </summary>
  public void Mode8H(int id) {
    if (id == 13) {// Stove
      hStove_Mode8();
    } else if (id == 8) {// Door
      hDoor_Mode8();
    } else if (id == 6) {// Window
      hWindow_Mode8();
    } else if (id == 11) {// Board
      hBoard_Mode8();
    } else if (id == 14) {// Knob
      hStove_UseInv();
    } else {
      Unhandled();
    }
  }
  
  public void LookO(int id) {
    if (id == 4) {// Key
      oKey_Look();
    } else if (id == 3) {// StoveOpen
      oStoveOpen_Look();
    } else if (id == 2) {// Doorway
      oDoorway_Look();
    } else if (id == 1) {// Note
      oNote_Look();
    } else {
      Unhandled();
    }
  }
  
  public void PickUpO(int id) {
    if (id == 4) {// Key
      oKey_PickUp();
    } else if (id == 1) {// Note
      oNote_PickUp();
    } else {
      Unhandled();
    }
  }
  
  public void Mode9O(int id) {
    if (id == 2) {// Doorway
      oDoorway_Mode9();
    } else {
      Unhandled();
    }
  }
  
  /// <summary>
  /// Unlike the other dispatchers, an unknown region id is ignored silently rather than passed to
  /// `Unhandled`.
  /// </summary>
  private void OverRegion(int id) {
    if (id == 1) {// Region1
      region1_WalksOnto();
    } else if (id == 2) {// Region2
      region2_WalksOnto();
    }
  }
  
  /// <summary>
  /// Marks the room as visited, then runs the same post-fade logic as a normal entry, so the
  /// wake-up cutscene and autosave also happen on the first load.
  /// </summary>
  private void room_FirstLoad() {
    base.gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
    room_AfterFadeIn();
  }
  
  /// <summary>
  /// The entry position depends on the previous room. Coming from 26, the character is placed at
  /// (160,113) with the `FESTWAKEUP` view locked on loop 0, ready for the cutscene. Coming from 9,
  /// it is placed at (268,112) with region 1 disabled, so standing at the doorway does not send it
  /// straight back.
  /// </summary>
  private void room_Load() {
    if (cEgo.PreviousRoom == 26) {
      cEgo.x = 160;
      cEgo.y = 113;
      cEgo.UnlockView();
      cEgo.Loop = 0;
      cEgo.LockView(FESTWAKEUP);
    }
    if (cEgo.PreviousRoom == 9) {
      DisableRegion(1);
      cEgo.x = 268;
      cEgo.y = 112;
      cEgo.UnlockView();
      cEgo.FaceLocation(0, 106);
    }
  }
  
  private void room_AfterFadeIn() {
    // Starting cutscene
    if (cEgo.PreviousRoom != 22) {
      if (cEgo.PreviousRoom == 26) {
        StopMusicInstant();
        StartCutscene(1);
        cEgo.LockView(FESTWAKEUP);
        cEgo.SpeechView = FESTWAKEUP;
        cEgo.Say("AAAAAAAAAHHHHHHHHHHHHH!!!");
        cEgo.Animate(1, 7, eOnce, eBlock);
        cEgo.PY = -3;
        cEgo.Loop = 0;
        cEgo.LockView(FESTERCHIMNEY);
        Wait(15);
        // The star animation repeats without blocking, but it is only visible while `cEgo`'s
        // blocking loop-0 animation plays; it is hidden as soon as that finishes.
        oStarAnim.SetView(STARANIM, 0);
        oStarAnim.Visible = true;
        oStarAnim.Animate(0, 2, eRepeat, eNoBlock);
        cEgo.Animate(0, 5, eOnce, eBlock);
        oStarAnim.Visible = false;
        cEgo.Animate(1, 5, eOnce, eBlock);
        cEgo.Loop = 0;
        cEgo.UnlockView();
        Wait(30);
        cEgo.SpeechView = VIEW4;
        cEgo.Say("Ouch.");
        Wait(15);
        // Walkable area 3 stays off after the wake-up scene. `hDoor_Mode8` restores it when the
        // door is opened.
        RemoveWalkableArea(3);
        cEgo.ManualScaling = false;
        GUIOn(0);
        GUIOn(1);
        EndCutscene();
      } else if (cEgo.PreviousRoom == 9) {
        // The walk is blocking, so the character is off the doorway region before region 1 is
        // re-enabled; otherwise it would be sent back to room 9 at once.
        cEgo.Walk(230, 112, eBlock);
        EnableRegion(1);
      }
    }
    RoomHasFadedIn();
    AutoSave();
  }
  
  private void hFireplace_Look() {
    cEgo.FaceLocation(161, 69, eBlock);
    SayBg("Not designed for butt landing.");
  }
  
  private void hKnob_Look() {
    cEgo.FaceLocation(202, 65, eBlock);
    SayBg("It's a knob for setting the temperature.");
  }
  
  private void hCoat_Look() {
    cEgo.FaceLocation(225, 62, eBlock);
    SayBg("That must be Bud's coat.");
  }
  
  private void hCan_Look() {
    cEgo.FaceLocation(210, 59, eBlock);
    SayBg("Big blue jug.");
  }
  
  private void hPipe_Look() {
    cEgo.FaceLocation(181, 36, eBlock);
    SayBg("Impressive pipework.");
  }
  
  /// <summary>
  /// There are three outcomes. If the stove was never tried, the plain line is said. If it was
  /// tried and is still locked, the "fishy" line is said. If it was tried and is unlocked, the
  /// plain line is said again.
  /// </summary>
  private void hStove_Look() {
    cEgo.FaceLocation(205, 77, eBlock);
    if (!GBV._GBV.room20_hasFesterTriedToOpenStove) {
      SayBg("It's a stove.");
    } else if (GBV._GBV.room20_hasFesterTriedToOpenStove) {
      if (!GBV._GBV.room20_isStoveUnlocked) {
        SayBg("There's something fishy about that stove.");
      } else if (GBV._GBV.room20_isStoveUnlocked) {
        SayBg("It's a stove.");
      }
    }
  }
  
  private void hBed_Look() {
    cEgo.FaceLocation(104, 76, eBlock);
    SayBg("Judging by the smell, it's Bud's bed alright.");
  }
  
  private void hWindow_Look() {
    cEgo.FaceLocation(35, 62, eBlock);
    SayBg("Nice view.");
  }
  
  private void hPan_Look() {
    cEgo.FaceLocation(112, 52, eBlock);
    SayBg("Who would've thought Bud would actually try to cook something?");
  }
  
  private void hFiddle_Look() {
    cEgo.FaceLocation(134, 44, eBlock);
    SayBg("I certainly don't miss Bud's torturous fiddle playing.");
  }
  
  private void hPainting_Look() {
    cEgo.FaceLocation(81, 54, eBlock);
    SayBg("Looks like Bud's just as bad with a brush as he is with a fiddle.");
  }
  
  private void hDoor_Look() {
    cEgo.FaceLocation(250, 80, eBlock);
    SayBg("The preferred way out of the house.");
  }
  
  private void hBoard_Look() {
    cEgo.FaceLocation(124, 86, eBlock);
    SayBg("I'm pretty sure that board is loose.");
  }
  
  /// <summary>
  /// Turning the knob by hand only plays the animation and sound and changes no flag. Once the
  /// stove is open, only a reply is given.
  /// </summary>
  private void hKnob_Interact() {
    if (!GBV._GBV.room20_isStoveOpen) {
      MovePlayer(191, 103);
      MonkeyJob();
      StartCutscene();
      cEgo.FaceLocation(191, 0, eBlock);
      cEgo.LockView(16);
      Wait(15);
      GBV._GBV.aTurn_knob.Play(name);
      Wait(10);
      cEgo.UnlockView();
      Wait(15);
      SayBg("I have no idea what I'm doing.");
      EndCutscene();
      EndMovePlayer();
    } else if (GBV._GBV.room20_isStoveOpen) {
      cEgo.FaceLocation(206, 65, eBlock);
      SayBg("I already opened the stove.");
    }
  }
  
  private void hDoor_Mode9() {
    cEgo.Walk(262, 110, eNoBlock);
  }
  
  private void hCan_PickUp() {
    cEgo.FaceLocation(210, 59, eBlock);
    SayBg("I don't want to carry Bud's dirty dishes around.");
  }
  
  private void hPainting_PickUp() {
    cEgo.FaceLocation(81, 54, eBlock);
    SayBg("I'd rather have a buffalo take a diarrhea dump in my ear.");
  }
  
  private void hPan_PickUp() {
    cEgo.FaceLocation(112, 52, eBlock);
    cEgo.Say("I hate cooking...");
    SayBg("Eating... Now that's a different story!");
  }
  
  /// <summary>
  /// The condition is true only while `iBudsIDCard` is not held, so the card is given once; every
  /// later search gives the lint line instead.
  /// </summary>
  private void hCoat_PickUp() {
    if (!cEgo.HasInventory(iBudsIDCard) == true) {
      MovePlayer(221, 103);
      MonkeyJob();
      StartCutscene();
      cEgo.FaceLocation(221, 0, eBlock);
      cEgo.Say("Let's see what the pockets have in store for me...");
      cEgo.LockView(16);
      Wait(30);
      cEgo.UnlockView();
      cEgo.AddInventory(iBudsIDCard);
      Wait(10);
      SayBg("Hmmm... Bud's ID card.");
      EndCutscene();
      EndMovePlayer();
    } else {
      cEgo.FaceLocation(227, 62, eBlock);
      SayBg("Nothing left but pocket lint.");
    }
  }
  
  /// <summary>
  /// Acts only when `iStoveNote` is active and the mode is `USE`. Any other combination goes to
  /// `Unhandled`, and a second attempt after unlocking only gives a reply.
  /// </summary>
  private void hStove_UseInv() {
    if (cEgo.ActiveInventory == iStoveNote && UsedMode(USE)) {
      if (GBV._GBV.room20_isStoveUnlocked) {
        SayBg("I already unlocked it.");
      } else if (!GBV._GBV.room20_isStoveUnlocked) {
        MovePlayer(191, 103);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(191, 0, eBlock);
        cEgo.Say("Hmmm, let's try this...");
        Wait(25);
        cEgo.Say("250^...");
        Wait(15);
        cEgo.LockView(16);
        Wait(15);
        GBV._GBV.aTurn_knob.Play(name);
        Wait(10);
        cEgo.UnlockView();
        Wait(20);
        cEgo.Say("...400^...");
        Wait(15);
        cEgo.LockView(16);
        Wait(15);
        GBV._GBV.aTurn_knob.Play(name);
        Wait(10);
        cEgo.UnlockView();
        Wait(25);
        cEgo.Say("... and 300^.");
        Wait(15);
        cEgo.LockView(16);
        Wait(15);
        GBV._GBV.aTurn_knob.Play(name);
        Wait(10);
        cEgo.UnlockView();
        Wait(30);
        GBV._GBV.aStove_click.Play(name);
        Wait(15);
        // Clearing the attempt flag makes `hStove_Look` give its first, plain line again.
        GBV._GBV.room20_hasFesterTriedToOpenStove = false;
        SayBg("I think we have a winner!");
        // The flag is set through a string path here but is read directly as
        // `GBV._GBV.room20_isStoveUnlocked` by `hStove_Look` and `hStove_Mode8`.
        SetVariable("GBV._GBV.room20_isStoveUnlocked", true);
        EndCutscene();
        EndMovePlayer();
      }
    } else {
      Unhandled();
    }
  }
  
  /// <summary>
  /// Opening a locked stove only records the attempt. Opening an unlocked stove reveals
  /// `oStoveOpen`, merged into the background, makes `oKey` visible and sets `room20_isStoveOpen`,
  /// which blocks a second opening. Closing only gives a reply that depends on that flag.
  /// </summary>
  private void hStove_Mode8() {
    if (UsedMode(OPEN)) {// Open
      if (!GBV._GBV.room20_isStoveOpen) {
        MovePlayer(191, 103);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(191, 0, eBlock);
        cEgo.LockView(16);
        Wait(25);
        if (!GBV._GBV.room20_isStoveUnlocked) {
          cEgo.UnlockView();
          SetVariable("GBV._GBV.room20_hasFesterTriedToOpenStove", true);
          cEgo.Say("Strange... It seems to be locked.");
          SayBg("Why would Bud put a lock on his stove?");
        } else if (GBV._GBV.room20_isStoveUnlocked) {
          oStoveOpen.Visible = true;
          oStoveOpen.MergeIntoBackground();
          oKey.Visible = true;
          cEgo.UnlockView();
          SetVariable("GBV._GBV.room20_isStoveOpen", true);
          GBV._GBV.aStove_open.Play(name);
          SayBg("There's something inside!");
        }
        EndCutscene();
        EndMovePlayer();
      } else if (GBV._GBV.room20_isStoveOpen) {
        SayBg("It's already open.");
      }
    } else if (UsedMode(CLOSE)) {// Close
      cEgo.FaceLocation(205, 71, eBlock);
      if (GBV._GBV.room20_isStoveOpen) {
        SayBg("Nah. It's fine as it is.");
      } else if (!GBV._GBV.room20_isStoveOpen) {
        SayBg("I think opening it would make more sense.");
      }
    } else {
      Unhandled();
    }
  }
  
  /// <summary>
  /// Only `OPEN` is handled, and other modes do nothing here. Once `room20_isDoorOpen` is set,
  /// `oDoorway` is visible, so region 1 also leads to room 9.
  /// </summary>
  private void hDoor_Mode8() {
    if (UsedMode(OPEN)) {// Open
      if (GBV._GBV.room20_isDoorOpen) {
        SayBg("Ummm, it's already open.");
      } else if (!GBV._GBV.room20_isDoorOpen) {
        MovePlayer(227, 112);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(500, 112, eBlock);
        Wait(15);
        cEgo.LockView(FESTERHANDMID);
        Wait(20);
        PlaySound(0);
        oDoorway.Visible = true;
        SetVariable("GBV._GBV.room20_isDoorOpen", true);
        // Area 3 is restored before the blocking walk to (262,112), since that walk leads out
        // through the doorway; `ChangeRoom(9)` is called after the cutscene ends.
        RestoreWalkableArea(3);
        cEgo.UnlockView();
        cEgo.Walk(262, 112, eBlock);
        EndCutscene();
        cEgo.ChangeRoom(9);
        EndMovePlayer();
      }
    }
  }
  
  private void hBed_Interact() {
    cEgo.FaceLocation(104, 76, eBlock);
    SayBg("I'd really rather not roll around in Bud's odor. Yech.");
  }
  
  private void hWindow_Mode8() {
    if (UsedMode(OPEN)) {// Open
      cEgo.FaceLocation(35, 62, eBlock);
      SayBg("It doesn't look openable.");
    } else {
      Unhandled();
    }
  }
  
  private void hFiddle_PickUp() {
    cEgo.FaceLocation(134, 44, eBlock);
    SayBg("Nuh-uh. I'm almost as tone-deaf as Bud.");
  }
  
  private void hFiddle_Interact() {
    cEgo.FaceLocation(134, 44, eBlock);
    SayBg("Nuh-uh. I'm almost as tone-deaf as Bud.");
  }
  
  /// <summary>
  /// Shows the lifted `oBoard`, merged into the background, and reveals `oNote`. The `hBoard`
  /// hotspot is disabled so the board can't be lifted twice; object visibility is the only record
  /// kept of this.
  /// </summary>
  private void hBoard_PickUp() {
    MovePlayer(142, 109);
    MonkeyJob();
    StartCutscene();
    cEgo.FaceLocation(0, 109, eBlock);
    Wait( 5);
    cEgo.LockView( 18);
    Wait(20);
    oBoard.Visible = true;
    oBoard.MergeIntoBackground();
    hBoard.Enabled = false;
    oNote.Visible = true;
    cEgo.UnlockView();
    GBV._GBV.aFloor_board.Play(name);
    Wait( 5);
    SayBg("A-ha!");
    EndCutscene();
    EndMovePlayer();
  }
  
  /// <summary>
  /// Both `OPEN` and `MOVE` lift the board through the same pick-up path.
  /// </summary>
  private void hBoard_Mode8() {
    if (UsedMode(OPEN) || UsedMode(MOVE)) {// Open or move
      hBoard_PickUp();
    } else {
      Unhandled();
    }
  }
  
  private void oBoard_AnyClick() {
    Unhandled();
  }
  
  /// <summary>
  /// Records that the note was examined, so `oNote_PickUp` does not repeat this same line.
  /// </summary>
  private void oNote_Look() {
    cEgo.FaceLocation(124, 104, eBlock);
    SayBg("Well, well... What do we have here?");
    SetVariable("GBV._GBV.room20_hasFesterLookedAtNote", true);
  }

  /// <summary>
  /// Hides `oNote` and adds `iStoveNote`, which `hStove_UseInv` requires. Walkable area 2 is
  /// removed after the pickup.
  /// </summary>
  private void oNote_PickUp() {
    MovePlayer(142, 109);
    MonkeyJob();
    StartCutscene();
    cEgo.FaceLocation(0, 109, eBlock);
    Wait(5);
    if (!GBV._GBV.room20_hasFesterLookedAtNote) {
      cEgo.Say("Well, well... What do we have here?");
    }
    cEgo.LockView(18);
    Wait(20);
    oNote.Visible = false;
    cEgo.UnlockView();
    cEgo.AddInventory(iStoveNote);
    cEgo.Say("It's a small piece of paper with some strange writing on it...");
    Wait(10);
    cEgo.Say("\"250^, 400^, 350^\"...");
    Wait(10);
    RemoveWalkableArea(2);
    SayBg("I wonder what that means?");
    EndCutscene();
    EndMovePlayer();
  }
  
  private void oDoorway_Look() {
    cEgo.FaceLocation(284, 80, eBlock);
    SayBg("The door's open.");
  }
  
  private void oDoorway_Mode9() {
    cEgo.Walk(314, 110, eNoBlock);
  }
  
  /// <summary>
  /// Hides `oKey` and adds `iKey`. The object's visibility is the only state kept here, since no
  /// flag is set.
  /// </summary>
  private void oKey_PickUp() {
    MovePlayer(191, 103);
    MonkeyJob();
    StartCutscene();
    cEgo.FaceLocation(191, 0, eBlock);
    cEgo.LockView(16);
    Wait(20);
    cEgo.UnlockView();
    oKey.Visible = false;
    cEgo.AddInventory(iKey);
    cEgo.Say("It's a key attached to a note that says \"Gobblesmack.\"");
    SayBg("What the heck does that mean?");
    EndCutscene();
    EndMovePlayer();
  }
  
  private void oStoveOpen_Look() {
    cEgo.FaceLocation(205, 77, eBlock);
    SayBg("It's open.");
  }
  
  private void oKey_Look() {
    cEgo.FaceLocation(205, 77, eBlock);
    SayBg("It looks like a key.");
  }
  
  /// <summary>
  /// Leads to room 9 only once the doorway is shown, which `hDoor_Mode8` does when the door is
  /// opened.
  /// </summary>
  private void region1_WalksOnto() {
    if (oDoorway.Visible) {
      cEgo.ChangeRoom(9);
    }
  }
  
  /// <summary>
  /// Plays the step sound only while `oBoard` is hidden, that is before the board is lifted, and
  /// only on the first frame of each entry.
  /// </summary>
  private void region2_WalksOnto() {
    if (!festerSteppedOnBoard && !oBoard.Visible) {
      festerSteppedOnBoard = true;
      GBV._GBV.aStep_on_board.Play( name);
    }
  }
  
  /// <summary>
  /// Clearing the flag lets the next entry into region 2 play the sound again.
  /// </summary>
  private void region2_WalksOff() {
    if (festerSteppedOnBoard) {
      festerSteppedOnBoard = false;
    }
  }
}
