/*
 * Plays the scripted campfire cutscene of room 25 and then moves the player to room 28. DirtyStart
 * looks up the scene objects, room_Load places the characters, black screen and looping
 * animations, and room_AfterFadeIn runs the timed sequence of waits, sounds, speech and
 * animations. Each gradual effect is a pair of methods: the parameterless one registers the
 * List<string> overload with ScriptManager by name, and the overload steps a value on each call
 * and calls stopBlocking once its limit is reached. Progress is kept in shared GBV fields
 * (room25_trans, room25_ypos), not in this class, so room_Load resets the fade value before the
 * cutscene starts.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Object = System.Object;
public class room25_campfire: RoomScriptBase
{
    private Object_o oBlackScreen;
    private Object_o oCampfire;
    private Object_o oIndians;
    private Object_o oMartha;
    private Object_o oShootingStar;
    private Object_o oStars1;
    private Object_o oStars2;
    private Object_o oStars3;
    private Object_o oStars4;

    /// <summary>
    /// Each GameObject.Find returns null when no object has that name, and GetComponent then
    /// throws, so all nine objects must exist in the loaded scene before this runs.
    /// </summary>
    public void DirtyStart()
    {
        base.DirtyStart();
        oBlackScreen = GameObject.Find("oBlackScreen").GetComponent<Object_o>();
        oCampfire = GameObject.Find("oCampfire").GetComponent<Object_o>();
        oIndians = GameObject.Find("oIndians").GetComponent<Object_o>();
        oMartha = GameObject.Find("oMartha").GetComponent<Object_o>();
        oShootingStar = GameObject.Find("oShootingStar").GetComponent<Object_o>();
        oStars1 = GameObject.Find("oStars1").GetComponent<Object_o>();
        oStars2 = GameObject.Find("oStars2").GetComponent<Object_o>();
        oStars3 = GameObject.Find("oStars3").GetComponent<Object_o>();
        oStars4 = GameObject.Find("oStars4").GetComponent<Object_o>();
    }

    /// <summary>
    /// Re-resolves every object reference by running DirtyStart again.
    /// </summary>
    public void Reset()
    {
        DirtyStart();
    }

    /// <summary>
    /// Marks the room as visited and runs the cutscene at once, so a first visit does not wait for
    /// a separate after-fade-in call.
    /// </summary>
    void room_FirstLoad()
    {
        gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
        room_AfterFadeIn();
    }

    void room_Load()
    {
        RoomManager.preLoadRoom(28); // Preload next room

        GBV.cLance.DirtyStart();
        // Both background sprites are moved to the same x and y, while each keeps its own z, so
        // their draw order stays the same.
        GameObject.Find("sprite_bg_25").transform.position = new Vector3(0f, -209f, GameObject.Find("sprite_bg_25").transform.position.z);
        GameObject.Find("wb_1_campfire").transform.position = new Vector3(0f, -209f, GameObject.Find("wb_1_campfire").transform.position.z);

        oBlackScreen.X = 0;
        oBlackScreen.Y = 200;
        // Transparency 0 leaves the black screen covering the scene; ScreenFadeIn later raises it
        // toward 100.
        oBlackScreen.Transparency = 0;
        oBlackScreen.Visible = true;

        oBlackScreen.X = 0;
        oBlackScreen.Y = 200;
        oBlackScreen.Transparency = 0;
        oBlackScreen.Visible = true;

        // Shared global: without this reset, a second visit would resume the fade from its old
        // value and skip most of it.
        GBV._GBV.room25_trans = 0;

        GUIOff(0);
        GUIOff(1);
        StopMusicInstant();
        SetViewport(0, 0);

        // Scaling is fixed at 100 for both characters, with hand-set positions and seated views.
        cEgo.ManualScaling = true;
        cEgo.Scaling = 100;
        cEgo.x = 175;
        cEgo.y = 354;
        cEgo.ChangeView(FESTCAMPSIT);
        cEgo.SpeechView = FESTCAMPTALK;

        cLance.dialogueOffsetYProperty = 48f; //I have to manually change the Y of the Dialogue to be ABOVE cLance instead of BELOW
        // Lance is moved into room 25 before his scaling, position and views are set.
        cLance.ChangeRoom(25);
        cLance.ManualScaling = true;
        cLance.Scaling = 100;
        cLance.x = 133;
        cLance.y = 353;
        cLance.ChangeView(BOBCAMPSIT);
        cLance.SpeechView = BOBCAMPTALK;
        cLance.SetIdleView(-1, 0);

        oMartha.SetView(MARTHACAMP);
        oMartha.Animate(0, 6, eRepeat, eNoBlock);
        oCampfire.SetView(CAMPFIRE);
        oCampfire.Animate(0, 5, eRepeat, eNoBlock);
        // The four star layers loop with different delays (41, 39, 47, 34), so they never stay in
        // step.
        oStars1.SetView(STARS1, 0, 0);
        oStars1.Animate(0, 41, eRepeat, eNoBlock);
        oStars2.SetView(STARS2, 0, 0);
        oStars2.Animate(0, 39, eRepeat, eNoBlock);
        oStars3.SetView(STARS3, 0, 0);
        oStars3.Animate(0, 47, eRepeat, eNoBlock);
        oStars4.SetView(STARS4, 0, 0);
        oStars4.Animate(0, 34, eRepeat, eNoBlock);
    }

    /// <summary>
    /// Called repeatedly while registered; each call advances the black screen's transparency and,
    /// if the music option is on, the music volume.
    /// </summary>
    void ScreenFadeIn(List<string> pram)
    {
        // The fade ends when either value reaches its limit. If the volume is already 1 on the
        // first call, the loop stops right away and the screen keeps its starting transparency.
        if (GBV._GBV.room25_trans < 100 && musicSource.volume < 1f)
        {
            // The step is scaled by the frame time, so when _dt equals basicTick the value rises
            // by exactly 1 per call and reaches 100 after 100 calls.
            GBV._GBV.room25_trans += 1 * (MainScript._dt / MainScript.basicTick);
            if (MainMenuController.instance.optionMusic)
                musicSource.volume += 0.01f * (MainScript._dt / MainScript.basicTick);
            oBlackScreen.Transparency = GBV._GBV.room25_trans;
        }
        else
        {
            ScriptManager._sm.stopBlocking(this.name);
        }
    }
    /// <summary>
    /// The string must match the overload's name, so renaming one means renaming the other.
    /// </summary>
    void ScreenFadeIn()
    {
        ScriptManager._sm.addScriptEventWhileFunction("ScreenFadeIn", this.name, _dummyParam);
    }

    /// <summary>
    /// Pans the view down while room25_ypos is below 180, setting the viewport before incrementing,
    /// so the last applied offset stays below 180.
    /// </summary>
    void CameraMove1(List<string> pram)
    {
        if (GBV._GBV.room25_ypos < 180)
        {
            // The cast truncates: a position of 12.7 sets the viewport to 12.
            SetViewport(0, (int)GBV._GBV.room25_ypos);
            GBV._GBV.room25_ypos += 1 * (MainScript._dt / MainScript.basicTick);
        }
        else
        {
            ScriptManager._sm.stopBlocking(this.name);
        }
    }
    void CameraMove1()
    {
        ScriptManager._sm.addScriptEventWhileFunction("CameraMove1", this.name, _dummyParam);
    }

    /// <summary>
    /// Continues from wherever CameraMove1 left room25_ypos and pans on to 219, using the same
    /// truncation and frame-time step.
    /// </summary>
    void CameraMove2(List<string> pram)
    {
        if (GBV._GBV.room25_ypos < 219)
        {
            SetViewport(0, (int)GBV._GBV.room25_ypos);
            GBV._GBV.room25_ypos += 1 * (MainScript._dt / MainScript.basicTick);
        }
        else
        {
            ScriptManager._sm.stopBlocking(this.name);
        }
    }
    void CameraMove2()
    {
        ScriptManager._sm.addScriptEventWhileFunction("CameraMove2", this.name, _dummyParam);
    }

    /// <summary>
    /// Holds the script until none of the three fart clips is playing; it does not check
    /// aFart_flame.
    /// </summary>
    void WaitForFart(List<string> pram)
    {
        if (!GBV._GBV.aFart1.isPlaying() && !GBV._GBV.aFart2.isPlaying() && !GBV._GBV.aFart3.isPlaying())
        {
            ScriptManager._sm.stopBlocking(this.name);
        }
    }
    void WaitForFart()
    {
        ScriptManager._sm.addScriptEventWhileFunction("WaitForFart", this.name, _dummyParam);
    }

    /// <summary>
    /// Releases the block only when cEgo's current animation has finished; used after the
    /// non-blocking eating animation that is started just before it.
    /// </summary>
    void WhileFesterAnimates(List<string> pram)
    {
        if (!cEgo.Animating)
        {
            ScriptManager._sm.stopBlocking(this.name);
        }
    }
    void WhileFesterAnimates()
    {
        ScriptManager._sm.addScriptEventWhileFunction("WhileFesterAnimates", this.name, _dummyParam);
    }

    /// <summary>
    /// Timed cutscene; the Wait counts set the pacing, and the order of LockView, sound, wait and
    /// UnlockView lines up each pose with its sound.
    /// </summary>
    void room_AfterFadeIn()
    {
        StartCutscene(1);
        SetMusicRepeat(1);
        PlayMusic(26);
        // The black screen is hidden only after the fade step, so it is never removed while still
        // opaque.
        ScreenFadeIn();
        oBlackScreen.Visible = false;

        Wait(70);
        GBV._GBV.aOwl1.Play(this.name);

        Wait(55);
        GBV._GBV.aOwl2.Play(this.name);

        Wait(60);
        oShootingStar.Visible = true;
        oShootingStar.SetView(SHOOTINGSTAR, 0, 0);
        oShootingStar.Animate(0, 3, eOnce, eBlock);
        oShootingStar.Visible = false;

        Wait(100);
        GBV._GBV.aFart1.Play(this.name);
        Wait(36);
        GBV._GBV.aFart_flame.Play(this.name);

        Wait(110);
        GBV._GBV.aFart2.Play(this.name);
        Wait(36);
        GBV._GBV.aFart_flame.Play(this.name);

        Wait(55);
        CameraMove1();
        cEgo.LockView(FESTCAMPEAT);
        cEgo.Animate(0, 6, eOnce, eNoBlock);

        CameraMove2();
        // Hands the viewport back once both manual pans have been issued.
        ReleaseViewport();
        cLance.LockView(BOBCAMPFART);
        Wait(12);
        GBV._GBV.aFart1.Play(this.name);
        // With the SFX option off, a fixed 15-tick wait replaces polling the clips.
        if(!MainMenuController.instance.optionSFX)
            Wait(15);
        else WaitForFart();
        Wait(8);
        cLance.UnlockView();
        Wait(13);
        // One blocking pass of the campfire's loop 1 plays the flare, then loop 0 resumes its
        // endless non-blocking cycle; the same pair follows every fart below.
        oCampfire.Animate(1, 5, eOnce, eBlock);
        oCampfire.Animate(0, 5, eRepeat, eNoBlock);

        Wait(25);
        cLance.LockView(BOBCAMPEAT);
        cLance.Animate(0, 6, eOnce, eNoBlock);

        Wait(25);
        cEgo.Say("You know...");
        Wait(12);
        cEgo.LockView(FESTCAMPFART);
        Wait(19);
        GBV._GBV.aFart3.Play(this.name);
        if (!MainMenuController.instance.optionSFX)
            Wait(15);
        else WaitForFart();
        Wait(22);
        cEgo.UnlockView();
        oCampfire.Animate(1, 5, eOnce, eBlock);
        oCampfire.Animate(0, 5, eRepeat, eNoBlock);

        Wait(25);
        SayBg("I'm starting to think that maybe we should've taken something else with us besides beans.");

        Wait(50);
        cLance.LockView(BOBCAMPEAT);
        cLance.Animate(0, 6, eOnce, eNoBlock);

        Wait(150);
        cLance.LockView(BOBCAMPFART);
        Wait(12);
        GBV._GBV.aFart2.Play(this.name);
        if (!MainMenuController.instance.optionSFX)
            Wait(15);
        else WaitForFart();
        Wait(4);
        cLance.UnlockView();
        Wait(23);
        oCampfire.Animate(1, 5, eOnce, eBlock);
        oCampfire.Animate(0, 5, eRepeat, eNoBlock);

        cEgo.LockView(FESTCAMPEAT);
        cEgo.Animate(0, 6, eOnce, eNoBlock);

        Wait(30);
        WhileFesterAnimates();

        Wait(15);
        cLance.LockView(BOBCAMPEAT);
        cLance.Animate(0, 6, eOnce, eNoBlock);

        cEgo.Say("Like marshmallows. Or...");
        cEgo.LockView(FESTCAMPFART);
        Wait(19);
        GBV._GBV.aFart1.Play(this.name);
        if (!MainMenuController.instance.optionSFX)
            Wait(15);
        else WaitForFart();
        Wait(4);
        cEgo.UnlockView();
        Wait(10);
        oCampfire.Animate(1, 5, eOnce, eBlock);
        oCampfire.Animate(0, 5, eRepeat, eNoBlock);

        Wait(15);
        cEgo.Say("Pancakes! Pancakes are yummy.");

        // The speech view is set again before Lance's line, matching the value assigned in
        // room_Load.
        cLance.SpeechView = BOBCAMPTALK;
        Wait(15);
        cLance.Say("Do you ever shut up?");

        cEgo.LockView(FESTCAMPEAT);
        cEgo.Animate(0, 6, eOnce, eNoBlock);

        Wait(15);
        cLance.Say("You're worse than my mother, for crying out loud.");

        Wait(25);
        oIndians.SetView(INDIANS);
        oIndians.Visible = true;
        GBV._GBV.aIndians_step.Play(this.name);
        oIndians.Animate(0, 7, eOnce, eBlock);
        cLance.LockView(BOBCAMPSURP);

        Wait(35);
        cEgo.LockView(FESTCAMPFART);
        Wait(19);
        GBV._GBV.aFart3.Play(this.name);
        if (!MainMenuController.instance.optionSFX)
            Wait(15);
        else WaitForFart();
        Wait(8);
        cEgo.UnlockView();
        Wait(12);
        oCampfire.Animate(1, 5, eOnce, eBlock);
        oCampfire.Animate(0, 5, eRepeat, eNoBlock);

        Wait(35);
        cEgo.LockView(FESTCAMPWHAT);

        Wait(35);
        // Fester's last line uses the FESTCAMPWHATT view instead of FESTCAMPTALK.
        cEgo.SpeechView = FESTCAMPWHATT;
        cEgo.Say("What?");

        Wait(50);

        // The cutscene is closed before the instant move to room 28, which checks PreviousRoom ==
        // 25 to pick its ending text.
        EndCutscene();
        SetNextScreenTransition(eTransitionInstant);
        cEgo.ChangeRoom(28);
    }
}
