using System.Linq;
using UnityEngine;
using Xunit;

// Dialogs with characters: Dialog.StartDialog runs the dialog script's StartD and DialogManager shows the enabled
// options under the room (first line at y 149, 10 pixels a line); a click on one runs its Option<N>, whose endOption
// shows the options again and whose StopDialog gives control back. The tests share one new game and put back at their
// start what the others change (room 1, the doorman's flags, the dialogs' options).
public class DialogTests : InGame, IClassFixture<NewGame>
{
    public DialogTests(NewGame game) : base(game) { }

    /// <summary>
    /// The dialog tests reach the GUI and the script queue through these shortcuts. Both are
    /// static, so they are shared with every other test on the same game.
    /// </summary>
    static Gui Gui => GBV._GBV._gui;
    static ScriptManager Queue => ScriptManager._sm;

    // Until waits up to 4000 frames here.
    protected override int Patience => 4000;

    // The option lines the screen shows, top to bottom, as the player prints them.
    string[] Options() => game.Runner.Screen().Split('\n').Select(l => l.TrimEnd('\r'))
        .Where(l => l.StartsWith("text DialogLine(Clone): ")).Select(l => l.Substring("text DialogLine(Clone): ".Length)).ToArray();

    /// <summary>
    /// Idle means the adventure GUI is shown, no script is queued and no fade is running. The fade
    /// is checked apart from the queue because a fade between rooms runs while nothing is queued.
    /// </summary>
    static bool Idle()
    {
        FadeToBlack fade = MainScript.instance._fToB;
        return Gui.showingAdventureGUI && Queue.scriptQueue.Count == 0 && !fade.fadeIn && !fade.wait && !fade.fadeOut;
    }

    // Idle for 20 frames in a row (a room's entrance can leave the queue empty for a frame between its parts).
    bool Settled()
    {
        // Any frame that is not idle sets the count back to 0. After 4000 frames without 20 idle
        // ones in a row, the answer is false and the caller's assert fails.
        for (int still = 0, frames = 0; frames < 4000; frames++)
        {
            still = Idle() ? still + 1 : 0;
            if (still == 20) return true;
            game.Runner.Frames(1);
        }
        return false;
    }

    // What was said since the mark, lines unwrapped.
    string SaidSince(int mark) => game.Out.ToString().Substring(mark).Replace(" / ", " ");

    /// <summary>
    /// Puts back what the tests change. The open dialog is closed first so that its scripts drain
    /// before the options are overwritten.
    /// </summary>
    void Reset()
    {
        if (Gui.showingDialogs) Gui.closeDialog();
        Assert.True(Until(() => Queue.scriptQueue.Count == 0));
        GameObject initial = (GameObject)Resources.Load("prefabs/Dialogs", typeof(GameObject));
        foreach (Dialog dialog in GameObject.Find("Dialogs").GetComponentsInChildren<Dialog>())
            dialog._optionsOnOff = (bool[])initial.transform.FindChild(dialog.name).GetComponent<Dialog>()._optionsOnOff.Clone();
        GBV._GBV.hasFesterTalkedWithBouncer = false;
        GBV._GBV.hasBouncerAskedForID = false;
        GBV._GBV.permissionToEnterSaloon = false;
        GBV.cBartend.RealName = "bartender";
        // Both the room switch and 20 settled frames are awaited, because the entrance scripts
        // still run after ActiveRoom already reads 1.
        if (RoomManager.ActiveRoom != 1)
        {
            GBV.cEgo.ChangeRoom(1);
            Assert.True(Until(() => RoomManager.ActiveRoom == 1) && Settled());
        }
    }

    [Fact]
    public void TalkingToTheDoormanRunsHisDialogOptionByOptionAndStopDialogGivesControlBack()
    {
        Reset();
        int mark = game.Out.ToString().Length;
        game.Runner.Run("button TalkTo");
        // 93,115 is the doorman.
        game.Runner.Run("click 93 115");
        Assert.True(Until(() => Options().Length > 0), "no options shown: " + SaidSince(mark) + game.Runner.Screen());
        // The doorman's opening dialog (its StartD) ends in GoToDialog(0): dDoorman1's options.
        Assert.Contains("Prove your age and I'll let you in.", SaidSince(mark));
        Assert.Equal(new[] { "This is a joke, right?", "So how can I get one of those stupid ID cards?", "Fine, don't let me in. See if I care." }, Options());
        // The raw output, with its DialogLine prefix, shows the option was printed as a dialog
        // line object and not as speech.
        Assert.Contains("DialogLine(Clone): So how can I get one of those stupid ID cards?", game.Out.ToString().Substring(mark));
        Assert.True(Gui.showingDialogs && !Gui.showingAdventureGUI && !Gui.canClickOnWorld());
        // The GUI base and the UI font are gone while options are shown. Both come back after
        // StopDialog, as checked below.
        Assert.Null(GameObject.Find("sprite_guibase"));
        Assert.Null(GameObject.Find("font_ui_font"));

        // Option 1 says its lines, turns itself off and option 2 on, and endOption shows the options again.
        mark = game.Out.ToString().Length;
        // y 149 is the first option line.
        game.Runner.Run("click 50 149");
        // Right after the click no option is shown, because the option's lines run before
        // endOption brings the options back.
        Assert.Empty(Options());
        Assert.True(Until(() => Options().Length > 0), "the options did not come back");
        Assert.Contains("Fester: This is a joke, right?", SaidSince(mark));
        Assert.Contains("Doorman: Do I look like I'm laughing?", SaidSince(mark));
        Assert.Equal(new[] { "You're saying I don't look old enough?", "So how can I get one of those stupid ID cards?", "Fine, don't let me in. See if I care." }, Options());

        // The last one ends with StopDialog: the GUI comes back and a click walks again.
        mark = game.Out.ToString().Length;
        // 169 = 149 + 2 × 10, the third line.
        game.Runner.Run("click 50 169");
        Assert.True(Until(Idle), "the dialog did not end");
        Assert.Contains("Doorman: Ta ta.", SaidSince(mark));
        Assert.Empty(Options());
        Assert.True(Gui.guiEnabled && Gui.canClickOnWorld() && !Gui.showingDialogs);
        Assert.NotNull(GameObject.Find("sprite_guibase"));
        Assert.True(GameObject.Find("font_ui_font").GetComponent<exSpriteFont>().enabled);
        // Clicking x 120 in the street: Fester's X dropping below 125 within 400 frames shows a
        // click walks him again.
        game.Runner.Run("click 120 140");
        Assert.True(Until(() => GBV.cEgo.X < 125, 400), "Fester does not walk after the dialog");
    }

    [Fact]
    public void TheFirstTalkToTheDoormanIsHisGreetingAndWithTheIdCardHisDialogEndsInTheSaloon()
    {
        // Reset clears hasFesterTalkedWithBouncer, so this talk is the first one and gives the
        // greeting.
        Reset();
        int mark = game.Out.ToString().Length;
        Do("button TalkTo", "click 93 115");
        Assert.True(Until(() => Options().Length > 0), "no options shown: " + SaidSince(mark));
        // cDman_Talk walks Fester to 157,126 and starts dDoorman3: that spot is off the saloon door's region 5
        Assert.Contains("Fester: Howdy!", SaidSince(mark));
        Assert.DoesNotContain("Not so fast, buddy!", SaidSince(mark));
        Do("click 50 169");
        Assert.True(Until(Idle), "the dialog did not end");

        // dDoorman2 ends with Fester's walk onto the door's region: into the saloon, the GUI back on
        GBV.cEgo.AddInventory(GBV._GBV.iIDCard);
        mark = game.Out.ToString().Length;
        Do("button TalkTo", "click 93 115");
        Assert.True(Until(() => RoomManager.ActiveRoom == 2) && Settled(), "not in the saloon: " + SaidSince(mark));
        Assert.Contains("Doorman: Now get in there before I decide to check the card again.", SaidSince(mark));
        Assert.True(Gui.guiEnabled && Gui.showingAdventureGUI);
        // The card is taken back so the other tests start without it.
        GBV.cEgo.LoseInventory(GBV._GBV.iIDCard);
    }

    [Fact]
    public void TalkingToTheBartenderRunsHisDialogAndItsOptionsStayAsTheyWereAfterLeavingTheSaloon()
    {
        Reset();
        // With this flag set, the click on the saloon door at 152,121 goes straight in.
        GBV._GBV.permissionToEnterSaloon = true;      // the doorman has seen the ID card
        game.Runner.Run("click 152 121");
        Assert.True(Until(() => RoomManager.ActiveRoom == 2) && Settled(), "not in the saloon");

        int mark = game.Out.ToString().Length;
        game.Runner.Run("button TalkTo");
        game.Runner.Run("click 90 110");
        Assert.True(Until(() => Options().Length > 0), "no options shown: " + SaidSince(mark) + game.Runner.Screen());
        Assert.Contains("Bartender: Al. What can I get you?", SaidSince(mark));
        Assert.Equal(new[] { "What do you know about Bud Mudd?", "Follow-up on conversation...", "What are the rooms outside?", "I'll be off now..." }, Options());

        mark = game.Out.ToString().Length;
        game.Runner.Run("click 50 149");
        Assert.True(Until(() => Options().Length > 0), "the options did not come back");
        Assert.Contains("Bartender: In fact I don't think I've seen him in months.", SaidSince(mark));
        // Option 1 has given its place to the option it turned on; the rest keep their order.
        string[] after = { "Why is the town so deserted?", "Follow-up on conversation...", "What are the rooms outside?", "I'll be off now..." };
        Assert.Equal(after, Options());

        game.Runner.Run("click 50 179");
        Assert.True(Until(Idle), "the dialog did not end");
        Assert.Contains("Bartender: Yeah. Whatever.", SaidSince(mark));

        // Out to the street and back in: the bartender's options are the ones he was left with.
        game.Runner.Run("click 200 138");
        Assert.True(Until(() => RoomManager.ActiveRoom == 1) && Settled(), "not back in the street");
        game.Runner.Run("click 152 121");
        Assert.True(Until(() => RoomManager.ActiveRoom == 2) && Settled(), "not back in the saloon");
        mark = game.Out.ToString().Length;
        game.Runner.Run("button TalkTo");
        game.Runner.Run("click 90 110");
        Assert.True(Until(() => Options().Length > 0), "no options shown: " + SaidSince(mark) + game.Runner.Screen());
        // A second talk opens with a different line. The options it then shows are compared with
        // those left after the first talk.
        Assert.Contains("Fester: It's me again, Al. Fester.", SaidSince(mark));
        Assert.Equal(after, Options());
        game.Runner.Run("click 50 179");
        Assert.True(Until(Idle), "the dialog did not end");
    }

    [Fact]
    public void OptionsWrapAtMaxCharsScrollWhenTheyDoNotFitAndALoneOptionRunsByItselfAndGoToDialogSwitches()
    {
        Reset();
        DialogManager manager = GameObject.Find("DialogManager").GetComponent<DialogManager>();
        Dialog doorman = GBV._GBV.dDoorman1;
        // Unity's y grows upward, so ordering by minus y lists the lines top to bottom.
        DialogLine[] Lines() => manager.GetComponentsInChildren<DialogLine>().OrderBy(l => -l.transform.localPosition.y).ToArray();

        // An option longer than maxCharsPerLine (50) takes two rows; the next one starts 18 pixels lower, not 10.
        doorman.SetOptionState(3, 1);
        doorman.StartDialog();
        // The three options a Reset leaves on, plus the one just turned on.
        Assert.True(Until(() => Lines().Length == 4));
        DialogLine[] lines = Lines();
        Assert.Equal(2, lines[1].rows);
        string[] rows = lines[1].GetComponent<exSpriteFont>().text.Split('\n');
        Assert.Equal(2, rows.Length);
        // The first row is padded to 50 characters; the trimmed text is compared just below.
        Assert.Equal(50, rows[0].Length);
        Assert.Equal("Why don't you ask me something only grown-ups", rows[0].TrimEnd());
        Assert.Equal("would know?", rows[1].Trim());
        Assert.Equal(10f, lines[0].transform.localPosition.y - lines[1].transform.localPosition.y);
        // 18 = 10 for one row + 8 for the wrapped second row.
        Assert.Equal(18f, lines[1].transform.localPosition.y - lines[2].transform.localPosition.y);
        Assert.Null(GameObject.Find("DownArrow"));
        Gui.closeDialog();
        // One frame passes so the closed dialog's lines are gone before the next dialog's lines
        // are counted.
        game.Runner.Frames(1);

        // Six one-row options and maxRows 5: five shown and the down arrow; the arrows scroll by one; the pointer
        // highlights the option under it. dBob1 has no script: it starts and shows its options all the same.
        GBV._GBV.dBob1.StartDialog();
        Assert.True(Until(() => Lines().Length > 0));
        DialogLine[] first = Lines();
        Assert.Equal(5, first.Length);
        Assert.NotNull(GameObject.Find("DownArrow"));
        Assert.Null(GameObject.Find("UpArrow"));
        // 307,193 is the down arrow.
        game.Runner.Run("click 307 193");
        Assert.Equal(first.Skip(1), Lines().Take(4));
        Assert.Equal(5, Lines().Length);
        Assert.Null(GameObject.Find("DownArrow"));
        Assert.NotNull(GameObject.Find("UpArrow"));
        // 307,163 is the up arrow; one step up shows the first five again.
        game.Runner.Run("click 307 163");
        Assert.Equal(first, Lines());
        // y 159 = 149 + 10, the second line, first[1].
        game.Runner.Run("move 50 159");
        Assert.Equal(new Color(0.96484375f, 0.90234375f, 0.546875f, 0.99609375f), first[1].GetComponent<exSpriteFont>().topColor);
        Gui.closeDialog();
        game.Runner.Frames(1);

        // One enabled option runs at once, without showing it: here the doorman's "Fine, don't let me in.", which stops the dialog.
        int mark = game.Out.ToString().Length;
        // _optionsOnOff is 0-based and SetOptionState is 1-based, hence k + 1. Only option 13
        // stays on.
        for (int k = 0; k < doorman._optionsOnOff.Length; k++) doorman.SetOptionState(k + 1, k + 1 == 13 ? 1 : 0);
        doorman.StartDialog();
        Assert.True(Until(() => Lines().Length == 0 && SaidSince(mark).Contains("Fester: Fine, don't let me in. See if I care.")));
        Assert.True(Until(Idle), "the dialog did not end");
        Assert.Contains("Doorman: Ta ta.", SaidSince(mark));

        // GoToDialog(13) from the bartender's dialog goes to dBartenderStory (dialog 13, whose script is not in the project).
        GameObject.Find("dBartender").GetComponent<dialog2_dBartender>().GoToDialog(13);
        Assert.True(Until(() => manager._activeDialog != null));
        Assert.Equal("dBartenderStory", manager._activeDialog.name);
        Assert.True(Gui.showingDialogs);
        Gui.closeDialog();
        Assert.True(Until(Idle));
    }
}
