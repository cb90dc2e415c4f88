/*
 * Runs the beggar conversation in which the player trades a newspaper and money for an ID card.
 * Option handlers play cutscene exchanges and switch options on and off to chain topics (1→2→3 and
 * 4, 3→7→8), while Option4 hands over to dialog 20. Option5 reads two GBV._GBV flags and the
 * player's inventory, takes whichever items are held, sets the matching flags, and then registers
 * two named script events. cBeggarHasPhotoHasMoney issues the card and stops the dialog once both
 * flags are set, and cEgoHasCard ends the option while no card is held. Option9 and Option10 leave
 * the dialog, restoring the beggar idle view that StartD replaced.
 */
using System.Collections.Generic;
using UnityEngine;

public class dialog10_dBeggar : RoomScriptBase {
    public dialog10_dBeggar() {
    }
    
    private void DirtyStart() {
        base.DirtyStart();
    }
    
    /// <summary>
    /// Option 6 asks about the cat, so it is switched off when cCat.Room is -1. The idle view set
    /// here with SetIdleView(-1, 0) is set back to (83, 1) by Option9, Option10 and
    /// cBeggarHasPhotoHasMoney.
    /// </summary>
    private void StartD() {
        if ((cCat.Room == -1)) {
            dBeggar.SetOptionState(6, eOptionOff);
        }
        cBeggar.SetIdleView(-1, 0);
    }
    
    /// <summary>
    /// The check handed to ScriptManager by name: once cBeggar.Animating is false it calls
    /// stopBlocking with this script's name. The list parameter is not read.
    /// </summary>
    private void WhileBeggarAnimates(List<string> pram) {
        if ((cBeggar.Animating == false)) {
            ScriptManager._sm.stopBlocking(this.name);
        }
    }
    
    /// <summary>
    /// Registers the overload above as a while-function by its name, so the string must match that
    /// method name exactly. Option5 calls this between the beggar's non-blocking Animate and the
    /// reset of his Loop and view.
    /// </summary>
    private void WhileBeggarAnimates() {
        ScriptManager._sm.addScriptEventWhileFunction("WhileBeggarAnimates", this.name, _dummyParam);
    }
    
    /// <summary>
    /// The beggar is cut off by a sneeze, played as a repeating non-blocking animation under locked
    /// view 81 while the sneeze line is spoken. The handler ends with option 1 off and option 2 on.
    /// </summary>
    private void Option1() {
        this.StartCutscene();
        cEgo.SpeechViewN = 31;
        cEgo.Say("So, what\'s your name then?");
        cEgo.SpeechViewN = 4;
        cBeggar.Say("Names!");
        Wait(25);
        cBeggar.Say("Names are not important!");
        cBeggar.SpeechViewN = 86;
        cBeggar.Say("Names are merely tags placed upon us!");
        cBeggar.SpeechViewN = 82;
        cBeggar.Say("Trust is not based on names!");
        cBeggar.Say("Names are not based on trust!");
        cBeggar.SpeechViewN = 86;
        cBeggar.Say("Trust is important!");
        cBeggar.SpeechViewN = 82;
        cBeggar.Say("Trust is-");
        cBeggar.Animate(0, 5, eRepeat, eNoBlock);
        cBeggar.SpeechViewN = 85;
        cBeggar.LockView(81);
        cBeggar.Say("*SNEEZE-GAGGETY-COUGH*");
        cBeggar.SpeechViewN = 82;
        cBeggar.Say("*cough*");
        Wait(20);
        cBeggar.Say("Ahem.");
        Wait(50);
        cBeggar.SpeechViewN = 82;
        cBeggar.Say("Where was I?");
        Wait(25);
        cBeggar.SpeechViewN = 86;
        cBeggar.Say("Ah, yes. Trust!");
        cBeggar.SpeechViewN = 82;
        cBeggar.Say("Trust is all that matters.");
        Wait(25);
        cEgo.Say("That, uh, seems to be the case.");
        this.EndCutscene();
        dBeggar.SetOptionState(1, eOptionOff);
        dBeggar.SetOptionState(2, eOptionOn);
        dBeggar.endOption();
    }
    
    /// <summary>
    /// Both Animate calls block, so loop 0 plays in full before the wares line, and loop 1 plays in
    /// full before Loop is reset and the view unlocked. Two topics, 3 and 4, open at once.
    /// </summary>
    private void Option2() {
        this.StartCutscene();
        cEgo.SpeechViewN = 31;
        cEgo.Say("Shouldn\'t trust be, like, earned or something?");
        cBeggar.SpeechViewN = 82;
        cBeggar.Say("What?");
        cBeggar.Say("You\'re saying I don\'t look trustworthy to you?");
        cEgo.SpeechViewN = 31;
        cEgo.Say("No, but I-");
        cBeggar.Say("Good! Isn\'t it delightful how quickly we\'re getting along?");
        cEgo.SpeechViewN = 30;
        cEgo.Say("Eh. Yeah, sure.");
        cBeggar.Say("Say! Now that we\'re friends and all...");
        cBeggar.LockView(122);
        cBeggar.Animate(0, 5, eOnce, eBlock);
        cBeggar.SpeechViewN = 123;
        cBeggar.Say("Credit cards, check cards, ID cards, claim tickets, sheriff\'s badges...");
        cBeggar.Say("You name it, I\'ve got it!");
        Wait(25);
        cEgo.SpeechViewN = 4;
        cEgo.Say("This stuff\'s completely legit, right?");
        cBeggar.Say("You think I\'d pull dirty tricks on you?");
        cBeggar.Say("You think I\'d LIE to a friend of mine?");
        cBeggar.Animate(1, 5, eOnce, eBlock);
        cBeggar.Loop = 0;
        cBeggar.UnlockView();
        cBeggar.SpeechViewN = 82;
        cBeggar.SpeechViewN = 82;
        cBeggar.Say("Of course it\'s legit!");
        cBeggar.Say("And as a friend of mine, you\'ll get a special discount!");
        cBeggar.Say("Now ain\'t that something?");
        cBeggar.Say("Not something an average, everyday friend would do, eh?");
        this.EndCutscene();
        dBeggar.SetOptionState(2, eOptionOff);
        dBeggar.SetOptionState(3, eOptionOn);
        dBeggar.SetOptionState(4, eOptionOn);
        dBeggar.endOption();
    }
    
    /// <summary>
    /// Retires option 3 and enables option 7, which in turn leads to option 8.
    /// </summary>
    private void Option3() {
        this.StartCutscene();
        cEgo.SpeechViewN = 4;
        cEgo.Say("Special discount? For me?");
        cBeggar.Say("That\'s right!");
        cBeggar.SpeechViewN = 86;
        cBeggar.Say("Only for my finest customers!");
        cBeggar.SpeechViewN = 82;
        cEgo.Say("I\'m your customer?");
        cBeggar.Say("Fifty percent off of all my quality items!");
        cBeggar.Say("With my usual two-day money back guarantee, of course!");
        cBeggar.SpeechViewN = 86;
        cBeggar.Say("Actually, in your case, let\'s make that three... Three-day money back guarantee!");
        cBeggar.SpeechViewN = 82;
        cBeggar.Say("Just for you!");
        cBeggar.Say("Now how do you like that?");
        cBeggar.Say("Didn\'t I tell you I\'m good to be friends with, eh?");
        Wait(25);
        cEgo.SpeechViewN = 30;
        cEgo.Say("Well, gee. Thanks.");
        cEgo.SpeechViewN = 4;
        this.EndCutscene();
        dBeggar.SetOptionState(3, eOptionOff);
        dBeggar.SetOptionState(7, eOptionOn);
        dBeggar.endOption();
    }
    
    /// <summary>
    /// Swaps the exit from option 10 to option 9, the same swap Option10 makes, then calls
    /// GoToDialog(20) instead of endOption. Option 4 itself stays on, so it can be chosen again.
    /// </summary>
    private void Option4() {
        this.StartCutscene();
        cEgo.SpeechViewN = 4;
        cEgo.Say("About these items of yours...");
        cBeggar.Say("Is there something specific in your mind?");
        this.EndCutscene();
        dBeggar.SetOptionState(10, eOptionOff);
        dBeggar.SetOptionState(9, eOptionOn);
        this.GoToDialog(20);
    }
    
    /// <summary>
    /// The opening branch reads the two flags. With neither set, the beggar asks for both items.
    /// With only one set, he asks for the other. With both set, nothing is said. The player's
    /// excuse plays only when he holds none of the items asked for.
    /// </summary>
    private void Option5() {
        this.StartCutscene();
        cEgo.SpeechViewN = 31;
        cEgo.Say("About that ID card...");
        cEgo.SpeechViewN = 4;
        if (!(GBV._GBV.beggarHasPhoto || GBV._GBV.beggarHasMoney)) {
            cBeggar.Say("Yes? Have you got the two dollars and the photo?");
            if (!(cEgo.HasInventory(iNewspaper) || (cEgo.HasInventory(iDollars) || cEgo.HasInventory(iCash)))) {
                cEgo.Say("Nah, I\'m still working on those.");
                cEgo.SpeechView = HANDOUT;
                cEgo.Say("Should be acquiring them very soon, though.");
                cEgo.SpeechView = VIEW4;
                cBeggar.Say("How delightful.");
            }
        }
        else if ((GBV._GBV.beggarHasPhoto && !GBV._GBV.beggarHasMoney)) {
            cBeggar.Say("Yes? Do you have the two dollars?");
            if (!(cEgo.HasInventory(iDollars) || cEgo.HasInventory(iCash))) {
                cEgo.SpeechView = SCRATCH;
                cEgo.Say("Not yet, no.");
                cEgo.SpeechView = VIEW4;
                cBeggar.Say("Such a shame.");
            }
        }
        else if ((!GBV._GBV.beggarHasPhoto && GBV._GBV.beggarHasMoney)) {
            cBeggar.Say("Yes? Do you have the photo?");
            if ((cEgo.HasInventory(iNewspaper) == false)) {
                cEgo.SpeechView = SCRATCH;
                cEgo.Say("Not yet, no.");
                cEgo.SpeechView = VIEW4;
                cBeggar.Say("Such a shame.");
            }
        }
        // The two transfer blocks test only inventory, not the flags, and run one after the other,
        // so holding both items hands both over in one go. Example: no flags set, with iNewspaper
        // and iCash held. The beggar asks for both and no excuse plays. The newspaper is taken and
        // beggarHasPhoto is set. Then iCash is taken, iCoin is added and beggarHasMoney is set.
        if (cEgo.HasInventory(iNewspaper)) {
            cEgo.Say("Can you use this newspaper as a photo?");
            cEgo.Walk(50, 112, eBlock, eAnywhere);
            cEgo.FaceLocation(300, 107, eBlock);
            cEgo.LockView(FESTERHANDMID);
            cBeggar.LockView(BEGGARTAKENEWS);
            cBeggar.Loop = 1;
            Wait(30);
            cEgo.UnlockView();
            cEgo.LoseInventory(iNewspaper);
            // The flag is named by a string path here, so the text has to spell the field exactly.
            this.SetVariable("GBV._GBV.beggarHasPhoto", true);
            cEgo.Walk(41, 123, eBlock, eAnywhere);
            cEgo.FaceLocation(310, 95, eBlock);
            Wait(15);
            cBeggar.SpeechView = BEGGARNEWSTALK;
            cBeggar.Loop = 0;
            cBeggar.Say("Sure! This will do nicely.");
            cBeggar.Animate(2, 7, eOnce, eBlock);
            cBeggar.Loop = 0;
            cBeggar.UnlockView();
            Wait(10);
            cBeggar.SpeechView = BEGGARTALK;
        }
        if ((cEgo.HasInventory(iDollars) || cEgo.HasInventory(iCash))) {
            cEgo.Say("Here\'s the dough.");
            cEgo.Walk(50, 112, eBlock, eAnywhere);
            cEgo.FaceLocation(300, 107, eBlock);
            cEgo.LockView(FESTERHANDMID);
            cBeggar.LockView(BEGGARTAKECASH);
            cBeggar.Loop = 1;
            Wait(30);
            cEgo.UnlockView();
            // iDollars is taken first. iCash is taken only when iDollars is absent, and that path
            // adds iCoin in its place.
            if (cEgo.HasInventory(iDollars)) {
                cEgo.LoseInventory(iDollars);
            }
            else if (cEgo.HasInventory(iCash)) {
                cEgo.LoseInventory(iCash);
                cEgo.AddInventory(iCoin);
            }
            // The take-cash loop starts without blocking, so the player walks back while it plays.
            // WhileBeggarAnimates then comes before Loop is reset and the view unlocked.
            cBeggar.Animate(1, 7, eOnce, eNoBlock);
            cEgo.Walk(41, 123, eBlock, eAnywhere);
            cEgo.FaceLocation(310, 95, eBlock);
            this.WhileBeggarAnimates();
            cBeggar.Loop = 0;
            cBeggar.UnlockView();
            Wait(5);
            cBeggar.Say("Thanks!");
            this.SetVariable("GBV._GBV.beggarHasMoney", true);
        }
        this.EndCutscene();
        // Option5 never calls endOption itself, and these two named events decide what follows the
        // cutscene. cEgoHasCard ends the option only while no card is held, and
        // cBeggarHasPhotoHasMoney stops the dialog when it issues the card.
        ScriptManager._sm.addScriptEvent("cBeggarHasPhotoHasMoney", this.name, _dummyParam);
        ScriptManager._sm.addScriptEvent("cEgoHasCard", this.name, _dummyParam);
    }
    
    /// <summary>
    /// Does nothing if the player already holds iIDCard or either flag is still false, so a card is
    /// issued at most once. The card is added right after StartCutscene, before the form-filling
    /// scene plays.
    /// </summary>
    private void cBeggarHasPhotoHasMoney() {
        if (((cEgo.HasInventory(iIDCard) == false) 
                    && (GBV._GBV.beggarHasPhoto && GBV._GBV.beggarHasMoney))) {
            StartCutscene();
            cEgo.AddInventory(iIDCard);
            Wait(30);
            cBeggar.Say("Now all I need is some personal information.");
            Wait(10);
            cBeggar.LockView(BEGGARPAPGRAB);
            cBeggar.Animate(0, 7, eOnce, eBlock);
            cBeggar.ChangeView(BEGGARPAPER);
            cBeggar.UnlockView();
            cBeggar.SpeechView = BEGGARPAPTALK;
            Wait(20);
            cBeggar.Say("Your name, please?");
            cEgo.Say("Fester Mudd.");
            Wait(20);
            cBeggar.Say("Dexter Bud?");
            Wait(20);
            cEgo.Say("Uh, no. It\'s FES-TER MUDD. With two D\'s.");
            Wait(20);
            cBeggar.Say("Jester Hudd?");
            Wait(20);
            cEgo.Say("No. It\'s, uh...");
            Wait(15);
            cEgo.Say("Maybe it\'s better if I just write this stuff down for you?");
            cBeggar.Say("Yes, we can do that.");
            cEgo.Walk(50, 112, eBlock, eAnywhere);
            cEgo.FaceLocation(300, 107, eBlock);
            cBeggar.LockView(BEGGARGIVPAP);
            Wait(15);
            cBeggar.ChangeView(BEGGARSTAND);
            cBeggar.UnlockView();
            cEgo.LockView(FESTERTAKIDPAP);
            Wait(15);
            cEgo.LockView(FESTERWRITEPAP);
            Wait(15);
            // The writing loop repeats without blocking through Wait(50). LockViewFrame then
            // freezes loop 2 on whatever frame cEgo had reached.
            cEgo.Animate(2, 5, eRepeat, eNoBlock);
            Wait(50);
            cEgo.LockViewFrame(FESTERWRITEPAP, 2, cEgo.frame);
            Wait(15);
            cEgo.LockView(FESTERTAKIDPAP);
            cBeggar.LockView(BEGGARTAKECASH);
            Wait(15);
            cBeggar.ChangeView(BEGGARPAPER);
            cBeggar.UnlockView();
            cEgo.UnlockView();
            Wait(40);
            cBeggar.LockViewFrame(BEGGARPAPGRAB, 0, 1);
            Wait(7);
            cBeggar.LockView(BEGGARIDGRAB);
            Wait(20);
            cBeggar.Animate(0, 7, eOnce, eBlock);
            Wait(15);
            cBeggar.SpeechView = BEGGARIDTALK;
            cBeggar.Say("Here you go!");
            cEgo.LockView(FESTERHANDMIDH);
            cBeggar.SpeechView = BEGGARTALK;
            Wait(30);
            cEgo.UnlockView();
            cBeggar.UnlockView();
            cBeggar.ChangeView(BEGGARSTAND);
            Wait(15);
            cEgo.Say("Woohoo! Thanks!");
            Wait(15);
            cBeggar.Say("Pleasure doing business with you.");
            // The exit path restores the idle view to (83, 1) and turns GUIs 0 and 1 on.
            // StopDialog is called here before EndCutscene.
            cBeggar.SetIdleView(83, 1);
            GUIOn(0);
            GUIOn(1);
            StopDialog();
            EndCutscene();
        }
    }
    
    /// <summary>
    /// Calls endOption only when no ID card is held, that is, after a trade that left a flag unset.
    /// Once the card has been issued it does nothing.
    /// </summary>
    private void cEgoHasCard() {
        if ((cEgo.HasInventory(iIDCard) == false)) {
            dBeggar.endOption();
            return;
        }
    }
    
    /// <summary>
    /// Reachable only when StartD left option 6 on. It changes no option state, so it can be asked
    /// again.
    /// </summary>
    private void Option6() {
        StartCutscene();
        cEgo.SpeechViewN = 31;
        cEgo.Say("Is that your cat?");
        cBeggar.Say("Heavens, no!");
        cBeggar.Say("I\'m allergic to everything that has more than two legs.");
        cBeggar.Animate(0, 5, eRepeat, eNoBlock);
        cBeggar.SpeechViewN = 85;
        cBeggar.LockView(81);
        cBeggar.Say("*SNEEZE-GAGGETY-COUGH*");
        cBeggar.SpeechViewN = 82;
        cBeggar.Say("*cough*");
        Wait(20);
        cBeggar.Say("Ahem.");
        Wait(50);
        cEgo.SpeechViewN = 4;
        cEgo.Say("Oh, I see.");
        Wait(25);
        cEgo.SpeechViewN = 31;
        cEgo.Say("Reason for the cough, I assume?");
        cBeggar.Say("Oh, no. That\'s just something I like to do to enhance my blood circulation.");
        cEgo.SpeechViewN = 30;
        cEgo.Say("Wow... Okay.");
        cEgo.SpeechViewN = 4;
        EndCutscene();
        dBeggar.endOption();
    }
    
    private void Option7() {
        StartCutscene();
        cEgo.SpeechViewN = 31;
        cEgo.Say("How many customers do you have anyway?");
        cEgo.SpeechViewN = 4;
        cEgo.Say("It seems awfully quiet here in Loamsmouth.");
        cBeggar.Say("Ah, well, I travel a lot.");
        Wait(25);
        cBeggar.Say("I\'ve got customers all throughout the West!");
        cBeggar.SpeechViewN = 86;
        cBeggar.Say("Rarely of such high stature as you, though!");
        cBeggar.SpeechViewN = 82;
        cEgo.SpeechViewN = 29;
        cEgo.Say("But I haven\'t even bought anything from you yet!");
        this.EndCutscene();
        dBeggar.SetOptionState(7, eOptionOff);
        dBeggar.SetOptionState(8, eOptionOn);
        dBeggar.endOption();
    }
    
    /// <summary>
    /// Leaves option states unchanged, so this topic stays on offer.
    /// </summary>
    private void Option8() {
        StartCutscene();
        cEgo.SpeechViewN = 4;
        cEgo.Say("Isn\'t it awfully difficult to find customers in an outlying alley like this?");
        cEgo.SpeechViewN = 31;
        cEgo.Say("I mean, wouldn\'t it be a better idea to hang out in front of the saloon or something?");
        cBeggar.Say("Ah, well, alleys have proven to be opportune places for finding trustworthy customers.");
        cBeggar.Say("Not all people appreciate my line of work, you see.");
        cEgo.SpeechViewN = 29;
        cEgo.Say("How come?");
        Wait(25);
        cBeggar.Say("Well, umm...");
        Wait(50);
        cBeggar.Say("Say, did you notice how finely crafted these barrels are?");
        Wait(50);
        cEgo.SpeechViewN = 30;
        cEgo.Say("Uh, can\'t say I did.");
        cEgo.SpeechViewN = 4;
        EndCutscene();
        dBeggar.endOption();
    }
    
    /// <summary>
    /// Exit topic: restores the beggar's idle view to (83, 1), which StartD had changed, turns GUIs
    /// 0 and 1 on and calls StopDialog.
    /// </summary>
    private void Option9() {
        StartCutscene();
        cEgo.SpeechViewN = 141;
        cEgo.Say("I should probably go do some, uh, stuff now. Bye.");
        cBeggar.SpeechViewN = 82;
        cBeggar.Say("Of course!");
        cBeggar.Say("A man of your stature must have several important errands to run.");
        cBeggar.Say("Don\'t let me slow you down.");
        cBeggar.UnlockView();
        cBeggar.SetIdleView(83, 1);
        GUIOn(0);
        GUIOn(1);
        cEgo.SpeechViewN = 4;
        cBeggar.SetIdleView(83, 1);
        this.EndCutscene();
        this.StopDialog();
    }
    
    /// <summary>
    /// Same exit as Option9, but it also turns option 10 off and option 9 on, so afterwards
    /// Option9's farewell is offered in its place.
    /// </summary>
    private void Option10() {
        StartCutscene();
        cEgo.SpeechViewN = 4;
        cEgo.Say("Can I go now?");
        cBeggar.SpeechViewN = 82;
        cBeggar.Say("By all means!");
        cBeggar.Say("A man of your stature must have several important errands to run.");
        cBeggar.Say("Don\'t let me slow you down.");
        cBeggar.UnlockView();
        cBeggar.SetIdleView(83, 1);
        GUIOn(0);
        GUIOn(1);
        cBeggar.SetIdleView(83, 1);
        cEgo.SpeechViewN = 4;
        EndCutscene();
        dBeggar.SetOptionState(10, eOptionOff);
        dBeggar.SetOptionState(9, eOptionOn);
        this.StopDialog();
    }
}
