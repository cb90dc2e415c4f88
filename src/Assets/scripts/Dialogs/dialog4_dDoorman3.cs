
/// <summary>
/// Plays the first meeting with the doorman as one cutscene when the dialog starts. It sets
/// hasBouncerAskedForID and hasFesterTalkedWithBouncer directly on GBV._GBV before any line is
/// spoken. At the end, GoToDialog(0) hands control to dialog 0.
/// </summary>
public class dialog4_dDoorman3 : RoomScriptBase
{
	public dialog4_dDoorman3 () {}

	private void DirtyStart()
	{
		base.DirtyStart ();
	}

	private void StartD()
	{
		StartCutscene ();
		GBV._GBV.hasBouncerAskedForID = true;
		GBV._GBV.hasFesterTalkedWithBouncer = true;

		cEgo.Say ("Howdy!");
		cDman.Say ("ID, please.");
		cEgo.Say ("Huh?");
		cDman.Say ("Identification. Please.");
		cEgo.Say ("Identifiticawhat?");

		Wait (25);

		// cDman's speech view is 6 only for the sigh; view 7 is used from then on.
		cDman.SpeechViewN = 6;
		cDman.Say ("*sigh*");

		cDman.SpeechViewN = 7;
		cDman.Say ("You're not from around here, now are you?");
		cEgo.Say ("Nope.");
		cDman.Say ("We've got certain laws around here, see?");
		cDman.Say ("I'm not letting you in unless you can prove you're 21 or older.");
		cEgo.SpeechViewN = 30;
		cEgo.Say ("What's the point in that?");
		cEgo.SpeechViewN = 4;

		Wait (25);

		cDman.Say ("Look, you wouldn't want your own kids to be hanging around in dirty saloons like this one, now would you?");
		cEgo.SpeechViewN = 29;
		cEgo.Say ("What are you talking about? I don't have any kids!");
		cEgo.SpeechViewN = 4;
		cDman.Say ("That's not the point!");
		cDman.Say ("It's really simple: Prove your age and I'll let you in.");

		EndCutscene ();
		GoToDialog ( 0 );
	}// End of StartD
}// End of Script
