
/// <summary>
/// Runs the doorman's ID check as a single cutscene when the dialog starts and has no options. It
/// first sets hasBouncerAskedForID and hasFesterTalkedWithBouncer directly on GBV._GBV and hides
/// the inventory box and click GUIs. It then plays the card check, grants saloon entry and ends
/// with StopDialogOnly.
/// </summary>
public class dialog23_dDoorman_KnowID : RoomScriptBase
{
	public dialog23_dDoorman_KnowID () {}

	private void DirtyStart()
	{
		base.DirtyStart ();
	}

	private void StartD()
	{
		StartCutscene ();
		GBV._GBV.hasBouncerAskedForID = true;
		GBV._GBV.hasFesterTalkedWithBouncer = true;

		GUIOff (eGUIInventoryBox);
                GUIOff (eGUIClick);

		Wait (10);

		cDman.Say ("ID, please.");
		cEgo.Say ("Say what?");
		cDman.Say ("Identification. Please.");
		cEgo.Say ("Sure. Here you go.");

		Wait (15);

		cEgo.LockView (FESTSHOWID);
		cDman.LockView (DMANCHECKID);

		Wait (40);

		// When the card's graphic is 1600, the missing-photo exchange plays: the graphic becomes
		// 3, iPhotoFester is removed and the check is shown again before the common ending.
		if (iIDCard.Graphic == 1600)
		{
			cDman.UnlockView ();

			Wait (30);

			cDman.Say ("Ummm... It's missing the photo.");

			cEgo.UnlockView ();

			Wait (15);

			cEgo.Say ("Oh, whoopsie! Let me just slap it back there...");

			iIDCard.Graphic = 3;
			cEgo.LoseInventory (iPhotoFester);

			Wait (20);

			cEgo.Say ("Here you go!");

			cEgo.LockView (FESTSHOWID);
			cDman.LockView (DMANCHECKID);

			Wait (30);
		}

		Wait (30);

		cDman.UnlockView ();

		Wait (15);

		cDman.Say ("Sorry, buddy, but this is clearly a fake.");

		cEgo.UnlockView ();

		Wait (15);

		cEgo.SpeechViewN = 29;
		cEgo.Say ("What!? No! I swear, it's not!!");

		cDman.Say ("Calm down! I was just pulling your leg! Sheesh!");

		cEgo.SpeechViewN = 4;

		Wait (25);

		cEgo.SpeechViewN = 142;
		cEgo.Say ("Oh! I mean, uh, I knew that!");

		cEgo.SpeechViewN = 4;
		cDman.Say ("Now get in there before I decide to check the card again.");

		cEgo.UnlockView ();

		// The permission is set before the blocking walk to (152, 122). No GUIOn call follows
		// before StopDialogOnly.
		SetVariable("GBV._GBV.permissionToEnterSaloon" , true);
		cEgo.Walk (152, 122, eBlock);

		EndCutscene ();
		StopDialogOnly ();
	}// End of StartD
}// End of Script
