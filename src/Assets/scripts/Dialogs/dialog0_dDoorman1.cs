/*
 * Plays the doorman's refusal conversation. Each option handler wraps its lines in
 * StartCutscene/EndCutscene, and most topics then turn their own option off and the next one on
 * before calling endOption. That forms a main chain 1→2→3→7→9→10 and a side branch 5→11, so each
 * question is asked once in a fixed order. StartD sets two flags on the shared GBV._GBV object as
 * soon as the dialog begins. Option10 and Option11 change no option state, and Option13 is the
 * only handler here that leaves through StopDialog, after turning GUIs 0 and 1 back on.
 */
using UnityEngine;

public class dialog0_dDoorman1 : RoomScriptBase {
    public dialog0_dDoorman1() {
    }
    
    private void DirtyStart() {
        base.DirtyStart();
    }
    
    private void StartD() {
        // Both flags are set unconditionally when the dialog opens, before any option is chosen,
        // so code reading GBV._GBV sees them as true even if the player leaves at once.
        GBV._GBV.hasBouncerAskedForID = true;
        GBV._GBV.hasFesterTalkedWithBouncer = true;
    }
    
    /// <summary>
    /// The first link of the main chain: after EndCutscene it turns option 1 off and option 2 on,
    /// so the state changes happen only after every line has played.
    /// </summary>
    private void Option1() {
        StartCutscene();
        cEgo.UnlockView();
        cEgo.SpeechViewN = 31;
        cEgo.Say("This is a joke, right?");
        // SpeechViewN is switched for a line or two and then set back to 4, a pattern repeated
        // through the handlers below.
        cEgo.SpeechViewN = 4;
        cDman.Say("Do I look like I\'m laughing?");
        cEgo.Say("No... but it\'s an awful joke, so why would you be laughing?");
        cDman.Say("Trust me, it\'s not a joke.");
        cDman.Say("I\'m dead serious.");
        cEgo.SpeechViewN = 28;
        cEgo.Say("I\'d prefer if you were just DEAD.");
        cEgo.UnlockView();
        EndCutscene();
        dDoorman1.SetOptionState(1, eOptionOff);
        dDoorman1.SetOptionState(2, eOptionOn);
        dDoorman1.endOption();
    }
    
    private void Option2() {
        StartCutscene();
        cEgo.SpeechViewN = 29;
        cEgo.Say("You\'re saying I don\'t look old enough?");
        cEgo.Say("I\'ve got a beard and everything!");
        cEgo.SpeechViewN = 4;
        cDman.Say("As long as you haven\'t got an ID, you\'re underage to me.");
        cEgo.Say("That doesn\'t make any sense!");
        cDman.Say("Ah, well... Maybe you\'re just not old enough to understand.");
        cEgo.Say("I get it, I get it!");
        EndCutscene();
        dDoorman1.SetOptionState(2, eOptionOff);
        dDoorman1.SetOptionState(3, eOptionOn);
        dDoorman1.endOption();
    }
    
    /// <summary>
    /// The Wait calls put pauses around the doorman's question. The handler enables option 7, not
    /// 4, so the chain's option numbers are not consecutive.
    /// </summary>
    private void Option3() {
        StartCutscene();
        cEgo.SpeechViewN = 31;
        cEgo.Say("Why don\'t you ask me something only grown-ups would know?");
        cEgo.SpeechViewN = 4;
        cDman.Say("Okay. Let\'s see...");
        Wait(50);
        cDman.Say("If the angles of a quadrilateral measure 74, 51, 33, and 87 and a circle is inscribed in the quadrilateral, what are the measures of the arcs between each two consecutive points of tangency?");
        Wait(50);
        cEgo.SpeechViewN = 30;
        cEgo.Say("Err, I, uh... seem to have forgotten about that one.");
        cEgo.SpeechViewN = 4;
        EndCutscene();
        dDoorman1.SetOptionState(3, eOptionOff);
        dDoorman1.SetOptionState(7, eOptionOn);
        dDoorman1.endOption();
    }
    
    /// <summary>
    /// Branches off the main chain by retiring option 5 and enabling option 11. Nothing in this
    /// file turns option 5 on.
    /// </summary>
    private void Option5() {
        StartCutscene();
        cEgo.SpeechViewN = 31;
        cEgo.Say("So how can I get one of those stupid ID cards?");
        cEgo.SpeechViewN = 4;
        cDman.Say("If you\'re old enough, you should be able to figure it out by yourself.");
        cEgo.Say("Why am I even talking to you?");
        EndCutscene();
        dDoorman1.SetOptionState(5, eOptionOff);
        dDoorman1.SetOptionState(11, eOptionOn);
        dDoorman1.endOption();
    }
    
    private void Option7() {
        StartCutscene();
        cEgo.UnlockView();
        cEgo.SpeechViewN = 31;
        cEgo.Say("So your job is to stand here every day and make people feel miserable?");
        cEgo.SpeechViewN = 4;
        cDman.Say("Yup.");
        cEgo.Say("Must be exciting?");
        cDman.Say("Yup.");
        cEgo.SpeechViewN = 31;
        cEgo.Say("Pays well?");
        cEgo.SpeechViewN = 4;
        cDman.Say("Yup.");
        cEgo.Say("Are you listening to me at all?");
        cDman.Say("Yup.");
        cEgo.Say("Will you let me in?");
        // The pause comes just before the only answer that differs from the four replies of Yup.
        Wait(50);
        cDman.Say("Nope.");
        cEgo.Say("Dag-nabbit.");
        cDman.Say("Nice try. Gotta admit.");
        EndCutscene();
        dDoorman1.SetOptionState(7, eOptionOff);
        dDoorman1.SetOptionState(9, eOptionOn);
        dDoorman1.endOption();
    }
    
    private void Option9() {
        StartCutscene();
        cEgo.UnlockView();
        cEgo.SpeechViewN = 31;
        cEgo.Say("Just let me in, will you?");
        cDman.Say("Not a chance.");
        cEgo.SpeechViewN = 4;
        cEgo.Say("You know, I actually just remembered...");
        cEgo.SpeechViewN = 29;
        cEgo.Say("I left my ID card in my other pants!");
        cEgo.SpeechViewN = 31;
        cEgo.Say("Talk about lousy luck, eh?");
        Wait(25);
        cEgo.SpeechViewN = 29;
        cEgo.Say("And those pants... They\'re now thousands of miles away!");
        Wait(25);
        cEgo.SpeechViewN = 34;
        cEgo.Say("Oh woe is me!");
        cEgo.Say("What ever am I going to do?");
        // LockView(34) holds the character in view 34 through Wait(50), and UnlockView releases it
        // before the next Say.
        cEgo.LockView(34);
        Wait(50);
        cEgo.UnlockView();
        cEgo.SpeechViewN = 29;
        cEgo.Say("Can\'t you let me in?");
        cEgo.SpeechViewN = 31;
        cEgo.Say("Just this once?");
        cEgo.SpeechViewN = 29;
        cEgo.Say("Pretty please?");
        Wait(25);
        cEgo.Say("With sugar on top?");
        Wait(50);
        cEgo.SpeechViewN = 4;
        cDman.Say("Let\'s see... Ummm, nope.");
        Wait(25);
        cEgo.Say("You\'re a design of pure evil!");
        cDman.Say("Just doing my job.");
        EndCutscene();
        dDoorman1.SetOptionState(9, eOptionOff);
        // Enables option 10, the last link of the main chain.
        dDoorman1.SetOptionState(10, eOptionOn);
        dDoorman1.endOption();
    }
    
    /// <summary>
    /// Changes no option state, so this refusal stays on offer and plays the same way every time it
    /// is chosen.
    /// </summary>
    private void Option10() {
        StartCutscene();
        cEgo.UnlockView();
        cEgo.Say("Just let me in, will you?");
        cDman.Say("For the last time, no!");
        EndCutscene();
        dDoorman1.endOption();
    }
    
    /// <summary>
    /// Like Option10, it leaves all option states as they are and is the end of the branch opened
    /// by Option5.
    /// </summary>
    private void Option11() {
        StartCutscene();
        cEgo.UnlockView();
        cEgo.SpeechViewN = 30;
        cEgo.Say("What was I supposed to get you again?");
        cEgo.SpeechViewN = 4;
        cDman.Say("An ID card.");
        cEgo.Say("Right, right.");
        cEgo.SpeechViewN = 4;
        EndCutscene();
        dDoorman1.endOption();
    }
    
    /// <summary>
    /// GUIs 0 and 1 are turned on before EndCutscene, and StopDialog is called where the other
    /// handlers call endOption.
    /// </summary>
    private void Option13() {
        StartCutscene();
        cEgo.UnlockView();
        cEgo.SpeechViewN = 4;
        cEgo.Say("Fine, don\'t let me in. See if I care.");
        cDman.Say("Ta ta.");
        GUIOn(0);
        GUIOn(1);
        EndCutscene();
        StopDialog();
    }
}
