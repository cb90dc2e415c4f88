
public class dialog25_dSheriff : RoomScriptBase
{
	public dialog25_dSheriff () {}

	private void DirtyStart()
	{
		base.DirtyStart ();
	}

	private void StartD()
	{
	}

	//	Option "Why is that guy locked up?"
	private void Option1()
	{
		// Options 1 and 2 change no state and end with endOption.
		StartCutscene ();

		cEgo.Say ("What's that guy locked up for?");

		Wait (10);

		cSheriff.Say ("Not that it's any of your damn business, but he was caught snitching.");

		Wait (15);

		cSheriff.Say ("Now can you please stop bothering me?");

		EndCutscene ();
		dSheriff.endOption();
	}// End of OptionLocked



	//	Option "Where are the bank robbers?"
	private void Option2()
	{
		StartCutscene ();

		cEgo.Say ("Where did the bank robbers go?");

		Wait (10);

		cSheriff.Say ("They're being escorted to Grimrock County Jail.");

		Wait (15);

		cSheriff.Say ("I'll make sure the same thing happens to you if you don't stop bugging me!");

		EndCutscene ();
		dSheriff.endOption();
	}// End of OptionJail



	//	Option "I'll let you get back to your paper work."
	private void Option3()
	{
		StartCutscene ();

		cEgo.Say ("I'll let you get back to your work.");

		cSheriff.Say ("Outstanding! Bye!");
		// Cleared by name before the cutscene ends, so the flag is already false when the dialog
		// stops.
		SetVariable("GBV._GBV.room16_isFesterTalkingWithSheriff" , false);

		EndCutscene ();
		GUIOn (eGUIInventoryBox);
        GUIOn (eGUIClick);
		// This is the only option here that closes the dialog. It also turns the GUIs back on.
		StopDialog ();
	}// End of OptionDone
}// End of Script
