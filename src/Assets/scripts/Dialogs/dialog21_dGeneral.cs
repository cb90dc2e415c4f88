
/// <summary>
/// Plays the player's conversation options with cGeneral, each one a scene bracketed by
/// StartCutscene and EndCutscene. Options 1 and 3 switch themselves off after playing, so each runs
/// once. Option3 also turns option 4 on, but only while GBV._GBV.room1_hasFesterWokenUpMartha is
/// false. Option5 ends the talk: it restores the inventory box and click GUIs and calls StopDialog,
/// while the other options return through dGeneral.endOption().
/// </summary>
public class dialog21_dGeneral : RoomScriptBase
{
	public dialog21_dGeneral () {}

	private void DirtyStart()
	{
		base.DirtyStart ();
	}

	private void StartD()
	{
	}

	//	Option "Must be an exciting area to run a store and stuff..."
	private void Option1()
	{
		StartCutscene ();

		cEgo.Say ("Must be exciting running a store like this.");

		cGeneral.Say ("You really think so?");

		cEgo.Say ("Yeah!");

		Wait (25);

		cEgo.SpeechViewN = 29;
		cEgo.Say ("I mean, just look at all this cool stuff!");

		Wait (25);

		cGeneral.Say ("You mean these huge piles of junk that nobody wants to buy?");

		Wait (25);

		cGeneral.Say ("These massive amounts of garbage that made my life boring and miserable?");

		Wait (50);

		cEgo.SpeechViewN = 4;
		cEgo.Say ("Actually, let's talk about something else.");


		EndCutscene ();
		dGeneral.SetOptionState (1, eOptionOff);
		dGeneral.endOption();
	}// End of OptionExciting



	//	Option "Hunting animals must be exciting..."
	private void Option3()
	{
		StartCutscene ();

		cEgo.Say ("I see you like hunting animals.");

		cGeneral.Say ("Oh, yes.");
		cGeneral.Say ("I love animals.");
		cGeneral.Say ("They taste great and are splendid for decorative purposes too.");

		Wait (25);

		cGeneral.Say ("Are you an animal lover also?");

		cEgo.Say ("Well, sure, I like animals.");

		Wait (25);

		cEgo.SpeechViewN = 31;
		cEgo.Say ("As a matter of fact, I've got a mule called Martha.");

		cEgo.SpeechViewN = 4;
		cGeneral.Say ("Nice. Ever thought about putting her head on the wall?");

		cEgo.Say ("Nah, she's pretty ugly.");

		cGeneral.Say ("Shame.");


		EndCutscene ();
		dGeneral.SetOptionState (3, eOptionOff);
		// Option 4 is enabled only while room1_hasFesterWokenUpMartha is false. If the flag is
		// already true, option 4 keeps whatever state it had.
		if (!GBV._GBV.room1_hasFesterWokenUpMartha)
		{
			dGeneral.SetOptionState (4, eOptionOn);
		}
		dGeneral.endOption();
	}// End of OptionMule



	//	Option "Any tips on waking up a mule?"
	private void Option4()
	{
		StartCutscene ();

		cEgo.Say ("You wouldn't have any tips on how to wake up a mule?");

		cGeneral.Say ("No, not really.");
		cGeneral.Say ("I'm specialized in killing, cooking, stuffing and that sort of things.");

		Wait (25);

		cGeneral.Say ("Why do you want to wake her up anyway?");
		cGeneral.Say ("She'd be an easy kill while sleeping.");

		cEgo.SpeechViewN = 31;
		cEgo.Say ("I need her as a ride.");

		cEgo.SpeechViewN = 4;
		cGeneral.Say ("Ah, that's understandable then.");


		EndCutscene ();
		dGeneral.endOption();
	}// End of OptionTips



	//	Option "I'll let you get back to your reading."
	private void Option5()
	{
		StartCutscene ();

		cEgo.Say ("I'll let you get back to your reading.");

		cGeneral.SpeechViewN = 131;
		// Because of eNoBlock, the animation keeps running while the GUIs come back and the dialog
		// stops, instead of holding the scene until its frames finish.
		cGeneral.Animate (1, 6, eOnce, eNoBlock);
		GUIOn (eGUIInventoryBox);
        GUIOn (eGUIClick);

		EndCutscene ();
		StopDialog ();
	}// End of OptionReading
}// End of Script
