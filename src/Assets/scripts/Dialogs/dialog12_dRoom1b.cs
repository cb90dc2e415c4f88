/*
 * Plays three room-service pretexts at room 1's door. Each handler wraps its lines in a cutscene
 * and then calls StopDialog, so any single choice ends the conversation. None of them changes an
 * option state, so all three remain on offer.
 */
using UnityEngine;

public class dialog12_dRoom1b : RoomScriptBase {
    public dialog12_dRoom1b() {
    }
    
    private void DirtyStart() {
        base.DirtyStart();
    }
    
    /// <summary>
    /// StartD is empty, so opening this dialog touches no flag and no option state.
    /// </summary>
    private void StartD() {
    }
    
    private void Option1() {
        StartCutscene();
        cEgo.Say("Just bringing some fresh new towels.");
        cRoom1.Say("I don\'t need no stinkin\' towels.");
        cEgo.Say("I assure you, sir, our towels are entirely stink-free.");
        cRoom1.Say("Look pal...");
        cRoom1.Say("I don\'t care if they stink or not.");
        cRoom1.Say("I just don\'t need them.");
        cRoom1.Say("Got it?");
        Wait(25);
        cEgo.Say("Right. No towels for you, then!");
        cRoom1.Say("Hooray.");
        cRoom1.Say("Now beat it!");
        this.EndCutscene();
        this.StopDialog();
    }
    
    private void Option2() {
        StartCutscene();
        cEgo.Say("Everything to your satisfaction, sir?");
        cRoom1.Say("No. Some dimwit is bothering me at the door.");
        cEgo.Say("Just doing my job, sir.");
        cRoom1.Say("Good for you. Now leave me alone, will ya?");
        cEgo.Say("As you wish, sir.");
        this.EndCutscene();
        this.StopDialog();
    }
    
    /// <summary>
    /// Like the other two handlers, it ends with EndCutscene then StopDialog and sets no GBV flag
    /// for the complaint.
    /// </summary>
    private void Option3() {
        StartCutscene();
        cEgo.Say("We have received noise complaints from upstairs.");
        cEgo.Say("I\'m afraid I\'ll have to ask you to keep the noise down.");
        cRoom1.Say("Noise, you say?");
        Wait(25);
        cRoom1.Say("Why don\'t you first tell the loonie upstairs to stop firing his gun in the middle of the friggin\' night!");
        cEgo.Say("I\'ll see what I can do, sir.");
        this.EndCutscene();
        this.StopDialog();
    }
}
