/*
 * Shows the opening titles as one cutscene. room_Load hides the interface and moves the player off
 * screen. room_AfterFadeIn slides in four title pieces, fades in the big logo, pulses a halo,
 * shows two credit graphics and an episode card, and then sends the player to room 1. Each fade is
 * a ScriptManager while-function that steps a shared GBV._GBV transparency value by frame time and
 * calls stopBlocking at its target, so the script waits for each fade in turn.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

public class room18_openingcredits : RoomScriptBase {
private Object_o oBiglogo;
private Object_o oCredit;
private Object_o oDd;
private Object_o oEpisode;
private Object_o oFes;
private Object_o oHalo;
private Object_o oMu;
private Object_o oTer;

public room18_openingcredits() {
}

public void DirtyStart () {
  base.DirtyStart();
  oBiglogo = GameObject.Find("oBiglogo").GetComponent<Object_o>();
  oCredit = GameObject.Find("oCredit").GetComponent<Object_o>();
  oDd = GameObject.Find("oDd").GetComponent<Object_o>();
  oEpisode = GameObject.Find("oEpisode").GetComponent<Object_o>();
  oFes = GameObject.Find("oFes").GetComponent<Object_o>();
  oHalo = GameObject.Find("oHalo").GetComponent<Object_o>();
  oMu = GameObject.Find("oMu").GetComponent<Object_o>();
  oTer = GameObject.Find("oTer").GetComponent<Object_o>();
}

public void Reset () {
  DirtyStart();
}

/// <summary>
/// Returning null and ignoring loaded data means this room saves and restores nothing.
/// </summary>
public override Dictionary<string, object> saveNow() {
  return null;
}

public override void loadNow (Dictionary<string, object> data) {}





private void room_Load() {
	
	//turn off the interface
	GUIOff(0);
	GUIOff(1);

	cEgo.x=-100;
	cEgo.ManualScaling=false;
	cEgo.UnlockView();
	cEgo.SpeechViewN=4;
	
}

private void room_FirstLoad() {
	
	gameObject.GetComponent<Room>().HasPlayerBeenInRoom=true;
	
	room_AfterFadeIn();
}





private void room_AfterFadeIn() {

	StartCutscene(Cutscene.PlayerPress);
	
  	// The pieces start off screen (x -115, 355, -109 and 360) and Move brings them inward; in each
  	// pair the first Move does not block and the second does, so both halves travel together
  	// before the shake and sound.
  	oFes.X=-115;
  	oFes.Y=73;
  	oTer.X=355;
  	oTer.Y=73;
  	oMu.X=-109;
  	oMu.Y=132;
  	oDd.X=360;
  	oDd.Y=132;
  	// The logo and halo start fully transparent and are faded in below.
  	oBiglogo.Transparency=100;
  	oHalo.Transparency=100;
    ObjectOn(1);
    ObjectOn(2);
    ObjectOn(3);
    ObjectOn(4);
    ObjectOn(5);
    ObjectOn(6);
  	Wait(27);
  	ObjectOn(0);
  	Wait(71);
  	FadeOut(3);
  	oCredit.Visible=false;
  	FadeIn(64);
  	oFes.Move(88,73,6,eNoBlock,eAnywhere);
  	oTer.Move(156,73,6,eBlock,eAnywhere);
  	ShakeScreenBackground(5,2,15);
  	PlaySound(38);
  	oMu.Move(87,132,6,eNoBlock,eAnywhere);
  	oDd.Move(164,132,6,eBlock,eAnywhere);
  	ShakeScreenBackground(5,2,15);
  	PlaySound(26);
  	Wait(28);
  	// room18_trans1 starts from the logo's transparency of 100 and drops by 2 per basic tick, so
  	// the logo is opaque after about 50 ticks.
  	GBV._GBV.room18_trans1=oBiglogo.Transparency;
  	BigLogoTransparency();
  	// The halo runs three stages on room18_trans2: from 100 down to 0 at 4 per tick (about 25
  	// ticks), up to 25 at 1 per tick, then back to 0. Each stage starts where the one before it
  	// stopped, so their order matters.
  	GBV._GBV.room18_trans2=100;
  	HaloTransparency1();
  	Wait(5);
  	HaloTransparency2();
   	HaloTransparency3();
   	FadeOut(3);
   	ObjectOff(1);
    ObjectOff(2);
    ObjectOff(3);
    ObjectOff(4);
    ObjectOff(5);
    ObjectOff(6);
  	Wait(14);
  	oCredit.Graphic=1227;
  	FadeIn(64);
  	oCredit.Visible=true;
  	Wait(85);
  	FadeOut(3);
  	oCredit.Visible=false;
  	oCredit.Graphic=1228;
  	oCredit.Visible=false;
  	FadeIn(64);
  	Wait(15);
  	oCredit.Visible=true;
  	Wait(86);
  	FadeOut(3);
  	oCredit.Visible=false;
  	Wait(14);
  	FadeIn(64);
  	oEpisode.Visible=true;
  	Wait(22);
  	oEpisode.Graphic=2100;
  	Wait(85);
  	FadeOut(3);
  	oEpisode.Visible=false;
    Wait(25);
  	cEgo.LockView(80);
  	cEgo.ChangeRoom(1,-100,-100);
  	EndCutscene();
}


/// <summary>
/// Lowers room18_trans1 by 2 per basic tick, scaled by frame time, and writes the float to
/// _Transparency; at 0 or below, stopBlocking releases the waiting script.
/// </summary>
private void BigLogoTransparency (List <string> pram) {

if (GBV._GBV.room18_trans1>0) {

GBV._GBV.room18_trans1=GBV._GBV.room18_trans1-2f*(MainScript._dt/MainScript.basicTick);
oBiglogo._Transparency=GBV._GBV.room18_trans1;

}

else {

  ScriptManager._sm.stopBlocking(name);
}

}

private void BigLogoTransparency () {
  ScriptManager._sm.addScriptEventWhileFunction("BigLogoTransparency",name,_dummyParam);
}

private void HaloTransparency1 (List <string> pram) {

if (GBV._GBV.room18_trans2>0) {

GBV._GBV.room18_trans2=GBV._GBV.room18_trans2-4f*(MainScript._dt/MainScript.basicTick);
oHalo._Transparency=GBV._GBV.room18_trans2;

}

else {

  ScriptManager._sm.stopBlocking(name);

}
}

private void HaloTransparency1 () {
  ScriptManager._sm.addScriptEventWhileFunction("HaloTransparency1",name,_dummyParam);
}

private void HaloTransparency2 (List <string> pram) {

if (GBV._GBV.room18_trans2<25) {

GBV._GBV.room18_trans2=GBV._GBV.room18_trans2+1f*(MainScript._dt/MainScript.basicTick);
oHalo._Transparency=GBV._GBV.room18_trans2;

}

else {

  ScriptManager._sm.stopBlocking(name);

}

}

private void HaloTransparency2 () {
  ScriptManager._sm.addScriptEventWhileFunction("HaloTransparency2",name,_dummyParam);
}

private void HaloTransparency3 (List <string> pram) {

if (GBV._GBV.room18_trans2>0) {

GBV._GBV.room18_trans2=GBV._GBV.room18_trans2-1f*(MainScript._dt/MainScript.basicTick);
oHalo._Transparency=GBV._GBV.room18_trans2;

}

else {

  ScriptManager._sm.stopBlocking(name);

}

}

private void HaloTransparency3 () {
  ScriptManager._sm.addScriptEventWhileFunction("HaloTransparency3",name,_dummyParam);
}
}
