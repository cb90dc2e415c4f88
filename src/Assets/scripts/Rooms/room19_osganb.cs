/*
 * Runs room 19: it maps clicked hotspot, object and region IDs to handlers, places the player and
 * cat by the room they came from, and plays the arrival cutscenes. It also drives the paperboy's
 * timed street shouting and decides where the cat ends up when the player leaves. Most state lives
 * in GBV._GBV: puzzle progress, the paperboy timer and direction, headline counters, and the
 * cat-leave flags. The exit handlers set those flags and room_Leave reads and clears them. The
 * object fields stay null until DirtyStart resolves them, so every handler that uses them relies
 * on it having run.
 */
using UnityEngine;
using System.Collections.Generic;

public class room19_osganb : RoomScriptBase 
{
    // Room: 19
    // Background: OSGANB.png

	// Objects
	Object_o oClownLights;
	Object_o oPaperboyShade;
	Object_o oPile;
	Object_o oPuddle;
	Object_o oPuddleSplash;

	/// <summary>
	/// Holds frame time since the last tick. Each time it passes MainScript.basicTick,
	/// GBV._GBV.paperBoyTimer goes up by one and this resets to 0.
	/// </summary>
	float paperBoyDtTimer;

	
	// SOE Functions
	
	public void DirtyStart ()
	{
		base.DirtyStart ();
		
		// GameObject.Find returns null for a missing or inactive object, so any of these lookups
		// then throws on GetComponent.
		oClownLights = GameObject.Find("oClownLights").GetComponent<Object_o>();
		oPaperboyShade = GameObject.Find("oPaperboyShade").GetComponent<Object_o>();
		oPile = GameObject.Find("oPile").GetComponent<Object_o>();
		oPuddle = GameObject.Find("oPuddle").GetComponent<Object_o>();
		oPuddleSplash = GameObject.Find("oPuddleSplash").GetComponent<Object_o>();
	}

	public void Reset ()
	{
		// Reset only looks up the scene objects again.
		DirtyStart();
	}

	
	// Script Functions

	/// <summary>
	/// Function called when a hotspot has been clicked with Look mode.
	/// </summary>
	/// <param name="id">Hotspot ID</param>
	public void LookH(int id)
	{
		// IDs with no branch here, such as 3 or anything above 11, go to Unhandled.
		if (id == 1) hPathDownLeft_Look();
		else if (id == 2) hPathRight_Look();
		else if (id == 4) hPathPlains_Look();
		else if (id == 5) hDoorShack_Look();
		else if (id == 6) hDoorShop_Look();
		else if (id == 7) hSign_Look();
		else if (id == 8) hBucket_Look();
		else if (id == 9) hJunk_Look();
		else if (id == 10) hSkull_Look();
		else if (id == 11) hWindow_Look();
        else Unhandled();
	}

	/// <summary>
	/// Function called when a hotspot has been clicked with Walk to mode.
	/// </summary>
	/// <param name="id">Hotspot ID</param>
	public void Mode9H(int id)
	{
		// Walk-to covers IDs 1, 2, 4, 5, 6, 10 and 11. Sign, bucket and junk (7, 8, 9) go to
		// Unhandled.
		if (id == 1) hPathDownLeft_Mode9();
		else if (id == 6) hDoorShop_Mode9();
		else if (id == 10) hSkull_Mode9();
		else if (id == 11) hWindow_Mode9();
		else if (id == 5) hDoorShack_Mode9();
		else if (id == 4) hPathPlains_Mode9();
		else if (id == 2) hPathRight_Mode9();
        else Unhandled();
	}
	
	/// <summary>
	/// Function called when a hotspot has been clicked with Pick-up mode.
	/// </summary>
	/// <param name="id">Hotspot ID</param>
	public void PickUpH(int id)
	{
		if (id == 8) hBucket_PickUp();
        else Unhandled();
	}
	
	/// <summary>
	/// Function called when a hotspot has been clicked with an item selected
	/// from your inventory (default MoveMode: 8)
	/// </summary>
	/// <param name="id">Hotspot ID</param>
	public void Move8H(int id)
	{
		if (id == 8) hBucket_Mode8();
        else Unhandled();
	}

	/// <summary>
	/// Function called when an object has been clicked with Pick-up mode.
	/// </summary>
	/// <param name="id">Object ID</param>
	public void PickUpO(int id)
	{
		if (id == 4) oPuddle_PickUp();
		else if (id == 2) oPile_PickUp();
        else Unhandled();
	}
	
	/// <summary>
	/// Function called when an object has been clicked with Look mode.
	/// </summary>
	/// <param name="id">Object ID</param>
	public void LookO(int id)
	{
		if (id == 4) oPuddle_Look();
		else if (id == 2) oPile_Look();
        else Unhandled();
	}

	/// <summary>
	/// Function called when an object has been clicked with an item selected
	/// from your inventory (default UseInvMode: 6)
	/// </summary>
	/// <param name="id">Object ID</param>
	public void UseInvO(int id)
	{
		if (id == 4) oPuddle_UseInv();
        else Unhandled();
	}
	
	/// <summary>
	/// Called when region walked onto.
	/// </summary>
	/// <param name="id">Region ID</param>
	void OverRegion(int id)
	{
		// Only regions 1 to 4 are dispatched, and other IDs do nothing. region5_WalksOff isn't
		// reached from here.
		if (id == 1) region1_WalksOnto();
        else if (id == 2) region2_WalksOnto();
        else if (id == 3) region3_WalksOnto();
        else if (id == 4) region4_WalksOnto();
	}
	
	/// <summary>
	/// Called after the first script cycle once the room has been loaded.
	/// </summary>
	void room_FirstLoad()
	{
		gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
		// On the first visit, the normal fade-in logic runs right after the visited flag is set.
		room_AfterFadeIn();
	}
	
	/// <summary>
	/// Called when the player enters the room, but before the screen fades in.
	/// </summary>
	void room_Load()
	{
		oClownLights.SetView(CLOWNLIGHTS);
		oClownLights.Animate(0, 30, eRepeat, eNoBlock);

		// The two checks work together. At progression 4 the paperboy and his pile are shown, but
		// the second block hides them again once room 2 has been visited. Above 4 with room 2
		// unvisited, neither block runs and the visibility stays as it was.
		if (GBV._GBV.photoPuzzleProgression == 4)
		{
			cPaperboy.ChangeRoom(19);
			oPile.Visible = true;
			oPaperboyShade.Visible = true;
			oPaperboyShade.MergeIntoBackground();
		}

		if (GBV._GBV.photoPuzzleProgression < 4 || HasPlayerBeenInRoom(2))
		{
			cPaperboy.ChangeRoom(-1);
			oPile.Visible = false;
			oPaperboyShade.Visible = false;
		}

		// Spawn points depend on the previous room. Coming from room 8, the player stands at
		// (440,128), and a cat still here stands 15 px to the right at (455,128).
		if (cEgo.PreviousRoom == 8)
		{
			cEgo.x = 440;
			cEgo.y = 128;
			
			if (cCat.Room == 19)
			{
				cCat.x = 455;
				cCat.y = 128;
			}
		}
		else if (cEgo.PreviousRoom == 3)
		{
			cEgo.x = 49;
			cEgo.y = 156;

			// Region 1 is the exit back to room 3. It stays off until the entry walk to (69,137)
			// in room_AfterFadeIn ends, so the spawn at (49,156) can't trip it.
			DisableRegion(1);
		}
		else if (cEgo.PreviousRoom == 21)
		{
			cEgo.x = 84;
			cEgo.y = 120;
			cEgo.FaceLocation(84, 500, eBlock);
			cEgo.Walk(73, 135, eNoBlock, eAnywhere);
		}
		else if (cEgo.PreviousRoom == 11)
		{
			GUIOn(0);
			GUIOn(1);
			// Region 2 leads to room 11, so it is disabled during the walk-in the same way and
			// re-enabled after the walk to (238,122).
			DisableRegion(2);
			
			cEgo.x = 215;
			cEgo.y = 120;
			
			cEgo.FaceLocation(500, 114, eBlock);
		}
		else if (cEgo.PreviousRoom == 24)
		{
			cEgo.x = 356;
			cEgo.y = 116;

			cEgo.FaceLocation(353, 200, eBlock);
		}
	}
	
	void room_AfterFadeIn()
	{
		if (cEgo.PreviousRoom == 3)
		{
			cEgo.Walk(69, 137, eBlock, eAnywhere);
			EnableRegion(1);
		}
		else if (cEgo.PreviousRoom == 11) // Lakeside
		{
			cEgo.Walk(238, 122, eBlock, eAnywhere);
			EnableRegion(2);
		}
		else if (cEgo.PreviousRoom == 8)
		{
			// Arriving from room 8 with the cat present, one of two scenes plays. If the puddle is
			// still there, the cat splashes in it, leaves for room 10 and stops following. If the
			// puddle was sponged away, the cat sits with idle view 77 and walkable area 4 is
			// removed.
			StartCutscene();
			
			if (cCat.Room == 19)
			{
				if (oPuddle.Visible == true)
				{
					cEgo.Walk(330, 132, eNoBlock, eAnywhere);
					Wait(20);
					cCat.Walk(391, 132, eNoBlock, eAnywhere);
					Wait(70);
					cEgo.FaceLocation(500, 132, eBlock);
					Wait (20);
					cCat.LockView(CATWATER);
					cCat.Animate(1, 7, eOnce, eBlock);
					oPuddleSplash.Visible = true;
					oPuddleSplash.SetView(PUDDLE, 0, 0);
					oPuddleSplash.Animate(0, 6, eOnce, eNoBlock);
					GBV._GBV.aTouch_puddle.Play(name);
					cCat.Animate(2, 7, eOnce, eBlock);
					Wait(15);
					cCat.Loop = 1;
					cCat.UnlockView();
					Wait(5);
					cCat.FaceLocation(500, 132, eBlock);
					Wait(5);
					cCat.Walk(455, 132, eBlock, eAnywhere);
					cCat.ChangeRoom(10);
					catFollowing(false);
					oPuddleSplash.Visible = false;
				}
				else if (oPuddle.Visible == false)
				{
					cEgo.Walk(317, 133, eNoBlock, eAnywhere);
					Wait(20);
					cCat.Walk(350, 132, eNoBlock, eAnywhere);
					Wait(70);
					cEgo.FaceLocation(500, 132, eBlock);
					Wait(50);
					cCat.LockView(78);
					cCat.Animate(1, 5, eOnce, eBlock);
					cCat.UnlockView();
					cCat.SetIdleView(77, 0);
					// Area 4 is restored when the cat is sent off in room_LeaveRight or
					// region5_WalksOff.
					RemoveWalkableArea(4);
				}
			}
			else
			{
				cEgo.Walk(409, 132, eBlock, eAnywhere);
			}
			
			EndCutscene();
		}

		if (cEgo.PreviousRoom == 24 || cEgo.PreviousRoom == 11)
		{
			// The cast applies before the multiply, so the seed is whole seconds times 1000. For
			// example, Time.time 12.7 gives 12000. The int Range(0, 2) yields 0 or 1, which picks
			// music 6 or 8.
			Random.seed = (int)Time.time * 1000;
			int rand = Random.Range(0, 2);
			
			if (rand == 0) PlayMusic(6);
			else if (rand == 1) PlayMusic(8);
		}

		RoomHasFadedIn();
		AutoSave();
	}
	
	void room_LeaveRight()
	{
		// A cat sitting here walks off to room 10 before the player leaves. WhileCatMoves keeps
		// the player facing it until it stops.
		if (cCat.Room == 19)
		{
			cCat.SetIdleView(-1, 0);
			cEgo.FaceCharacter(cCat, eBlock);
			cCat.Walk(470, 133, eNoBlock, eAnywhere);
			WhileCatMoves();
			cCat.ChangeRoom(10);
			RestoreWalkableArea(4);
			catFollowing(false);
		}
		
		cEgo.Walk(440, 128, eNoBlock, eAnywhere);
		Wait(40);
		cEgo.ChangeRoom(8);
	}
	
	void room_Leave()
	{
		// A cat that isn't following and is in some room other than -1 or 10 goes to room 10. The
		// exit flags below can then override that, and each flag is cleared as it is used.
		if (!GBV._GBV.isCatFollowing && cCat.Room != -1 && cCat.Room != 10)
		{
			cCat.ChangeRoom(10);
		}

		if (GBV._GBV.room19_catLeaveLeft)
		{
			SetVariable("GBV._GBV.room19_catLeaveLeft", false);
			cCat.ChangeRoom(3);
		}
		else if (GBV._GBV.room19_catLeaveToAlley)
		{
			SetVariable("GBV._GBV.room19_catLeaveToAlley", false);
			cCat.ChangeRoom(10);
		}

		catFollowing(false);
	}
	
	void repeatedly_execute_always()
	{
		// This runs only under the same condition that keeps the paperboy in the room. The timer
		// pauses while isPaperBoyTalkingWithFester is set.
		if (GBV._GBV.photoPuzzleProgression == 4 && !HasPlayerBeenInRoom(2))
		{
			if (GBV._GBV.isPaperBoyTalkingWithFester == false)
			{
				paperBoyDtTimer += MainScript._dt;
				
				if (paperBoyDtTimer > MainScript.basicTick)
				{
					GBV._GBV.paperBoyTimer += 1;
					paperBoyDtTimer = 0.0f;
				}
				
				if (GBV._GBV.paperBoyTimer == 50)
				{
					PaperBoySpeak("Extra, extra! Read all about it!");
				}
				else if (GBV._GBV.paperBoyTimer == 170)
				{
					PaperBoySpeak("Stranger takes down a group of bank robbers single-handedly!");
				}
				else if (GBV._GBV.paperBoyTimer == 230)
				{
					// The timer holds at one value for several frames between ticks. The += 1
					// moves it past 230 at once, so the facing flips only once. For example,
					// direction 1 makes him face x-10, sets direction 0, and leaves the timer at
					// 231.
					if (GBV._GBV.room19_paperBoyDirection == 1)
					{
						cPaperboy.FaceLocation(cPaperboy.x - 10, cPaperboy.y, eNoBlock);
						GBV._GBV.room19_paperBoyDirection = 0;
					}
					else if (GBV._GBV.room19_paperBoyDirection == 0)
					{
						cPaperboy.FaceLocation(cPaperboy.x + 10, cPaperboy.y, eNoBlock);
						GBV._GBV.room19_paperBoyDirection = 1;
					}
					
					GBV._GBV.paperBoyTimer += 1;
				}
				else if (GBV._GBV.paperBoyTimer == 400)
				{
					PaperBoySpeak("Loamsmouth Express, only 3 dollars!");
				}
				else if (GBV._GBV.paperBoyTimer == 530)
				{
					PaperBoySpeak("Bringing you the latest news from this side of the frontier!");
				}
				else if (GBV._GBV.paperBoyTimer == 620)
				{
					if (GBV._GBV.room19_paperBoyDirection == 1)
					{
						cPaperboy.FaceLocation(cPaperboy.x - 10, cPaperboy.y, eNoBlock);
						GBV._GBV.room19_paperBoyDirection = 0;
					}
					else if (GBV._GBV.room19_paperBoyDirection == 0)
					{
						cPaperboy.FaceLocation(cPaperboy.x + 10, cPaperboy.y, eNoBlock);
						GBV._GBV.room19_paperBoyDirection = 1;
					}
					
					GBV._GBV.paperBoyTimer += 1;
				}
				else if (GBV._GBV.paperBoyTimer == 750)
				{
					// This alternates two headlines on each 750 pass, switching
					// room19_newsRandomizer1 between 0 and 1.
					if (GBV._GBV.room19_newsRandomizer1 == 0)
					{
						PaperBoySpeak("Man trips on his own beard and dies! Read the whole story!");
						GBV._GBV.room19_newsRandomizer1 = 1;
					}
					else if (GBV._GBV.room19_newsRandomizer1 == 1)
					{
						PaperBoySpeak("Gophers take over a town in New Mexico! Read the whole story!");
						GBV._GBV.room19_newsRandomizer1 = 0;
					}
					
					GBV._GBV.paperBoyTimer += 1;
				}
				else if (GBV._GBV.paperBoyTimer == 950)
				{
					// room19_newsRandomizer2 cycles 0→1→2→0. All three branches say the same line.
					if (GBV._GBV.room19_newsRandomizer2 == 0)
					{
						PaperBoySpeak("Hanging rates at an all-time low! General public demands new forms of entertainment!");
						GBV._GBV.room19_newsRandomizer2 = 1;
					}
					else if (GBV._GBV.room19_newsRandomizer2 == 1)
					{
						PaperBoySpeak("Hanging rates at an all-time low! General public demands new forms of entertainment!");
						GBV._GBV.room19_newsRandomizer2 = 2;
					}
					else if (GBV._GBV.room19_newsRandomizer2 == 2)
					{
						PaperBoySpeak("Hanging rates at an all-time low! General public demands new forms of entertainment!");
						GBV._GBV.room19_newsRandomizer2 = 0;
					}
					
					GBV._GBV.paperBoyTimer += 1;
				}
				else if (GBV._GBV.paperBoyTimer == 1200)
				{
					// At 1200 the cycle starts over from 0, so the shouts repeat at 50, 170, 400
					// and so on.
					GBV._GBV.paperBoyTimer = 0.0f;
				}
				
				
				// PaperBoySpeak raises the flag, and this locks talking view 184 on his current
				// loop. The checks below run in order, and the last matching one wins. Foreground
				// talking or an ended background line unlocks the view and clears the flag. An
				// active background line sets the flag again.
				if (GBV._GBV.room19_isPaperBoyTalking && cPaperboy.View != 184)
				{
					cPaperboy.LockView(184);
					cPaperboy.Animate(cPaperboy.Loop, 5, eRepeat, eNoBlock);
				}

				if (cPaperboy._CharacterTalking)
				{
					cPaperboy.UnlockView();
					GBV._GBV.room19_isPaperBoyTalking = false;
				}
				
				if (!cPaperboy._bgsTimerOn)
				{
					cPaperboy.UnlockView();
					GBV._GBV.room19_isPaperBoyTalking = false;
				}
				
				if (cPaperboy._bgsTimerOn)
				{
					GBV._GBV.room19_isPaperBoyTalking = true;
				}
			}
		
			// While the player and the paperboy both have background text up, the paperboy's text
			// moves by (0,-300). This is added on every frame the condition holds, not set once.
			if (GBV.cEgo._bgsTimerOn && cPaperboy._bgsTimerOn)
			{
				cPaperboy.myExSpriteFont.transform.position += new Vector3(0, -300, 0);
			}
		}
	}

	void room_RepExec()
	{
		// A cat in the room that is standing still keeps turning to face the player.
		if (cCat.Room == 19 && !cCat.Moving)
		{
			cCat.FaceCharacter(cEgo, eNoBlock);
		}
	}

	/// <summary>
	/// ScriptManager calls this each frame by name, and the parameter list is not used. Blocking
	/// continues while the cat moves and is released once it stops.
	/// </summary>
	void WhileCatMoves(List<string> pram)
	{
		if (cCat.Moving == true)
		{
			cEgo.FaceCharacter(cCat, eBlock);
		}
		else
		{
			ScriptManager._sm.stopBlocking(name);
		}
	}

	// Non SOE Functions
	void WhileCatMoves()
	{
		// This registers the overload above by its string name, so the two names must match.
		ScriptManager._sm.addScriptEventWhileFunction("WhileCatMoves", name, _dummyParam);
	}

	void hSign_Look()
	{
		// Actions that first send the player to a spot are wrapped in MovePlayer, MonkeyJob and
		// EndMovePlayer.
		MovePlayer(324, 125);

		MonkeyJob();

		cEgo.FaceLocation(324, 0, eBlock);
		SayBg("\"Guns N' Balloons.\"");

		EndMovePlayer();
	}

	void hPathDownLeft_Look()
	{
		cEgo.FaceLocation(25, 190, eBlock);
		SayBg("The bank and the sheriff's office are that way.");
	}

	void hPathPlains_Look()
	{
		cEgo.FaceLocation(218, 95, eBlock);
		SayBg("That's the way out of the town.");
	}

	void hPathRight_Look()
	{
		cEgo.FaceLocation(700, 108, eBlock);
		SayBg("I can see the gallows and the General Store that way.");
	}

	void hBucket_Look()
	{
		cEgo.FaceLocation(137, 126, eBlock);
		SayBg("An old rusty bucket.");
	}

	void hJunk_Look()
	{
		cEgo.FaceLocation(47, 109, eBlock);
		SayBg("Nothing useful there.");
	}

	void hDoorShop_Look()
	{
		cEgo.FaceLocation(364, 91, eBlock);
		SayBg("It leads to Guns N' Balloons.");
	}

	void hWindow_Look()
	{
		cEgo.FaceLocation(193, 94, eBlock);
		SayBg("It's just a window.");
	}

	void hDoorShack_Look()
	{
		cEgo.FaceLocation(88, 89, eBlock);
		SayBg("The entrance to the shed.");
	}

	void hSkull_Look()
	{
		cEgo.FaceLocation(179, 49, eBlock);
		SayBg("Cool in a creepy sort of way.");
	}

	void hPathDownLeft_Mode9()
	{
		cEgo.Walk(56, 143, eNoBlock);
	}

	void hBucket_PickUp()
	{
		MovePlayer(128, 137);
		
		MonkeyJob();
		
		cEgo.FaceLocation(128, 0, eBlock);
		SayBg("Useless... There's a huge hole in it.");

		EndMovePlayer();
	}

	void hDoorShop_Mode9()
	{
		cEgo.Walk(358, 112, eNoBlock);
	}

	void hBucket_Mode8()
	{
		// Only the KICK mode gets a reply. Any other inventory mode on the bucket goes to
		// Unhandled.
		if (UsedMode(KICK))
		{
			cEgo.FaceLocation(134, 1000, eBlock);
			SayBg("What are you implying?");
		}
		else
		{
			Unhandled();
		}
	}

    void hSkull_Mode9()
    {
        cEgo.Walk(177, 131, eNoBlock);
    }

    void hWindow_Mode9()
    {
        cEgo.Walk(196, 134, eNoBlock);
    }

    void hDoorShack_Mode9()
    {
        cEgo.Walk(89, 115, eNoBlock);
    }

    void hPathPlains_Mode9()
    {
        cEgo.Walk(226, 117, eNoBlock);
    }
	
	void hPathRight_Mode9()
    {
        cEgo.Walk(500, 125, eNoBlock);
    }

	void oPile_Look()
	{
        MovePlayer(196, 137);

        MonkeyJob();

        cEgo.FaceLocation(196, 0, eBlock);
        SayBg("There's a photo of me on the front page!");

        EndMovePlayer();
	}

	void oPuddle_PickUp()
	{
		cEgo.FaceLocation(367, 128, eBlock);
		SayBg("The puddle is huge... It would take ages for me to scoop it away with my bare hands.");
	}

	void oPile_PickUp()
	{
		MovePlayer(195, 136);
		
		MonkeyJob();
		
		StartCutscene();
		
        cEgo.FaceLocation(196, 0, eBlock);
		cEgo.LockView(FESTERHANDMID);
		Wait(15);
		// Setting this flag pauses the shouting timer in repeatedly_execute_always. Unlocking the
		// paperboy drops view 184 so his speech view applies. The flag is cleared before
		// EndCutscene.
		SetVariable("GBV._GBV.isPaperBoyTalkingWithFester", true);
		cPaperboy.UnlockView();
		cPaperboy.FaceLocation(500, 136, eBlock);
		cPaperboy.SpeechView = PAPERBOYTALK1;
		cPaperboy.Say("Hey, mister!");
		Wait(5);
		cEgo.UnlockView();
		Wait(5);
		cEgo.FaceLocation(0, 136, eBlock);
		Wait(5);
		cPaperboy.Say("You have to pay first.");
		Wait(5);
		cEgo.Say("Oh. I didn't, umm, realize that.");
		SetVariable("GBV._GBV.isPaperBoyTalkingWithFester", false);
		EndCutscene();
        EndMovePlayer();
	}

	void oPuddle_Look()
	{
		cEgo.FaceLocation(367, 128, eBlock);
		SayBg("It's spread across the road.");
	}

	void oPuddle_UseInv()
	{
		if (UsedMode(USE))
		{
			// All four sponge variants clear the puddle.
			if (cEgo.ActiveInventory == iSponge
			|| cEgo.ActiveInventory == iNoseSponge
			|| cEgo.ActiveInventory == iRedSponge
			|| cEgo.ActiveInventory == iHoleSponge)
			{
				MovePlayer(338, 132);
				
				MonkeyJob();
				
				StartCutscene();
		
				cEgo.FaceLocation(500, 132, eBlock);
				
				cEgo.LockView(FESTERHANDLOW);
				Wait(15);
				
				GBV._GBV.aSponge.Play(name);
				
				// Frames 2088 and 2089 show the puddle soaking up before it hides. A hidden puddle
				// switches the room-8 arrival to the version where the cat sits.
				oPuddle.Graphic = 2088;
				Wait(3);
				oPuddle.Graphic = 2089;
				Wait(3);
				
				oPuddle.Visible = false;
				Wait(15);
				cEgo.UnlockView();
				EndCutscene();
				EndMovePlayer();
			}
			else
			{
				Unhandled();
			}
		}
		else
		{
			Unhandled();
		}
    }

	void region1_WalksOnto()
	{
		// A cat that isn't following only gets a flag if it is in this room. A following cat walks
		// out too, and room19_catLeaveLeft makes room_Leave put it in room 3.
		if (GBV._GBV.isCatFollowing == false)
		{
			cEgo.Walk(34, 250, eNoBlock, eAnywhere);
			Wait(40);
			if (cCat.Room == 19)
			{
				SetVariable("GBV._GBV.room1_catLeaveToAlley", true);
			}
			cEgo.ChangeRoom(3);
		}
		else if (GBV._GBV.isCatFollowing == true)
		{
			cEgo.Walk(34, 250, eNoBlock, eAnywhere);
			cCat.Walk(117, 140, eNoBlock, eAnywhere);
			Wait(80);
			SetVariable("GBV._GBV.room19_catLeaveLeft", true);
			cEgo.ChangeRoom(3);
		}
	}

	void region2_WalksOnto()
	{
		StartCutscene();
		cEgo.Walk(198, 118, eNoBlock, eAnywhere);
		Wait(40);
		
		// When the lake location is active, the player leaves for room 11. Otherwise the player
		// walks back to (238,122) and refuses to go.
		if (GBV._GBV.isLocationLakeActive)
		{
		
			if (cCat.Room == 19)
			{
				SetVariable("GBV._GBV.room19_catLeaveToAlley", true);
			}
		
			EndCutscene();
			StopMusic();
			cEgo.ChangeRoom(11);
		}
		else if (GBV._GBV.isLocationLakeActive == false)
		{
			cEgo.Walk(238, 122, eBlock, eAnywhere);
			SayBg("I have no reason to leave the town just yet.");
		}
		EndCutscene();
	}
	
	void region3_WalksOnto()
	{
		cEgo.FaceLocation(87, 0, eBlock);
		if (cCat.Room == 19)
		{
			// room_Leave reads this flag to send the cat to room 10 instead of along with the
			// player.
			SetVariable("GBV._GBV.room19_catLeaveToAlley", true);
		}
		cEgo.ChangeRoom(21);
	}

	void region4_WalksOnto()
	{
		cEgo.FaceLocation(361, 0, eBlock);
		if (cCat.Room == 19)
		{
			SetVariable("GBV._GBV.room19_catLeaveToAlley", true);
		}
		StopMusic();
		cEgo.ChangeRoom(24);
	}
	
	void region5_WalksOff()
	{
		// When the player walks off region 5 and the cat is here without following, the player
		// stops and the cat leaves for room 10. Area 4 is restored afterward.
		if (cCat.Room == 19 && GBV._GBV.isCatFollowing == false)
		{
			StartCutscene();
			cEgo.StopMoving();
			cCat.SetIdleView(-1, 0);
			cEgo.FaceCharacter(cCat, eBlock);
			cCat.Walk(470, 133, eBlock, eAnywhere);
			cEgo.FaceCharacter(cCat, eBlock);
			cCat.ChangeRoom(10);
			RestoreWalkableArea(4);
			EndCutscene();
		}
	}
	
	void PaperBoySpeak(string message)
	{
		// The flag makes repeatedly_execute_always lock view 184 on the same frame.
		cPaperboy.SayBackground(message);
		GBV._GBV.room19_isPaperBoyTalking = true;
	}
}
