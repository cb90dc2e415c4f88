/*
 * Plays an uninterruptible opening scene. room_Load places the characters, sets the camera and
 * hides the interface, and room_FirstLoad marks the room visited and calls room_AfterFadeIn.
 * room_AfterFadeIn runs the whole scene as one sequence of waits, walks, animations and speech,
 * and ends by sending the player to room 18. Work that has to happen between those blocking steps
 * is either queued on ScriptManager (the bark reset, the boot flag and the camera pan) or done
 * every frame in repeatedly_execute_always, which watches views, loops, frames and positions. The
 * two sides talk through room17_ fields on GBV._GBV, which gate the per-frame branches.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using UnityEngine;

public class room17_festerhouse : RoomScriptBase {
/// <summary>
/// Scene objects bound by GameObject name in DirtyStart; each named object must exist in the scene,
/// since GameObject.Find returns null and GetComponent on null throws.
/// </summary>
private Object_o oBigfestbg;
private Object_o oBlackScreen;
private Object_o oBootground;
private Object_o oEyes;
private Object_o oLetter;
private Object_o oMailbox;
private Object_o oSun;
private Object_o oThisGame;
private Object_o oVersion;

public room17_festerhouse() {
}

/// <summary>
/// Runs the base setup and then binds each object field; Reset repeats this, so the fields are
/// looked up again.
/// </summary>
public void DirtyStart () {
  base.DirtyStart();
  oBigfestbg = GameObject.Find("oBigfestbg").GetComponent<Object_o>();
  oBlackScreen = GameObject.Find("oBlackScreen").GetComponent<Object_o>();
  oBootground = GameObject.Find("oBootground").GetComponent<Object_o>();
  oEyes = GameObject.Find("oEyes").GetComponent<Object_o>();
  oLetter = GameObject.Find("oLetter").GetComponent<Object_o>();
  oMailbox = GameObject.Find("oMailbox").GetComponent<Object_o>();
  oSun = GameObject.Find("oSun").GetComponent<Object_o>();
  oThisGame = GameObject.Find("oThisGame").GetComponent<Object_o>();
  oVersion = GameObject.Find("oVersion").GetComponent<Object_o>();
}

public void Reset () {
  DirtyStart();
}





/// <summary>
/// Marks the room as visited and then runs the whole cutscene at once by calling room_AfterFadeIn.
/// </summary>
private void room_FirstLoad() {
	gameObject.GetComponent<Room>().HasPlayerBeenInRoom=true;
	
	room_AfterFadeIn();
}






private void room_Load() {

	//sets music to repeat play (off)
	SetMusicRepeat(0);

	//manually change the scaling of certain characters
	cMartha.ManualScaling=true;
	cMartha.Scaling=94;
	
	//change the starting room and position of certain characters
	cMartha.ChangeRoom(17,307,137);
	// View 177, loop 2 and walk speed 4,3 set Martha's pose and the pace of her later walk to
	// 347,137.
	cMartha.ChangeView(177);
	cMartha.Loop=2;
	cMartha.SetWalkSpeed(4,3);
	// The camera starts at x 20; later it is set to 21 just before CameraMove pans it.
	SetViewport(20f,0);
	cEgo.ManualScaling=true;
	cEgo.Scaling=100;
	cEgo.LockView(151);
	cFestersdog.Loop=1;
	
	//turn off the interface
	GUIOff(0);
	GUIOff(1);

}

private void room_AfterFadeIn() {

	//will not allow the player to interrupt the cutscene with a mouse click
	StartCutscene(Cutscene.PlayerPress);
	
	Wait(30);
	
	//turns on the title logo
	oThisGame.Visible=true;
	
	Wait(150);
	
	//turns off the title logo
	oThisGame.Visible=false;
	
	Wait(50);
	
	//turns off the blackscreen object
	oBlackScreen.Visible=false;
	
	//turns off the version text
	oVersion.Visible=false;
	
	//plays the first track
	PlayMusic(5);
	
	//these will ignore walk-behind areas
	cEgo.IgnoreWalkbehinds=true;
	cFestersdog.IgnoreWalkbehinds=true;
	oMailbox.IgnoreWalkbehinds=true;
	oLetter.IgnoreWalkbehinds=true;
	
	//setting off a couple animations
	oSun.SetView(164,0);
	oSun.Animate(0,7,eRepeat,eNoBlock);
	// Loop 0 of the locked view 151 repeats without blocking; while it runs,
	// repeatedly_execute_always shows *snore* on frame 1 and blanks the text on frame 0.
	cEgo.Animate(0,6,eRepeat,eNoBlock);
	
	//further animations
	cFestersdog.Walk(272,173,eBlock);
	cFestersdog.LockView(154);
	cFestersdog.Animate(1,6,eOnce,eBlock);
	cFestersdog.UnlockView();
	cFestersdog.Walk(255,166,eBlock);
	cFestersdog.LockView(155);
	cFestersdog.Animate(1,6,eOnce,eBlock);
	cFestersdog.Animate(2,6,eOnce,eBlock);
	cFestersdog.UnlockView();
	cFestersdog.ChangeView(156);
	cFestersdog.Walk(279,166,eBlock);
	cFestersdog.LockView(155);
	cFestersdog.Loop=3;
	
	//changes the state of the dog 
	Wait(4);
	// Loops 5 to 7 of view 152 are the barking loops: when one reaches frame 1, the per-frame
	// check shows BARK! and may play a sound.
	cFestersdog.LockView(152);
	cFestersdog.x=277;
	cFestersdog.y=166;
	cFestersdog.Animate(3,6,eOnce,eBlock);
	cFestersdog.Animate(4,6,eOnce,eBlock);
	cFestersdog.Animate(2,6,eOnce,eBlock);
	cFestersdog.Animate(2,6,eOnce,eBlock);
	cFestersdog.Animate(5,7,eOnce,eBlock);
	//plays the bark sound
	setBarkSound();
	
	cEgo.SayBackground("*SNORT*");
	
	cEgo.Animate(1,8,eOnce,eNoBlock);
	
	//repeating actions/state of the dog
	Wait(20);
	cFestersdog.Animate(5,7,eOnce,eBlock);
	//plays the bark sound
	setBarkSound();
	
	cFestersdog.Animate(2,6,eOnce,eBlock);
	cFestersdog.Animate(2,6,eOnce,eBlock);
	cFestersdog.Animate(3,5,eOnce,eBlock);
	cFestersdog.Animate(6,6,eOnce,eBlock);
	//plays the bark sound
	setBarkSound();
	
	cFestersdog.Animate(6,6,eOnce,eBlock);
	//plays the bark sound
	setBarkSound();
	
	Wait(8);
	cFestersdog.Animate(6,6,eOnce,eBlock);
	//plays the bark sound
	setBarkSound();
	
	Wait(8);
	cFestersdog.Animate(4,6,eOnce,eBlock);
	cFestersdog.Animate(2,6,eOnce,eBlock);
	cEgo.ChangeView(151);
	cEgo.UnlockView();
	cEgo.SpeechViewN=157;
	cEgo.SayBg("Oh, shut yer yapper!");
	cFestersdog.Animate(2,4,eOnce,eBlock);
	cFestersdog.x=275;
	cFestersdog.LockView(155);
	cFestersdog.Animate(4,7,eOnce,eBlock);
	cFestersdog.x=272;
	cFestersdog.Animate(5,7,eOnce,eBlock);
	//plays the bark sound
	setBarkSound();
	
	Wait(40);
	cEgo.LockView(151);
	Wait(10);
	cFestersdog.LockView(152);
	cFestersdog.Animate(7,4,eOnce,eBlock);
	//plays the bark sound
	setBarkSound();
	
	cFestersdog.Animate(7,4,eOnce,eBlock);
	//plays the bark sound
	setBarkSound();
	
	cFestersdog.Animate(7,4,eOnce,eBlock);
	//plays the bark sound
	setBarkSound();
	
	
	cFestersdog.LockView(155);
	cFestersdog.Loop=5;
	cFestersdog.Frame=1;
	cEgo.Animate(4,5,eOnce,eBlock);
	ObjectOff(0);
	cEgo.Animate(5,5,eOnce,eBlock);
	// The thrown boot is a character walking with eAnywhere; isBoot then arms the per-frame check
	// that swaps it for oBootground when it stops.
	cBoot.ChangeRoom(17,159,128);
	cBoot.Walk(238,164,eNoBlock,eAnywhere);
	
	//marks the boot as flying
	isBoot();
	
	cFestersdog.LockView(155);
	// Loop 6 of view 155 plays without blocking; once it finishes, repeatedly_execute_always makes
	// the dog run to 295,173 and then off to 394,173.
	cFestersdog.Animate(6,4,eOnce,eNoBlock);
	cEgo.Animate(6,4,eOnce,eBlock);
	cEgo.Loop=3;
	Wait(100);
	cEgo.SpeechViewN=157;
	cEgo.Say("Doggone mutt.");
	cEgo.SpeechViewN=4;
	Wait(15);
	cEgo.Animate(7,11,eOnce,eBlock);
	cEgo.ManualScaling=false;
	cEgo.UnlockView();
	cEgo.x=134;
	cEgo.y=143;
	cEgo.ChangeView(FESTNOSHOES);
	cEgo.Loop=0;
	Wait(15);
	cEgo.LockView(169);
	cEgo.SayBackground("*YAWN*");
	
	cEgo.Animate(0,7,eOnce,eBlock);
	cEgo.UnlockView();
	Wait(30);
	cEgo.Walk(134,163,eBlock);
	
	Wait(20);
	cEgo.FaceLocation(500,162);
	Wait(40);
	
	//setting the speech view
	cEgo.SpeechView=FESTNOSHOEST;
	cEgo.Say("Well, I'll be damned...");
	
	//the dog leaves the room
	cFestersdog.ChangeRoom(-1);
	Wait(5);
	cEgo.ManualScaling=true;
	// The player walks without blocking while CameraMove pans the viewport; the pan blocks the
	// script until room17_xpos reaches 80.
	cEgo.Walk(272,165,eNoBlock);
	Wait(7);
	SetViewport(21,0);
	CameraMove();
	
	Wait(47);
	cEgo.Say("I haven't received mail in years...");
	cEgo.Say("Who could it be?");
	
	Wait(5);
	cEgo.LockView(151);
	cEgo.Animate(8,10,eOnce,eBlock);
	
	//changes the mailbox graphic
	oMailbox.Graphic=1148;
	
	PlaySound(37);
	// Object 4 is shown only while loop 9 plays, between the sound and loop 10.
	ObjectOn(4);
	cEgo.Animate(9,10,eOnce,eBlock);
	ObjectOff(4);
	cEgo.Animate(10,10,eOnce,eBlock);
	
	Wait(60);
	
	cEgo.Loop=2;
	cEgo.SpeechViewN=170;
	cEgo.Say("It's from Bud, my brother!");
	cEgo.Loop=10;
	Wait(15);
	cEgo.Loop=2;
	cEgo.Say("I haven't heard from him in ages...");
	cEgo.Loop=10;
	Wait(10);
	
	//controlling the graphic properties of things below
	cEgo.IgnoreWalkbehinds=false;
	// Baselines 155 and 154 put the player in front of the mailbox once walk-behinds apply again;
	// cBigfester's baseline of 195 draws the close-up above both.
	cEgo.Baseline=155;
	oMailbox.IgnoreWalkbehinds=false;
	oMailbox.Baseline=154;
	cBigfester.ManualScaling=true;
	cBigfester.Scaling=100;
	// oBigfestbg opens with loop 0 of view 172 and later closes with loop 1 of the same view.
	oBigfestbg.Visible=true;
	oBigfestbg.SetView(172);
	oBigfestbg.Animate(0,2,eOnce,eBlock);
	oBigfestbg.Graphic=1159;
	cBigfester.ChangeRoom(17,240,167);
	cBigfester.Baseline=195;
	cBigfester.LockView(171);
	cBigfester.Animate(0,7,eOnce,eBlock);
	oEyes.X=237;
	oEyes.Y=90;
	oEyes.Visible=true;
	oEyes.SetView(174);
	oEyes.Animate(0,7,eRepeat,eNoBlock);
	cBigfester.Say("\"Dear brother,\"");
	Wait(40);
	cBigfester.Say("\"How ya been, you old coot?\"");
	Wait(10);
	cBigfester.Say("\"Still living happily together with Martha, I assume?\"");
	Wait(30);
	cBigfester.Say("\"I've got some great news...\"");
	Wait(20);
	cBigfester.Say("\"...and I'm writing to you 'cause you're the only one I can trust.\"");
	Wait(30);
	
	// The eyes follow the letter's tone: loop 1 for the gold lines, back to loop 0, then loop 2
	// once before they are hidden.
	oEyes.Animate(1,7,eRepeat,eNoBlock);
	cBigfester.Say("\"I'VE FOUND GOLD!\"");
	cBigfester.LockView(173);
	cBigfester.Frame=4;
	Wait(40);
	cBigfester.UnlockView();
	cBigfester.Say("\"That's right, GOLD! Heaps of it!\"");
	Wait(10);
	cBigfester.Say("\"There's plenty of gold for the both of us...\"");
	cBigfester.Say("\"...just drag your butt over here and help me with the diggings!\"");
	Wait(30);
	oEyes.Animate(0,7,eRepeat,eNoBlock);
	cBigfester.Say("\"Meet me up at Torn Blister, the saloon in Loamsmouth.\"");
	Wait(30);
	cBigfester.Say("\"Signed, Bud Mudd.\"");
	cBigfester.LockView(171);
	cBigfester.Loop=1;
	oEyes.Animate(2,7,eOnce,eBlock);
	oEyes.Visible=false;
	Wait(30);
	cEgo.Loop=11;
	oBigfestbg.SetView(172);
	cBigfester.ChangeRoom(-1);
	oBigfestbg.Animate(1,2,eOnce,eBlock);
	oBigfestbg.Visible=false;
	Wait(30);
	cEgo.Animate(11,7,eOnce,eBlock);
	cEgo.LockView(176);
	cEgo.Loop=2;
	cEgo.SpeechViewN=175;
	Wait(30);
	
	cEgo.Say("Gold, eh?");
	Wait(50);
	cEgo.FaceLocation(272,0,eBlock);
	Wait(20);
	cEgo.FaceLocation(0,165,eBlock);
	Wait(40);
	cEgo.Say("Martha!");
	Wait(60);
	cEgo.FaceLocation(272,0,eBlock);
	Wait(15);
	cEgo.FaceLocation(600,165,eBlock);
	Wait(30);
	cEgo.Say("Where is she?");
	Wait(20);
	cEgo.FaceLocation(272,0,eBlock);
	Wait(35);
	cEgo.Say("MARTHA!");
	GBV._GBV.aMartha_appear.Play(name);
	cMartha.Walk(347,137,eBlock,eAnywhere);
	Wait(10);
	cMartha.Loop=3;
	Wait(5);
	cMartha.Loop=2;
	Wait(5);
	cMartha.Loop=3;
	Wait(5);
	cMartha.Loop=2;
	Wait(15);
	cMartha.Say("?");
	Wait(30);
	cEgo.Say("Get your saddle on, we're heading for Loamsmouth!");
	Wait(5);
	cEgo.FaceLocation(600,165,eBlock);
	Wait(7);
	cEgo.FaceLocation(272,600,eBlock);
	Wait(20);
	cEgo.Say("Why, with my orienteering skills the trip shouldn't take more than two weeks!");
	Wait(20);
	
	//stop and start music
	StopMusicInstant();
	PlayMusic(11);

	EndCutscene();
	// The room change comes last, after every blocking step above has finished.
	cEgo.ChangeRoom(18);
	
}

/// <summary>
/// Handler named like the queued setBarkSound event: it clears the dog's background text and sets
/// room17_barkSound to 0, so the next frame-1 bark can play a sound again.
/// </summary>
private void setBarkSound (List <string> prams) {
cFestersdog.SayBackground("");
GBV._GBV.room17_barkSound=0;
}

/// <summary>
/// Queues the bark reset as a script event for this room; until it runs, room17_barkSound stays at
/// 1 and barks are silent.
/// </summary>
private void setBarkSound () {
ScriptManager._sm.addScriptEvent("setBarkSound", name, _dummyParam);
}




/// <summary>
/// Per-frame checks that run alongside the blocking cutscene; each block tests its own view, loop,
/// position or GBV flag.
/// </summary>
private void repeatedly_execute_always() {

if (cEgo.View==151&&cEgo.Loop==0) {
  
    if (cEgo.Frame==1) {
  	
  		cEgo.SayBackground("*snore*");
  		
  		}
  
  	else if (cEgo.Frame==0) {
  		
  		// A single space replaces the snore text on frame 0, so the text blinks with the
  		// animation.
  		cEgo.SayBackground(" ");
  		
  		}
  
  }
  
  if (cFestersdog.View==152) {
  
  	if (cFestersdog.Loop==5||cFestersdog.Loop==6||cFestersdog.Loop==7) {
  		
  		if (cFestersdog.Frame==1) { 
  			
  		  	cFestersdog.SayBackground("BARK!");
  		  	
  		  	// The cast applies to Time.time before the multiplication, so the seed is whole
  		  	// seconds times 1000; at 12.7 s it is 12000.
  		  	UnityEngine.Random.seed=(int)UnityEngine.Time.time*1000;
            // room17_barkSound acts as a latch: a sound plays only while it is 0, and playing sets
            // it to 1, so a bark that stays on frame 1 for several frames makes one sound until
            // setBarkSound resets it.
            if (GBV._GBV.room17_barkSound==0){
            // The int form of Range excludes 3, giving 0, 1 or 2, which map to sounds 31, 32 and
            // 33.
            int rand=UnityEngine.Random.Range(0,3);
            
            if (rand==0) {
            
            PlaySound(31);
            GBV._GBV.room17_barkSound=1;
            }
            
            else if (rand==1) {
            
            PlaySound(32);
            GBV._GBV.room17_barkSound=1;
            }
            
            else {
            
            PlaySound(33);
            GBV._GBV.room17_barkSound=1;
            }
            
            }
  		}
  	  }
   }
  


// When the boot character stops walking, it is removed and oBootground plays in its place;
// clearing the flag first keeps this from repeating.
if (cBoot.Moving==false&&GBV._GBV.room17_isBootFlying==true) {

    GBV._GBV.room17_isBootFlying=false;

    cBoot.ChangeRoom(-1);
    
    oBootground.Visible=true;
    oBootground.SetView(168);
    oBootground.Animate(0,5,eOnce,eNoBlock);

 }
 
 // Fires once, when loop 6 of view 155 has finished: the dog switches to view 156 and runs to
 // 295,173 at a faster walk and animation speed.
 if (cFestersdog.View==155&&cFestersdog.Loop==6&&cFestersdog.Animating==false&&GBV._GBV.room17_fester_does_something_stupid==false) {
 
    GBV._GBV.room17_fester_does_something_stupid=true;
    cFestersdog.SetWalkSpeed(11,6);
    cFestersdog.AnimationSpeed=4;
    cFestersdog.Loop=2;
    cFestersdog.UnlockView();
    cFestersdog.ChangeView(156);
    cFestersdog.Walk(295,173,eNoBlock);
 
 }

// The window of x 294 to 296 and y 172 to 174 catches the dog stopping at 295,173; it then walks
// once to 394,173, off to the right.
if (cFestersdog.x<297&&cFestersdog.x>293&&cFestersdog.y>171&&cFestersdog.y<175&&cFestersdog.Moving==false&&GBV._GBV.room17_dogLeavesScreen==false) {

    GBV._GBV.room17_dogLeavesScreen=true;
    cFestersdog.Walk(394,173,eNoBlock,eAnywhere);
}
}


	
/// <summary>
/// Each call sets the viewport to the integer part of room17_xpos and adds one per basic tick,
/// scaled by frame time, so a frame lasting twice basicTick adds 2. At 80 or more it calls
/// stopBlocking to end the pan.
/// </summary>
private void CameraMove (List <string> pram) {

  if (GBV._GBV.room17_xpos<80) {
  
    SetViewport((int)GBV._GBV.room17_xpos,0);
    GBV._GBV.room17_xpos+=1f*(MainScript._dt/MainScript.basicTick);
  
  }

  else {
  
    ScriptManager._sm.stopBlocking(name);
  }
}

private void CameraMove () {

  ScriptManager._sm.addScriptEventWhileFunction("CameraMove",name,_dummyParam);
}

/// <summary>
/// Sets the flag that arms the boot-landing check in repeatedly_execute_always; the parameterless
/// overload queues this as a script event.
/// </summary>
private void isBoot (List <string> pram) {

    GBV._GBV.room17_isBootFlying=true;

}

private void isBoot () {

  ScriptManager._sm.addScriptEvent("isBoot",name,_dummyParam);
}

/// <summary>
/// Deletes the boot, letter close-up and dog characters when the room is left.
/// </summary>
private void room_Leave() {

  DeleteCharacter("cBoot");
  DeleteCharacter("cBigFester");
  DeleteCharacter("cFestersdog");
}

}
