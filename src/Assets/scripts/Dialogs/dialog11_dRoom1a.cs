/*
 * Plays the knock at room 1's door. Option1 opens a room-service pretext by switching to dialog
 * 12. Options 2 to 4 form a chain across separate conversations: 2 and 3 each turn themselves off,
 * turn the next option on and stop the dialog. Option4 and Option5 change no option state, so they
 * stay on offer.
 */
using UnityEngine;

public class dialog11_dRoom1a : RoomScriptBase {
    public dialog11_dRoom1a() {
    }
    
    private void DirtyStart() {
        base.DirtyStart();
    }
    
    private void StartD() {
    }
    
    /// <summary>
    /// No cutscene and no option change here; GoToDialog(12) takes over straight after the two
    /// lines.
    /// </summary>
    private void Option1() {
        cEgo.Say("Room service!");
        cRoom1.Say("Okay, so what is it?");
        GoToDialog(12);
    }
    
    private void Option2() {
        StartCutscene();
        cEgo.Say("Who\'s there?");
        Wait(25);
        cRoom1.Say("You knocked on my door just to ask that?");
        cEgo.Say("Ummm, yeah.");
        cRoom1.Say("Why don\'t you go bother someone else, okay?");
        cEgo.Say("Okay.");
        EndCutscene();
        dRoom1a.SetOptionState(2, eOptionOff);
        dRoom1a.SetOptionState(3, eOptionOn);
        StopDialog();
    }
    
    private void Option3() {
        StartCutscene();
        cEgo.Say("Open up!");
        cEgo.Say("I\'ve got a surprise for you!");
        cRoom1.Say("I hate surprises!");
        cEgo.Say("You\'ll love this one, trust me!");
        cRoom1.Say("For crying out loud.");
        cRoom1.Say("Leave. Me. ALONE!");
        cEgo.Say("Fine. I guess I\'ll take this valuable prize to room 2, then!");
        cRoom1.Say("Please, do.");
        EndCutscene();
        dRoom1a.SetOptionState(3, eOptionOff);
        dRoom1a.SetOptionState(4, eOptionOn);
        StopDialog();
    }
    
    private void Option4() {
        StartCutscene();
        cEgo.Say("You\'re still not opening the door, now are you?");
        Wait(25);
        // The two Waits run back to back, Wait(25) then Wait(50), a combined pause of 75 before
        // the next line.
        Wait(50);
        cEgo.Say("I know you\'re in there!");
        cRoom1.Say("You just don\'t get it, do you?");
        cEgo.Say("Come on. Open the door.");
        cRoom1.Say("NO!");
        EndCutscene();
        StopDialog();
    }
    
    private void Option5() {
        StartCutscene();
        cEgo.Say("Whoops. Wrong door. Nevermind.");
        EndCutscene();
        StopDialog();
    }
}
