
/// <summary>
/// Plays the conversation with cClown and leads the player through a chain of topics. Option1
/// enables option 2, Option2 enables option 3 and Option3 enables option 4, and each of them
/// switches itself off, so the gun, licence and poker-game topics appear one after another. Option3
/// also sets hasClownPromisedGun, and Option4 is a short repeat of what Option3 reveals. Option5
/// tells the ammo price. Option8 restores the inventory box and click GUIs and calls StopDialog,
/// while every other option returns through dClown.endOption().
/// </summary>
public class dialog24_dClown : RoomScriptBase
{
	public dialog24_dClown () {}

	private void DirtyStart()
	{
		base.DirtyStart ();
	}

	private void StartD()
	{
	}

	//	Option "I'd like to buy a gun."
	private void Option1()
	{
		StartCutscene ();

		cEgo.Say ("I'm interested in buying a gun.");
		Wait (15);

		// SpeechView is switched before a line to change the player's talking pose. VIEW4 is set
		// again before the scene's last exchange, so later scenes start from it.
		cEgo.SpeechView = HANDOUT;
		cEgo.Say ("Preferably something with a good price-quality ratio.");
		Wait (15);

		cEgo.SpeechView = SCRATCH;
		cEgo.Say ("Price being the more important factor.");
		Wait (10);

		cClown.Say ("Sorry, can't help you!");
		Wait (20);

		cEgo.SpeechView = VIEW4;
		cEgo.Say ("What?! How come?");

		cClown.Say ("I don't have a gun dealer's license!");
		Wait (70);

		cEgo.Say ("I'm speechless.");
		Wait (10);

		EndCutscene ();
		// The purchase question is retired and the licence question offered in its place.
		dClown.SetOptionState (1, eOptionOff);
		dClown.SetOptionState (2, eOptionOn);
		dClown.endOption();
	}// End of OptionPurchase



	//	Option "A gun store without a license?!"
	private void Option2()
	{
		StartCutscene ();

		cEgo.SpeechView = HANDOUT;
		cEgo.Say ("Let me get this straight... You have a gun store, but lack a license to sell the guns?");

		cClown.Say ("That is correct. Lost it in a poker game a few weeks ago.");

		Wait (5);

		cClown.Say ("I have tons of other really neat stuff though!");

		Wait (10);

		cEgo.SpeechView = HANDSSPREAD;
		cEgo.Say ("Well, I was sort of hoping to buy a gun!");

		Wait (20);

		cEgo.SpeechView = HANDOUT;
		cEgo.Say ("Can't you sell me one under the table? No one needs to know!");

		cEgo.SpeechView = HANDSSPREAD;
		Wait (5);
		cEgo.Say ("After all, I'm the one who got you a brand new nose! Custom-made, no less!");

		Wait (20);

		cEgo.SpeechView = VIEW4;
		cEgo.Say ("What's the worst thing that can happen?");

		Wait (5);

		cEgo.SpeechView = HANDOUT;
		cEgo.Say ("You lose your gun dealer's license, which you don't have in the first place?");

		// This resets the player to VIEW4 before the clown's long reply, so the scene ends with
		// the default view in place.
		cEgo.SpeechView = VIEW4;

		Wait (10);

		cClown.Say ("Look, you irritating dimwit of a customer...");
		Wait (5);
		cClown.Say ("The only reason why I'm tolerating your mere presence is that you gave me the nose.");

		Wait (15);

		cClown.Say ("You're stretching way too far if you expect me to sell you a gun without a license.");

		Wait (25);

		cClown.Say ("I'm not selling you anything unless I get my license back.");

		EndCutscene ();
		dClown.SetOptionState (2, eOptionOff);
		dClown.SetOptionState (3, eOptionOn);
		dClown.endOption();
	}// End of OptionNoLicense



	//	Option "Who did you lose your license to?"
	private void Option3()
	{
		StartCutscene ();

		cEgo.Say ("You said you lost the license in a poker game?");

		Wait (5);

		cClown.Say ("That's the unfortunate truth.");
		Wait (7);
		cClown.Say ("No need to twist the knife in the wound.");

		Wait (10);

		cEgo.Say ("Who was the winner?");

		Wait (10);

		cClown.Say ("Why do you care?");

		cEgo.SpeechView = HANDOUT;
		cEgo.Say ("Maybe I could help you get the license back.");

		Wait (10);

		cClown.Say ("You think I didn't already try hunting him down?");
		Wait (15);
		cClown.Say ("The stinkin' scumbag is nowhere to be found!");
		Wait (5);
		cClown.Say ("It's like he disappeared into thin air!");

		Wait (7);

		cEgo.SpeechView = HANDSSPREAD;
		cEgo.Say ("Just give me the name!");

		Wait (10);

		cClown.Say ("Bud Mudd.");

		Wait (30);

		cEgo.SpeechView = VIEW4;
		cEgo.Say ("Really? He's actually my... err...");

		// The scratch view loops with eRepeat and eNoBlock, so the following Wait(25) decides how
		// long it shows, and UnlockView then stops it.
		cEgo.LockView (SCRATCHNOTALK);
		cEgo.Animate (2, 5, eRepeat, eNoBlock);

		Wait (25);

		cEgo.UnlockView ();

		cEgo.SpeechView = HANDOUT;
		cEgo.Say ("I mean, I know exactly what the scumbag looks like.");

		Wait (30);

		cEgo.SpeechView = VIEW4;
		cEgo.Say ("My name is Fester Smith, by the way.");
		Wait (10);
		cClown.Say ("I don't care what your name is!");

		Wait (15);
		// Only this option sets hasClownPromisedGun. Option4 repeats the offer in speech but sets
		// no flag.
		SetVariable("GBV._GBV.hasClownPromisedGun" , true);
		cClown.Say ("But if you manage to get my license back, I suppose I could give you one of my clearance guns. Free of charge.");

		cEgo.Say ("Neato!");
		cClown.Say ("Keep your pants on, blockhead!");
		Wait (10);
		cClown.Say ("I don't have the license yet.");

		EndCutscene ();
		// Option 3 is retired and option 4 takes its place, so later visits get the shorter
		// version of this answer.
		dClown.SetOptionState (3, eOptionOff);
		dClown.SetOptionState (4, eOptionOn);
		dClown.endOption();
	}// End of OptionWincrutscene



	//	Option "What did you lose your license to?"
	private void Option4()
	{
		StartCutscene ();

		cEgo.Say ("You said you lost the license in a poker game?");

		Wait (5);

		cClown.Say ("Yes. To a scumbag called Bud Mudd.");

		Wait (15);

		cClown.Say ("If you manage to get the license back, I suppose I could give you one of my clearance guns free of charge.");


		// Option4 changes no option state, so it stays available and can be replayed.
		EndCutscene ();
		dClown.endOption();
	}// End of OptionWinner

	//	Option "I'd like to buy an ammo."
	private void Option5()
	{
		StartCutscene ();

		cEgo.Say ("I'd like to buy some ammo.");

		Wait (5);

		cClown.Say ("There's an ammo dispenser behind you.");
		Wait (5);
		cClown.Say ("The cost is 20 cents a pop.");


		// No option state changes here either, so the ammo question can be asked again.
		EndCutscene ();
		dClown.endOption();
	}// End of OptionAmmo

	//	Option "Well, I've got to go now..."
	private void Option8()
	{
		StartCutscene ();

		cEgo.SpeechView = FESTERTALKTHUM;
		cEgo.Say ("Gotta go do stuff. Bye!");

		cEgo.SpeechView = VIEW4;

		Wait (5);

		cClown.Say ("Buh-bye!");

		Wait (5);

		EndCutscene ();
		// Only this option in the dialog restores the inventory box and click GUIs, and it does so
		// after EndCutscene and before StopDialog.
		GUIOn (eGUIInventoryBox);
        GUIOn (eGUIClick);
		StopDialog ();
	}// End of OptionBye

}// End of Script
