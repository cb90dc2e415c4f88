
/// <summary>
/// Plays the player's options in the second menu of talks with cBeggar, one private method per
/// option, each wrapped in StartCutscene and EndCutscene so its lines run as one scripted scene.
/// Options 1 to 3 are spoken lines only and return through dBeggar2.endOption(). Option4 passes the
/// hasBeggarOfferedID path and true to SetVariable, switches its own option 4 off and option 5 of
/// dBeggar on, then calls GoToDialog(10). Option5 calls GoToDialog(10) without changing any state.
/// DirtyStart only defers to the base class and StartD is empty, so entering this dialog runs
/// nothing before an option is picked.
/// </summary>
public class dialog20_dBeggar2 : RoomScriptBase
{
	public dialog20_dBeggar2 () {}

	private void DirtyStart()
	{
		base.DirtyStart ();
	}

	private void StartD()
	{
	}

	private void Option1()
	{
		StartCutscene ();

		cEgo.SpeechViewN = 4;
		cEgo.Say ("How much for the sheriff's badge?");

		cEgo.SpeechViewN = 31;
		cEgo.Say ("I've never fired a gun, but I think otherwise I should be more than capable for the job.");

		cBeggar.Say ("With your special discount, that's one hundred dollars.");

		Wait (25);

		cEgo.SpeechViewN = 4;
		cEgo.Say ("Gee wilkers! I can't afford that!");

		Wait (25);

		cEgo.Say ("So much for my sheriffian dream.");

		EndCutscene ();
		dBeggar2.endOption();
	}// End of OptionBribe



	//	Option "Do you accept credit cards?"
	private void Option2()
	{
		StartCutscene ();

		cEgo.SpeechViewN = 31;
		cEgo.Say ("Do they actually accept credit cards somewhere?");

		cEgo.SpeechViewN = 4;
		cBeggar.Say ("Well, to be honest with you, no, they don't. Not yet.");

		cBeggar.SpeechViewN = 86;
		cBeggar.Say ("But if you want to be ahead of your time, I strongly recommend getting one immediately!");

		cBeggar.SpeechViewN = 82;
		cEgo.Say ("I think I'll settle for plain old bucks for now.");
		cEgo.Say ("The future scares me.");

		EndCutscene ();
		dBeggar2.endOption();
	}// End of OptionCredit



	//	Option "Do you have any freebies?"
	private void Option3()
	{
		StartCutscene ();

		cEgo.SpeechViewN = 31;
		cEgo.Say ("Have you got anything that's free?");

		cEgo.SpeechViewN = 4;
		cEgo.Say ("I'm a big fan of free stuff.");
		cEgo.SpeechViewN = 31;
		cEgo.Say ("Especially at times like this when I'm on a very tight budget.");

		cEgo.SpeechViewN = 4;
		cBeggar.Say ("Certainly! I've got lots of valuable things for free.");

		cEgo.SpeechViewN = 29;
		cEgo.Say ("Really? Cool! Such as?");

		Wait (25);

		cBeggar.SpeechViewN = 86;
		cBeggar.Say ("My trust, my friendship, my philosophical pieces of advice on life...");

		cBeggar.SpeechViewN = 82;
		cEgo.SpeechViewN = 30;
		cEgo.Say ("Right, okay. I catch your drift.");
		Wait (25);
		Wait (50);

		cEgo.SpeechViewN = 31;
		cEgo.Say ("I think you should add disappointment on that list.");

		EndCutscene ();
		// This runs after EndCutscene and sets the view to 4, so the next scene starts from 4 and
		// not from the 31 that Option3 set last.
		cEgo.SpeechViewN = 4;
		dBeggar2.endOption();
	}// End of OptionFree



	//	Option "I need an ID card."
	private void Option4()
	{
		StartCutscene ();

		cEgo.SpeechViewN = 4;
		cEgo.Say ("I'm in desperate need of an ID card.");

		cEgo.SpeechViewN = 141;
		cEgo.Say ("There's some halfwit at the saloon door who won't let me in without one!");

		cEgo.SpeechViewN = 4;
		cBeggar.Say ("An ID card, with your special discount, costs no more than two dollars.");

		cBeggar.Say ("But you must provide me with a photo of yourself first.");

		cEgo.Say ("Clinkers! Why does everything have to be so darn difficult?");

		SetVariable("GBV._GBV.hasBeggarOfferedID" , true);

		EndCutscene ();
		// This pair moves the ID topic from this menu to the dBeggar menu. Option 4 here stays off
		// after this, so the offer is made only once, and dBeggar option 5 becomes available.
		dBeggar2.SetOptionState (4, eOptionOff);
		dBeggar.SetOptionState (5, eOptionOn);

		GoToDialog(10);
	}// End of OptionID



	//	Option "... no thanks."
	private void Option5()
	{
		StartCutscene ();

		cEgo.SpeechViewN = 4;
		cEgo.Say ("Actually, I don't think I need anything right now.");

		cBeggar.Say ("I admire a man who's familiar with his needs.");

		Wait (25);

		cBeggar.Say ("But in case you happen to change your mind... don't hesitate to tell me.");

		EndCutscene ();
		// Unlike Option4, no option state or variable changes here; control goes straight to
		// dialog 10.
		GoToDialog(10);
	}// End of OptionNo



}// End of Script
