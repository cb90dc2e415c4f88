
/// <summary>
/// Plays the bank clerk conversation and handles handing over and taking back iDepositBox. Options
/// 1 to 3 are short scenes that return through dBankClerk.endOption(). Option4 moves cBankClerk to
/// (123, 98), plays the fetch animation, adds iDepositBox to the player's inventory and puts the
/// clerk back at (114, 94). It then switches its own option off and calls StopDialog, so the box is
/// offered once until Option5 re-enables it. Option5 takes the box back if the player holds it,
/// clears talkingWithBankClerk, turns option 4 on and leaves the clerk locked in BANKCLERK_WORK.
/// </summary>
public class dialog22_dBankClerk : RoomScriptBase
{
	public dialog22_dBankClerk () {}

	private void DirtyStart()
	{
		base.DirtyStart ();
	}

	private void StartD()
	{
	}

	//	Option "I'd like to open a new account."
	private void Option1()
	{
		StartCutscene ();

		cEgo.SpeechView = HANDOUT;
		cEgo.Say ("I'd like to open an account.");

		cEgo.SpeechView = VIEW4;
		cBankClerk.Say ("Alright. That will be 15 dollars.");

		cEgo.Say ("On second thought, I don't really need a new account.");

		cBankClerk.Say ("As you wish. Anything else I can do for you?");

		EndCutscene ();
		dBankClerk.endOption();
	}// End of OptionAccount



	//	Option "I'd like to deposit money."
	private void Option2()
	{
		StartCutscene ();

		cEgo.Say ("I'd like to deposit money.");

		cBankClerk.Say ("Okay. Just hand me the money.");

		cEgo.SpeechView = SCRATCH;
		cEgo.Say ("Actually, let's not do this. I don't know why I said that.");

		cEgo.SpeechView = VIEW4;
		cBankClerk.Say ("*sigh*... Okay. Anything else?");

		EndCutscene ();
		dBankClerk.endOption();
	}// End of OptionDeposit



	//	Option "I'd like to withdraw money."
	private void Option3()
	{
		StartCutscene ();

		cEgo.SpeechView = HANDOUT;
		cEgo.Say ("I'd like to withdraw money.");

		cEgo.SpeechView = VIEW4;
		cBankClerk.Say ("Just a moment.");

		Wait (5);

		// The clerk's view is locked to BANKCLERK_WORK only for the Wait(75). It is unlocked
		// before he speaks, so his reply uses his normal view.
		cBankClerk.LockView (BANKCLERK_WORK);

		Wait (75);

		cBankClerk.UnlockView ();

		Wait (5);

		cBankClerk.Say ("I'm sorry, Mr. Mudd, but it looks like your account is empty.");

		cEgo.Say ("Oh, fiddlesticks!");

		cBankClerk.Say ("Anything else I can do for you?");


		EndCutscene ();
		dBankClerk.endOption();
	}// End of OptionWithdraw



	//	Option "I'd like to check out my safe deposit box."
	private void Option4()
	{
		StartCutscene ();

		cEgo.Say ("I'd like to check out my safe deposit box.");

		cBankClerk.Say ("Just a moment, sir.");

		cBankClerk.LockView (BANKCLERK_WORK);

		Wait (40);

		cBankClerk.UnlockView ();

		// The clerk stands at (123, 98) only while the box animation plays. Option5 uses the same
		// pair and restores (114, 94) in the same way.
		cBankClerk.x = 123;
		cBankClerk.y = 98;

		cBankClerk.Loop = 0;

		cBankClerk.LockView (BANKCLERK_GET);
		cBankClerk.Animate (0, 7, eOnce, eBlock);

		cBankClerk.SpeechView = BANKCLERK_BOXT;
		cBankClerk.Say ("Here you go, Mr. Mudd.");

		cBankClerk.LockViewFrame (BANKCLERK_GET, 0, 10);

		cEgo.LockView (FESTERHANDMID);

		Wait (15);

		// The item is added while both characters are still locked in their hand-over views. Both
		// views are released on the lines right after.
		cEgo.AddInventory (iDepositBox);

		cEgo.UnlockView ();
		cBankClerk.UnlockView ();
		cBankClerk.Loop = 1;

		cBankClerk.SpeechView = BANKCLERK_TALK;

		cBankClerk.x = 114;
		cBankClerk.y = 94;

		Wait (5);

		cEgo.Say ("Thanks!");

		GUIOn (eGUIInventoryBox);
        GUIOn (eGUIClick);
		EndCutscene ();

		dBankClerk.SetOptionState (4, eOptionOff);
		StopDialog ();
	}// End of OptionDepositBox



	//	Option "I'd just like to browse for a while."
	private void Option5()
	{
		StartCutscene ();

		cEgo.SpeechView = FESTERTALKTHUM;
		cEgo.Say ("Actually, I think I'll just browse for a while.");

		cBankClerk.Say ("Browse what, exactly?");

		cEgo.SpeechView = VIEW4;
		cEgo.Say ("Well, you know. The paintings, the chairs... 'n stuff.");

		cBankClerk.Say ("Mmkay.");

		// The return scene plays only when the player still holds the box. Without the box, the
		// code goes straight to restoring the GUIs and flags.
		if (cEgo.HasInventory (iDepositBox))
		{
			Wait (10);

			cBankClerk.Say ("Can you return the deposit box, please?");

			cEgo.LockView (FESTERHANDMID);

			Wait (20);

			cEgo.UnlockView ();
			cEgo.LoseInventory (iDepositBox);
			// Option4 never sets this graphic. A box handed out again therefore keeps 1633.
			iDepositBox.Graphic = 1633;

			cBankClerk.x = 123;
			cBankClerk.y = 98;

			cBankClerk.LockViewFrame (BANKCLERK_GET, 0, 10);

			Wait (15);

			cBankClerk.SpeechView = BANKCLERK_BOXT;
			cBankClerk.Say ("Thank you.");

			cBankClerk.Loop = 1;
			cBankClerk.LockView (BANKCLERK_GET);

			cBankClerk.Animate (1, 7, eOnce, eBlock);

			cBankClerk.UnlockView ();

			cBankClerk.x = 114;
			cBankClerk.y = 94;

			cBankClerk.SpeechView = BANKCLERK_TALK;

			Wait (15);

			cBankClerk.Say ("Have a pleasant day.");
		}

		GUIOn (eGUIInventoryBox);
        GUIOn (eGUIClick);

		EndCutscene ();

		SetVariable("GBV._GBV.talkingWithBankClerk" , false);
		// This pairs with Option4 turning option 4 off, so the box can be asked for again on a
		// later visit.
		dBankClerk.SetOptionState (4, eOptionOn);

		// This lock is not paired with an UnlockView in this method, so the clerk is still in
		// BANKCLERK_WORK when StopDialog runs.
		cBankClerk.LockView (BANKCLERK_WORK);

		StopDialog ();
	}// End of OptionBrowse

}// End of Script
