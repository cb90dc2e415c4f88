
public class dialog2_dBartender : RoomScriptBase
{
	public dialog2_dBartender () {}

	private void DirtyStart()
	{
		base.DirtyStart ();
	}

	private void StartD()
	{
		// RealName is assigned every time the dialog starts.
		cBartend.RealName = ( "Al" );
	}

	//	Option "What do you know about Bud Mudd?"
	private void Option1()
	{
		StartCutscene ();

		cEgo.SpeechViewN = 31;
		cEgo.Say ("You must know a lot of people 'round here, right?");

		cBartend.Say ("I suppose so.");

		Wait (25);

		cEgo.Say ("Bud Mudd sound familiar to you?");

		cEgo.SpeechViewN = 4;
		cBartend.Say ("Sure.");

		cEgo.Say ("Really?");

		Wait (25);

		cEgo.SpeechViewN = 31;
		cEgo.Say ("You know where I could find him?");

		cEgo.SpeechViewN = 4;
		cBartend.Say ("No idea.");

		Wait (25);

		cBartend.Say ("In fact I don't think I've seen him in months.");

		cEgo.Say ("Is that so?");

		EndCutscene ();
		// The deserted-town question (option 4) opens only after the Bud Mudd question, which is
		// then switched off.
		dBartender.SetOptionState (4, eOptionOn);
		dBartender.SetOptionState (1, eOptionOff);
		dBartender.endOption();
	}// End of OptionMudd

	//	Option "I'd like to buy a drink."
	private void Option2()
	{
		StartCutscene ();

		cEgo.Say ("Can I have a bottle of Stinky Gringo, please?");

		cBartend.Say ("Nope.");

		cBartend.Say ("Sold the last bottle to the fella in room 2.");

		cEgo.Say ("Room 2, you say?");

		cBartend.Say ("That's right.");

		EndCutscene ();
		// Option2 changes no state, so it can be asked again.
		dBartender.endOption();
	}// End of OptionDrink

	//	Option "What are the rooms outside?"
	private void Option7()
	{
		StartCutscene ();

		cEgo.Say ("I noticed a sign outside... Are the rental rooms upstairs?");

		cBartend.Say ("That's right.");

		cEgo.SpeechViewN = 31;

		Wait (25);

		cEgo.Say ("Any rooms available?");

		cEgo.SpeechViewN = 4;
		cBartend.Say ("I thought you said you were broke?");

		cEgo.Say ("Yeah, I am.");

		cBartend.Say ("So why the hell are you wasting my time asking these dumb questions?");

		cEgo.SpeechView = FESTERTALKDIF;
		cEgo.Say ("I'm... uh, just mapping out my options for the future.");

		cEgo.SpeechView = VIEW4;

		EndCutscene ();
		dBartender.endOption();
	}// End of OptionRooms

	//	Option "I'll be off now..."
	private void Option8()
	{
		StartCutscene ();

		cEgo.Say ("Catch ya later, Al.");

		cBartend.Say ("Yeah. Whatever.");

		// The GUIs are switched on before the cutscene ends and the dialog stops.
		GUIOn (eGUIInventoryBox);
        GUIOn (eGUIClick);
		EndCutscene ();
		StopDialog ();
	}// End of OptionLater
	
	//	Option "Why is the town so deserted?"
	private void Option4()
	{
		StartCutscene ();

		cEgo.Say ("The town seems kinda deserted. Where is everybody?");

		cBartend.Say ("Long story.");

		Wait (25);

		cBartend.Say ("You sure you wanna hear it?");

		EndCutscene ();
		// Option4 and Option5 both hand over to dialog 13. Option5 only has a shorter lead-in.
		GoToDialog ( 13 );
	}// End of OptionDeserted


	//	Option "Follow-up on conversation..."
	private void Option5()
	{
		StartCutscene ();

		cEgo.Say ("About Gold Valley...");

		cBartend.Say ("What about it?");

		EndCutscene ();
		GoToDialog ( 13 );
	}// Optiongoldvalley
}// End of Script
