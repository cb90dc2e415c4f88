/*
 * Plays the dream cutscene of room 26, ending with a ghost attack and an instant move to room 20.
 * room_Load places Fester lying down, starts the dream background and puts the black screen over
 * everything, and room_AfterFadeIn then runs the timed script in which Bud and the ghost are
 * brought into this room. The black screen fade and the music fade-out use the same pattern: a
 * parameterless method registers a List<string> overload with ScriptManager by name, and that
 * overload steps a value on each call until it calls stopBlocking. room_Leave deletes both added
 * characters, so they do not remain after the room is left.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = System.Object;

public class room26_dream : RoomScriptBase
{
    private Object_o oBlackScreen;
    private Object_o oDreamBg;

    /// <summary>
    /// Finds the black screen and dream background by name; either lookup fails if that object is
    /// missing from the scene.
    /// </summary>
    public void DirtyStart()
    {
        base.DirtyStart();
        oBlackScreen = GameObject.Find("oBlackScreen").GetComponent<Object_o>();
        oDreamBg = GameObject.Find("oDreamBg").GetComponent<Object_o>();
    }

    public void Reset()
    {
        DirtyStart();
    }

    void room_FirstLoad()
    {
        gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
        room_AfterFadeIn();
    }

    void room_Load()
    {
        // Room 20 is the destination of the final ChangeRoom in room_AfterFadeIn.
        RoomManager.preLoadRoom(20); // Preload next room

        GUIOff(0);
        GUIOff(1);

        oDreamBg.SetView(500);
        oDreamBg.Animate(0, 0, eRepeat, eNoBlock);

        oBlackScreen.X = 0;
        oBlackScreen.Y = 200;
        oBlackScreen.Transparency = 0;
        oBlackScreen.Visible = true;

        // Shared global reset, so the fade starts from fully opaque on every load.
        GBV._GBV.room26_trans = 0;

        cEgo.x = 159;
        cEgo.y = 125;
        cEgo.LockView(FESTERLYING);
        cEgo.ManualScaling = true;
        cEgo.Scaling = 100;
    }

    void room_AfterFadeIn()
    {
        StartCutscene(1);

        SetMusicRepeat(0);
        PlayMusic(12);

        BlackScreenTransparency();
        oBlackScreen.Visible = false;

        Wait(100);
        // Fester plays his loop-1 get-up animation in view 116 while blocking; then he is moved to
        // a standing position and given view 3.
        cEgo.LockView(116);
        cEgo.Animate(1, 9, eOnce, eBlock);
        cEgo.x = 158;
        cEgo.y = 104;
        cEgo.ChangeView(3);
        cEgo.PY = 20;
        cEgo.UnlockView();

        Wait(30);
        cEgo.SpeechView = SCRATCH;
        cEgo.Say("Ouch... My head.");

        Wait(40);
        // Changes of Loop turn Fester between loops of his current view while he looks around.
        cEgo.Loop = 0;

        Wait(20);
        cEgo.Loop = 2;

        Wait(40);
        cEgo.SpeechView = VIEW4;
        cEgo.Say("Where the heck am I?");

        Wait(15);
        cEgo.Loop = 0;
        Wait(15);
        cEgo.Loop = 1;

        Wait(40);
        cEgo.SpeechView = SCRATCH;
        cEgo.Say("What is this place?");

        cEgo.SpeechView = VIEW4;

        Wait(30);
        cEgo.Loop = 0;
        Wait(15);
        cEgo.Loop = 2;

        Wait(40);
        // Bud is placed and given his appear view before ChangeRoom brings him into room 26, so he
        // shows up already in position.
        cBud.LockView(BUDAPPEAR);
        cBud.x = 77;
        cBud.y = 130;
        cBud.ChangeRoom(26);
        cBud.Animate(2, 3, eOnce, eBlock);
        cBud.UnlockView();
        cBud.PY = -6;
        cBud.PX = -1;

        Wait(35);
        cBud.Say("Fester...");

        Wait(5);
        cEgo.Say("Who's there?");

        Wait(20);
        cEgo.Say("What's going on?");
        Wait(15);
        cBud.Say("I'm over here!");

        Wait(30);
        cEgo.Say("What? I can't hear you.");

        Wait(15);
        cBud.Say("Over here, you idiot!");
        cEgo.Loop = 0;

        Wait(15);
        cEgo.Loop = 1;

        Wait(35);
        cEgo.Say("Bud... Is that you?");

        Wait(32);
        cBud.Say("Stay away from the gold, Fester...");

        Wait(25);
        cEgo.Say("Speak up! I can't hear you!");

        Wait(25);
        cBud.Say("STAY AWAY FROM THE GOLD!");

        // MusicFadeOut steps the volume down by 0.02 each call; from 1.0 at one step per tick that
        // takes 50 calls. StopMusicInstant then clears what remains before track 13 starts.
        MusicFadeOut();
        StopMusicInstant();
        PlayMusic(13);
        GBV._GBV.aGhost_appear.Play(this.name);
        cGhost.LockView(GHOSTAPPEAR);
        cGhost.ManualScaling = true;
        cGhost.Scaling = 100;
        // The ghost is given fixed scaling before entering at (219, 111), so the attack below can
        // grow it one percent at a time.
        cGhost.ChangeRoom(26, 219, 111);
        cGhost.Animate(0, 3, eOnce, eBlock);
        cBud.LockView(BUDSCARED);
        cGhost.LockView(GHOSTFLOAT);
        cGhost.Animate(0, 5, eRepeat, eNoBlock);

        Wait(28);
        cBud.SpeechView = BUDSCAREDT;
        cBud.Say("FESTER! LOOK OUT!");

        Wait(28);
        cEgo.SpeechView = HANDSSPREAD;
        cEgo.Say("Still can't hear you.");

        Wait(25);
        cBud.Say("BEHIND YOU! RUN!");

        Wait(28);
        cEgo.SpeechView = HANDSSPREAD;
        cEgo.Say("Can't make out a word you're saying!");

        Wait(57);
        cEgo.SpeechView = SCRATCH;
        cEgo.Say("What's that creepy music all about?");

        cEgo.SpeechView = VIEW4;
        Wait(28);
        // The ghost shifts to x 202 only while speaking, then returns to 219 with a new floating
        // view.
        cGhost.x = 202;
        cGhost.Say("Ahem.");

        cGhost.x = 219;
        cGhost.LockView(GHOSTFLOATMC);
        cGhost.Animate(0, 5, eRepeat, eNoBlock);

        Wait(15);
        cEgo.Loop = 0;
        Wait(10);
        cEgo.Loop = 2;
        Wait(10);
        cEgo.LockView(FESTSCARED);
        Wait(15);

        cGhost.x = 205;
        cGhost.y = 116;
        // Each attack frame is locked by hand, with scaling rising from 100 to 105 and waits
        // shrinking from 6 to 4 ticks, so the ghost appears to lunge and grow.
        cGhost.LockViewFrame(GHOSTATTACK, 0, 0);
        StopMusicInstant();
        GBV._GBV.aGhost_attack.Play(this.name);
        Wait(6);
        cGhost.LockViewFrame(GHOSTATTACK, 0, 1);
        cGhost.Scaling = 101;
        Wait(5);
        cGhost.LockViewFrame(GHOSTATTACK, 0, 2);
        cGhost.Scaling = 102;
        Wait(4);
        cGhost.LockViewFrame(GHOSTATTACK, 0, 3);
        cGhost.Scaling = 103;
        Wait(4);
        cGhost.LockViewFrame(GHOSTATTACK, 0, 4);
        cGhost.Scaling = 104;
        Wait(4);
        cGhost.LockViewFrame(GHOSTATTACK, 0, 5);
        cGhost.Scaling = 105;

        Wait(7);

        SetNextScreenTransition(eTransitionInstant);
        SilenceMusic();
        SetMusicRepeat(1);
        EndCutscene();
        cEgo.ChangeRoom(20);
    }

    /// <summary>
    /// Raises room26_trans by the frame-time step and writes it to the black screen until it
    /// reaches 100; when _dt equals basicTick that takes 100 calls.
    /// </summary>
    void BlackScreenTransparency(List<string> pram)
    {
        if (GBV._GBV.room26_trans < 100)
        {
            GBV._GBV.room26_trans += 1 * (MainScript._dt / MainScript.basicTick);
            oBlackScreen._Transparency = GBV._GBV.room26_trans;
        }
        else
        {
            ScriptManager._sm.stopBlocking(this.name);
        }
    }
    void BlackScreenTransparency()
    {
        ScriptManager._sm.addScriptEventWhileFunction("BlackScreenTransparency", this.name, _dummyParam);
    }

    /// <summary>
    /// Lowers the volume until it is 0 or below, then releases the block; the last step can push
    /// the value below zero.
    /// </summary>
    void MusicFadeOut(List<string> prams)
    {
        if (musicSource.volume > 0)
        {
            musicSource.volume -= 0.02f * (MainScript._dt / MainScript.basicTick);
        }
        else
        {
            ScriptManager._sm.stopBlocking(this.name);
        }
    }
    void MusicFadeOut()
    {
        ScriptManager._sm.addScriptEventWhileFunction("MusicFadeOut", this.name, _dummyParam);
    }

    /// <summary>
    /// Clears the music clip in a single call; it is registered with addScriptEvent, not as a while
    /// function, and never calls stopBlocking.
    /// </summary>
    void SilenceMusic(List<string> prams)
    {
        musicSource.clip = null;
    }
    void SilenceMusic()
    {
        ScriptManager._sm.addScriptEvent("SilenceMusic", this.name, _dummyParam);
    }

    /// <summary>
    /// Removes Bud and the ghost, which were added to this room during the cutscene.
    /// </summary>
    void room_Leave()
    {
        DeleteCharacter("cBud");
        DeleteCharacter("cGhost");
    }
}
