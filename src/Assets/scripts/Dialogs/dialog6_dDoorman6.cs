
/// <summary>
/// Plays a reminder exchange with cDman as one cutscene and then closes the conversation. It turns
/// the inventory box and click GUIs back on and calls StopDialog.
/// </summary>
public class dialog6_dDoorman6 : RoomScriptBase
{
	public dialog6_dDoorman6 () {}

	private void DirtyStart()
	{
		base.DirtyStart ();
	}

	private void StartD()
	{
		StartCutscene ();

		cEgo.SpeechViewN = 30;
		cEgo.Say ("Uh... What was I supposed to get you again?");

		cEgo.SpeechViewN = 4;
		cDman.Say ("Identification.");
		cDman.Say ("An ID card will do.");

		cEgo.Say ("Oh, yeah...");

		Wait (25);

		cEgo.Say ("And why was it that I can't just shoot you?");
		cDman.Say ("You haven't got a gun!");
		cEgo.Say ("Right, right.");

		Wait (25);

		cEgo.SpeechViewN = 4;

		cEgo.UnlockView ();

		cEgo.Say ("Well, I gotta run...");

		cEgo.SpeechViewN = 27;

		Wait (25);

		cEgo.Say ("...and you'd better hope that I find that ID card first instead of a gun!");

		// LockViewFrame(28, 1, 0) holds the player in one fixed frame while the doorman replies.
		// SpeechViewN then goes back to 4 and the view is released.
		cEgo.LockViewFrame (28, 1, 0);

		cDman.Say ("Oooh, I'm scared.");

		cEgo.SpeechViewN = 4;
		cEgo.UnlockView ();

		EndCutscene ();
		GUIOn (eGUIInventoryBox);
        GUIOn (eGUIClick);
		StopDialog ();
	}// End of StartD
}// End of Script
