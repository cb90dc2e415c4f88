/*
 * Scripts a single shop room in which the engine passes numeric hotspot, object and region IDs to
 * dispatcher methods, and each dispatcher chains ID comparisons to reach one handler; IDs that
 * match no branch go to Unhandled, except for regions. On entry, room_Load places the player and
 * cPharm when arriving from room 1, room_AfterFadeIn plays one of two greetings chosen by a
 * persisted visit flag, and room_RepExec releases the greeting view once its animation stops. The
 * Boost-A-Mule purchase and the fish-cookie pickup read and write flags on GBV._GBV through
 * SetVariable. The point at which each flag is written decides which dialogue branch later clicks
 * and later visits get.
 */
using System;

public class room4_pharmacy : RoomScriptBase
{
	/// <summary>
	/// Creates a new instance of the `room4_pharmacy` class.
	/// </summary>
	public room4_pharmacy()
	{
  
	}
  
	/// <summary>
	/// Called when the game starts, before the first room is loaded.
	/// </summary>
	public void DirtyStart()
	{
		// Delegates entirely to the base class; Reset reaches the same state by calling this
		// method.
		base.DirtyStart ();
	}
  
	/// <summary>
	/// Resets the script to its "dirty" state, as when the game is loaded for the first time.
	/// </summary>
	public void Reset()
	{
		// Reuses DirtyStart so that a reset and a fresh start share one initialisation path.
		DirtyStart ();
	}
  	/// <summary>
	/// Handles the Look event for hotspots.
	/// </summary>
	/// <param name="id">Hotspot ID</param>	
	public void LookH (int id)
	{
		// Each Look ID maps to one handler, for example id 20 calls hNosebleedBGone_Look. IDs 19,
		// 25, 26 and 28 have no branch here, so a Look on them ends in Unhandled.
		if (id == 1)
    hExit_Look ();
		else if (id == 2)
    hBoostAMule_Look ();
		else if (id == 3)
    hSign_Look ();
		else if (id == 4)
    hPumices_Look ();
		else if (id == 5)
    hBooks_Look ();
		else if (id == 6)
    hDeflatulizer_Look ();
		else if (id == 7)
    hBlindnessBGone_Look ();
		else if (id == 8)
    hColorant_Look ();
		else if (id == 9)
    hShockInABottle_Look ();
		else if (id == 10)
    hAcid_Look ();
		else if (id == 11)
    hEarWaxBGone_Look ();
		else if (id == 12)
    hCorks_Look ();
		else if (id == 13)
    hTincture_Look ();
		else if (id == 14)
    hNauseaBGone_Look ();
		else if (id == 15)
    hCoverSticks_Look ();
		else if (id == 16)
    hAcneBGone_Look ();
		else if (id == 17)
    hDepressionBGone_Look ();
		else if (id == 18)
    hPowder_Look ();
		else if (id == 20)
    hNosebleedBGone_Look ();
		else if (id == 21)
    hStressBGone_Look ();
		else if (id == 22)
    hHealthPotion_Look ();
		else if (id == 23)
    hLotion_Look ();
		else if (id == 24)
    hToeAcheBGone_Look ();
		else if (id == 27)
    hDelouser_Look ();
		else if (id == 29)
    hFeelNicer_Look ();
		else
			Unhandled();
	}
	/// <summary>
	/// Handles the Process Mode event for hotspots.
	/// </summary>
	/// <param name="id">ID of the used hotspot</param>
	public void Mode9H (int id)
	{
		// Only hotspot 1, the exit, reacts to mode 9. Every other ID goes to Unhandled.
		if (id == 1)
    hExit_Mode9 ();
		else
			Unhandled();
	}
  	/// <summary>
	/// Handles the Pick-Up event for hotspots.
	/// </summary>
	/// <param name="id">Hotspot ID</param>	
	public void PickUpH (int id)
	{
		// Only hotspot 2 accepts a pick-up, and it leads into the Boost-A-Mule price and purchase
		// dialogue.
		if (id == 2)
    hBoostAMule_PickUp ();
		else
			Unhandled();
	}
	/// <summary>
	/// Handles the Use Inventory event for hotspots.
	/// </summary>
	/// <param name="id">Hotspot ID</param>
	public void UseInvH (int id)
	{
		// Inventory use is routed only for hotspot 2. hBoostAMule_UseInv then checks which item is
		// active and how it was used.
		if (id == 2)
    hBoostAMule_UseInv ();
		else
			Unhandled();
	}
  	/// <summary>
	/// Handles the Look event for objects.
	/// </summary>
	/// <param name="id">Object ID</param>	
	public void LookO (int id)
	{
		// Object 0 is the fish cookies; no other object ID is handled.
		if (id == 0)
    oFishCookies_Look ();
		else
			Unhandled();
	}
	/// <summary>
	/// Handles the Pick-Up event for objects.
	/// </summary>
	/// <param name="id">Object ID</param>
	public void PickUpO (int id)
	{
		// Routes object 0 into the cookie top-up logic.
		if (id == 0)
    oFishCookies_PickUp ();
		else
			Unhandled();
	}
  
	/// <summary>
	/// Handles the Walks Onto event for regions.
	/// </summary>
	/// <param name="id">Region ID</param>
	private void OverRegion (int id)
	{
    // Region IDs other than 1 and 2 are ignored without a call to Unhandled, unlike the hotspot
    // and object dispatchers.
    if (id == 1)
			region1_WalksOnto ();
		else if (id == 2)
			region2_WalksOnto ();
	}
	/// <summary>
	/// Handles the Enter room event.
	/// </summary>
	private void room_FirstLoad()
	{
		// Marks the room as visited on its Room component, then runs room_AfterFadeIn directly, so
		// a first visit also gets the music, the greeting and the autosave.
		gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
		
		room_AfterFadeIn();
	}
	/// <summary>
	/// Handles the Enter room event.
	/// </summary>
	private void room_Load()
	{
		// Reinitialises the pharmacist through GBV.cPharm before anything is positioned.
		GBV.cPharm.DirtyStart ();
	// Only arrivals from room 1 are placed: the player at (106, 165), the same point
	// room_LeaveBottom walks to, facing up toward (121, 7), with cPharm turned toward (59, 75).
	if (cEgo.PreviousRoom == 1)
	{
		cEgo.x = 106;
		cEgo.y = 165;
		cEgo.FaceLocation(121, 7);
		cPharm.FaceLocation(59, 75);
	}
	}
	/// <summary>
	/// Handles the After Screen Transition In event.
	/// </summary>
	private void room_AfterFadeIn()
	{
	// Music 9 starts on every entry except an arrival from room 22.
	if (cEgo.PreviousRoom != 22)
		PlayMusic (9);
	// The greeting cutscene runs only when the player comes in from room 1.
	if (cEgo.PreviousRoom == 1)
	{
		StartCutscene();
		// The two ifs test the same flag with opposite sense, and nothing between them changes it,
		// so exactly one greeting runs. room_LeaveBottom sets the flag, which means the first
		// visit uses view 38 and later visits use view 37.
		if (!GBV._GBV.room4_hasFesterVisitedPharmacy)
		{
			cPharm.SayBackground("Welcome to my humble shop, stranger!");
			cPharm.LockView(38);
			// The animation does not block, so cPharm animates while the player's blocking walk to
			// (112, 134) plays out; room_RepExec unlocks the view afterwards.
			cPharm.Animate(1, 5, eOnce, eNoBlock);
			cEgo.Walk(112, 134, eBlock, eAnywhere);
		}
		if (GBV._GBV.room4_hasFesterVisitedPharmacy)
		{
			cPharm.SayBackground("Welcome back, stranger!");
			cPharm.LockView(37);
			cPharm.Animate (1, 5, eOnce, eNoBlock);
			cEgo.Walk(112, 134, eBlock, eAnywhere);
		}
		EndCutscene();
	}

	// Runs on every entry, after any greeting cutscene has ended.
	RoomHasFadedIn();
	AutoSave();
	}
	/// <summary>
	/// Handles the Player Walks Off Bottom event.
	/// </summary>
	private void room_LeaveBottom()
	{
    // Walks the player back to the entry point (106, 165) before the visit flag is set and the
    // room changes, so the next arrival from room 1 gets the "Welcome back" branch.
    StartCutscene (eKeepPlayerControl);
		cEgo.Walk(106, 165, eBlock, eAnywhere);
    SetVariable ("GBV._GBV.room4_hasFesterVisitedPharmacy", true);
    StopMusic ();
    cEgo.ChangeRoom (1);
    EndCutscene ();   
	}
	/// <summary>
	/// Handles the Repeatedly Execute event.
	/// </summary>
	private void room_RepExec()
	{

	// Checked every frame. Once cPharm stops animating while locked to greeting view 38 or 37, the
	// view is released. The region handlers treat those two views as meaning the greeting is still
	// playing.
	if ((!(cPharm.Animating))&& (cPharm.View == 38))
		cPharm.UnlockView();
	
	if ((!(cPharm.Animating))&& (cPharm.View == 37))
		cPharm.UnlockView();
	
	}
  	/// <summary>
	/// Handles the Look At event for 'Health Potion'.
	/// </summary>
  private void hHealthPotion_Look()
  {
		// The Look handlers share one pattern: stop the player, face the item's point on the
		// shelf, let cPharm describe it, all inside a cutscene.
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(100, 47, eBlock);
    cPharm.Say (@"Those were accidently shipped to the wrong game. You won't be needing them!");
    cPharm.Say (@"They only work with characters that have health bars.");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Nausea-B-Gone'.
	/// </summary>
  private void hNauseaBGone_Look()
  {
    StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(155, 36);
    cPharm.Say (@"Can't hold your wife's cookings inside? Maybe this will help!");
    EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Snore-Not-So-Much'.
	/// </summary>
  private void hSnoreALotLess_Look()
  {
    // Unlike the neighbouring Look handlers, this one runs without a StartCutscene and EndCutscene
    // pair.
    cEgo.StopMoving();
    cEgo.FaceLocation(101, 30, eBlock);
    cPharm.Say (@"Getting a lot of complaints from your wife? This will solve your problem!");
  }

	/// <summary>
	/// Handles the Look At event for 'Toe-Ache-B-Gone'.
	/// </summary>
  private void hToeAcheBGone_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(157, 26, eBlock);
    cPharm.Say (@"Your toe got driven over by a wagon? Ouch! Thankfully there's Toe-Ache-B-Gone!");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Stress-B-Gone'.
	/// </summary>
  private void hStressBGone_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(133, 37, eBlock);
    cPharm.Say (@"We're living in troubled times... There's no way you can survive without Stress-B-Gone in the modern society!");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Exit'.
	/// </summary>
  private void hExit_Look()
  {
		// Faces (99, 166), next to the bottom edge the player leaves through.
		cEgo.FaceLocation(99, 166, eBlock);
    SayBg (@"That's where I came from.");
  }

	/// <summary>
	/// Handles the Look At event for 'Nosebleed-B-Gone'.
	/// </summary>
  private void hNosebleedBGone_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(132, 23, eBlock);
    cPharm.Say (@"Can't and WON'T break away from that nasty nose picking habit? This one's for you!");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Boost-A-Mule'.
	/// </summary>
  private void hBoostAMule_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(175, 37);
		// Three states. Once bought, a single line plays. If the player is aware but has not
		// bought, the price is repeated. Otherwise the full pitch plays and the awareness flag is
		// set.
		if (!GBV._GBV.hasFesterBoughtBoostAMule)
		{
			if (!GBV._GBV.isFesterAwareOfBoostAMule)
			{
				// Set before the pitch, so the next Look or PickUp takes the shorter price-only
				// branch.
				SetVariable ("GBV._GBV.isFesterAwareOfBoostAMule", true);
				cPharm.Say (@"Half way on your trip and your mule is running out of steam? This will give an extra kick in the butt!");
				cPharm.Say (@"Similar to the popular Boost-A-Horse, but this one's designed for mules.");
				cEgo.Say (@"That could come in handy. How much is it?");
				cPharm.Say (@"Twenty-five dollars.");
				// Here only the gold tooth counts toward the budget remark, whereas
				// hBoostAMule_PickUp also checks iLumpOfGold.
				if (!cEgo.HasInventory (iGoldTooth))
					cEgo.Say (@"Ouch. That's a bit over my budget.");
			}
			else if (GBV._GBV.isFesterAwareOfBoostAMule)
			{
				cEgo.Say(@"What did you say the price was for Boost-A-Mule?");
				cPharm.Say(@"Twenty-five dollars.");
			}
		}
		else if (GBV._GBV.hasFesterBoughtBoostAMule)
			SayBg (@"I don't think I'll need another bottle.");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Sign'.
	/// </summary>
  private void hSign_Look()
  {
		cEgo.FaceLocation(207, 87);
		// lookedAtGoldSign decides whether the player asks or confirms about gold payment in
		// hBoostAMule_UseInv.
		SetVariable ("GBV._GBV.lookedAtGoldSign", true);
    SayBg (@"It says 'We accept GOLD as currency'.");
  }

	/// <summary>
	/// Handles the Look At event for 'Pumice'.
	/// </summary>
  private void hPumices_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(181, 137);
    cPharm.Say (@"Ow-Chi Far East Pimple Pumice - Now with a fifty percent discount!");
    cPharm.Say (@"This'll take those pimples right off with hardly a lick of scouring.");
    cPharm.Say (@"I strongly recommend buying this together with Ow-Chi Far East Pimple Pumice Recovery Kit, which is basically a face spackle and trowel.");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Books'.
	/// </summary>
  private void hBooks_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(112, 59);
    cPharm.Say (@"My private book collection. Unfortunately those are not for sale.");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Blindness-B-Gone'.
	/// </summary>
  private void hBlindnessBGone_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(110, 45);
    cPharm.Say (@"Can't tell the difference between your wife's face and a donkey's butt?");
    cPharm.Say (@"Shove this in your sockets and you will!");
    cPharm.Say (@"At least under optimal circumstances!");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Colorant'.
	/// </summary>
  private void hColorant_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(212, 139);
    cPharm.Say (@"Miss Marvel's Rainbow Defecation Colorant. Your droppings will never look more festive!");
    cPharm.Say (@"I sell a lot of this around Christmas. Buy it now and you'll get a fifty percent discount!");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Ear-Wax-B-Gone'.
	/// </summary>
  private void hEarWaxBGone_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(184, 23);
    cPharm.Say (@"Nothing decreases your sex appeal more than a huge, yellow gobble of goo sticking out of your ear.");
    cPharm.Say (@"Get rid of that nasty yellow stuff - Buy Ear-Wax-B-Gone!");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Depression-B-Gone'.
	/// </summary>
  private void hDepressionBGone_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(145, 24);
    cPharm.Say (@"Feeling down? Depression-B-Gone is guaranteed to make your feelings go up. Way up!");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Cover Sticks'.
	/// </summary>
  private void hCoverSticks_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(228, 48);
    cPharm.Say (@"Madame Hansen's Leprosy Cover Stick. Covers up them leprotic lesions real good!");
    cPharm.Say (@"Never tried it myself, but the working girls tell me they couldn't stay in business without it.");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Feel-Nicer'.
	/// </summary>
  private void hFeelNicer_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(108, 33);
    cPharm.Say (@"Whatever your ailment may be, this stuff will most likely make you Feel At Least A Bit Nicer!");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for '"Body-B-Gone" Lotion'.
	/// </summary>
  private void hLotion_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(211, 30, eBlock);
    cPharm.Say (@"Mr. Studly's Thrill-Me-Thrice Desensitizing Lotion.");
    cPharm.Say (@"To be honest, I don't think this stuff really works. I tried it a few months back.");
    cPharm.Say (@"Smeared the damn stuff over my whole body - except for my privates, of course - and it didn't help at all!");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Bullet Cork'.
	/// </summary>
  private void hCorks_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(210, 44, eBlock);
    cPharm.Say (@"Doc Holliday's Bullet Wound Corks.");
    cPharm.Say (@"Make sure you take out the bullet first!");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Moustache Acid'.
	/// </summary>
  private void hAcid_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(233, 137, eBlock);
    cPharm.Say (@"Ladies' Preferred Moustache Acid - Now with a twenty-five percent discount!");
    cPharm.Say (@"Make sure it gets on HAIR ONLY. If it touches the skin, it'll just keep eating down to the bone.");
    cPharm.Say (@"I personally like to use it for drilling masonry.");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Deflatulizer'.
	/// </summary>
  private void hDeflatulizer_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(227, 30, eBlock);
    cPharm.Say (@"Pharkas's Deluxe Horse Deflatulizer.");
    cPharm.Say (@"Well, if this ain't the stupidest product I've ever heard of, I don't know what is!");
    cPharm.Say (@"Firstly, it's just aminophyllic citrate.");
    cPharm.Say (@"Secondly, horses are SUPPOSED to fart all the time, it's their way of talking to us!");
    cPharm.Say (@"But here's the clincher: They say the guy who bottles it puts a little bit of golden earwax in every bottle.");
    cPharm.Say (@"How crazy is THAT?");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Powder'.
	/// </summary>
  private void hPowder_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(225, 67, eBlock);
    cPharm.Say (@"Celebrity's Choice Vigor-In-A-Noseful. I love this stuff!");
    cPharm.Say (@"Dunno what's in it, but it's supposed to be a safer formula that drives twenty percent less out of your skull.");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Delouser'.
	/// </summary>
  private void hDelouser_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(160, 134, eBlock);
    cPharm.Say (@"Are your fleas suffering with lice? Ease their discomfort with Hooker's Choice Flea Delouser!");
    cPharm.Say (@"Now a real steal with a seventy-five percent discount!");
    cPharm.Say (@"To determine the condition of your fleas, a microphone is included in the package.");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Shock-In-A-Bottle'.
	/// </summary>
  private void hShockInABottle_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(99, 29, eBlock);
    cPharm.Say (@"Nurse Ratched's Shock-In-A-Bottle. Wonderful product!");
    cPharm.Say (@"Prevents the vapors, cures melancholia, and just mellows out your day.");
    cPharm.Say (@"But once you take it, you'll completely forget you took it, and pretty much everything for a few days around it.");
    cPharm.Say (@"So, you end up looking at the bottle and wondering who's using it all.");
    cPharm.Say (@"Don't get me wrong, though. This stuff really works!");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Tincture'.
	/// </summary>
  private void hTincture_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(212, 64, eBlock);
    cPharm.Say (@"Happy Housewife's Methamphetamine Tincture.");
    cPharm.Say (@"Some old chemistry teacher out in Albuquerque makes this stuff.");
    cPharm.Say (@"Doesn't really make my wife all that happy anymore, but at least it keeps her from getting angry!");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Look At event for 'Acne-B-Gone'.
	/// </summary>
  private void hAcneBGone_Look()
  {
		StartCutscene();
    cEgo.StopMoving();
    cEgo.FaceLocation(190, 37, eBlock);
    cPharm.Say (@"Tired of washing your pillow every morning? Try rubbing this on your hideous face!");
		EndCutscene();
  }
	/// <summary>
	/// Handles the Mode 9 'Exit' event.
	/// </summary>
	private void hExit_Mode9()
	{
	// Starts a non-blocking walk to (106, 165), the same point room_LeaveBottom walks to.
	cEgo.Walk(106, 165, eNoBlock);
	}
	/// <summary>
	/// Handles the 'Pick-Up' event for 'Boost-A-Mule'.
	/// </summary>
	private void hBoostAMule_PickUp()
	{ 
	// The purchase in both not-yet-bought branches runs only when hasFesterOfferedTooth is set,
	// and of the code shown only hBoostAMule_UseInv sets it. Otherwise pick-up only quotes the
	// price.
	StartCutscene();
	if (!GBV._GBV.hasFesterBoughtBoostAMule)
	{
		if (!GBV._GBV.isFesterAwareOfBoostAMule)
		{
			cEgo.FaceLocation(179, 38);
			cEgo.Say (@"How much for Boost-A-Mule?");
			cPharm.Say (@"Twenty-five dollars.");
			SetVariable ("GBV._GBV.isFesterAwareOfBoostAMule", true);
			// The budget remark plays only when the player holds neither the gold tooth nor the
			// lump of gold.
			if (!cEgo.HasInventory (iGoldTooth) && !cEgo.HasInventory (iLumpOfGold))
				cEgo.Say (@"Ouch. That's a bit over my budget.");
			if (GBV._GBV.hasFesterOfferedTooth)
			{
				cEgo.Say (@"I'd like to buy one of those with my tooth.");
				cEgo.Say (@"My mule's totally out of steam.");
				cPharm.Say (@"Splendid! Let me just get you one from the stock...");
				// Hand-over sequence: get-bottle view and a blocking animation, a swapped speech
				// view for one line before it is restored, then a walk to (151, 120) facing up.
				// After a wait of 20 the bottle is added, then after a wait of 15 the tooth is
				// removed, while cPharm plays the take-tooth view.
				cPharm.LockView (PHARMGETBOOST);
				cPharm.Animate (0, 6, eOnce, eBlock);
				cPharm.SpeechView = PHARMBOOSTALK;
				cPharm.Say (@"Here you go!");
				cPharm.SpeechView = PHARMACISTTALK;
				cEgo.Walk (151, 120, eBlock);
				cEgo.FaceLocation (151, 0, eBlock);
				cEgo.LockView (FESTERHANDMID);
				Wait (20);
				cEgo.AddInventory (iBoostAMule);
				cEgo.UnlockView();
				cPharm.UnlockView();
				cEgo.Say (@"Thanks!");
				Wait (8);
				cEgo.Say (@"Here's the tooth.");
				cEgo.LockView (FESTERHANDMID);
				cPharm.LockView (PHARMTAKTOOTH);
				Wait (15);
				cEgo.LoseInventory (iGoldTooth);
				cEgo.UnlockView();
				cPharm.Animate (0, 6, eOnce, eBlock);
				cPharm.UnlockView();
				cPharm.Say (@"Thank you very much!");
				SetVariable ("GBV._GBV.hasFesterBoughtBoostAMule", true);
			}
		}
		else if (GBV._GBV.isFesterAwareOfBoostAMule)
		{
			// Already aware: the price is restated, then the same hand-over runs if the tooth was
			// offered earlier.
			cEgo.Say(@"What did you say the price was for Boost-A-Mule?");
			cPharm.Say(@"Twenty-five dollars.");
			if (GBV._GBV.hasFesterOfferedTooth)
			{
				cEgo.Say (@"I'd like to buy one of those with my tooth.");
				cEgo.Say (@"My mule's totally out of steam.");
				cPharm.Say (@"Splendid! Let me just get you one from the stock...");
				cPharm.LockView (PHARMGETBOOST);
				cPharm.Animate (0, 6, eOnce, eBlock);
				cPharm.SpeechView = PHARMBOOSTALK;
				cPharm.Say (@"Here you go!");
				cPharm.SpeechView = PHARMACISTTALK;
				cEgo.Walk (151, 120, eBlock);
				cEgo.FaceLocation (151, 0, eBlock);
				cEgo.LockView (FESTERHANDMID);
				Wait (20);
				cEgo.AddInventory (iBoostAMule);
				cEgo.UnlockView();
				cPharm.UnlockView();
				cEgo.Say (@"Thanks!");
				Wait (8);
				cEgo.Say (@"Here's the tooth.");
				cEgo.LockView (FESTERHANDMID);
				cPharm.LockView (PHARMTAKTOOTH);
				Wait (15);
				cEgo.LoseInventory (iGoldTooth);
				cEgo.UnlockView();
				cPharm.Animate (0, 6, eOnce, eBlock);
				cPharm.UnlockView();
				cPharm.Say (@"Thank you very much!");
				SetVariable ("GBV._GBV.hasFesterBoughtBoostAMule", true);
			}
		}
	}
	else if (GBV._GBV.hasFesterBoughtBoostAMule)
		SayBg (@"I don't think I'll need another bottle.");
	// Closes the cutscene opened at the top on every branch, including the already-bought one.
	EndCutscene();
	}

	/// <summary>
	/// Handles the 'Use' inventory event for 'Boost-A-Mule'.
	/// </summary>
	private void hBoostAMule_UseInv()
	{
		StartCutscene();
		// Accepts only the gold tooth used in USE mode. Anything else goes to Unhandled, still
		// inside the cutscene, which EndCutscene closes at the end either way.
		if ((cEgo.ActiveInventory == iGoldTooth) && UsedMode(USE)) 
		{
			// MovePlayer and MonkeyJob are paired with EndMovePlayer after the branch, so both
			// purchase paths run between them.
			MovePlayer (130, 120);
			MonkeyJob();
			cPharm.UnlockView();
			cEgo.FaceLocation(300, 120, eBlock);
			// A repeat offer skips the appraisal. A first offer sets hasFesterOfferedTooth, has
			// the tooth appraised at twenty-five dollars, then runs the same hand-over. Both
			// branches end with the bought flag set.
			if (GBV._GBV.hasFesterOfferedTooth)
			{
				// The tooth-talking speech view is used for one line and then set back to VIEW4.
				cEgo.SpeechView = FESTTOOTHTALK;
				cEgo.Say (@"I'd like to buy one bottle of Boost-A-Mule with this tooth.");
				cEgo.SpeechView = VIEW4;
				cPharm.Say (@"Splendid! Let me just get you one from the stock...");
				cPharm.LockView (PHARMGETBOOST);
				cPharm.Animate (0, 6, eOnce, eBlock);
				cPharm.SpeechView = PHARMBOOSTALK;
				cPharm.Say (@"Here you go!");
				cPharm.SpeechView = PHARMACISTTALK;
				cEgo.Walk (151, 120, eBlock);
				cEgo.FaceLocation (151, 0, eBlock);
				cEgo.LockView (FESTERHANDMID);
				Wait (20);
				cEgo.AddInventory (iBoostAMule);
				cEgo.UnlockView();
				cPharm.UnlockView();
				cEgo.Say (@"Thanks!");
				Wait (8);
				cEgo.Say (@"Here's the tooth.");
				cEgo.LockView (FESTERHANDMID);
				cPharm.LockView (PHARMTAKTOOTH);
				Wait (15);
				cEgo.LoseInventory (iGoldTooth);
				cEgo.UnlockView();
				cPharm.Animate (0, 6, eOnce, eBlock);
				cPharm.UnlockView();
				cPharm.Say (@"Thank you very much!");
				// Also marks the player as aware, so hBoostAMule_Look and hBoostAMule_PickUp skip
				// the first-time pitch.
				SetVariable ("GBV._GBV.isFesterAwareOfBoostAMule", true);
				SetVariable ("GBV._GBV.isFesterAwareOfBoostAMule", true);
				SetVariable ("GBV._GBV.hasFesterBoughtBoostAMule", true);
			}
			else if (!GBV._GBV.hasFesterOfferedTooth)
			{
				// Set at the very start of the first offer, before any dialogue.
				SetVariable ("GBV._GBV.hasFesterOfferedTooth", true);
				// The wording depends on whether hSign_Look ran earlier.
				if (GBV._GBV.lookedAtGoldSign)
					cEgo.Say (@"So, you accept gold as payment?");
				else if (!GBV._GBV.lookedAtGoldSign)
					cEgo.Say (@"Do you accept gold as payment?");
				cPharm.Say (@"Sure! Let's see what you got.");
				// Holds the show-tooth view for Wait(25) while the appraisal line follows.
				cEgo.LockView (FESTSHOWTOOTH);
				Wait (25);
				cPharm.Say (@"Nice! Did it hurt to get it out?");
				cEgo.SpeechView = FESTTOOTHTALK;
				cEgo.Say (@"Well, I, uh... Yeah, sure. It was quite painful.");
				cEgo.SpeechView = VIEW4;
				cEgo.UnlockView();
				cPharm.Say (@"I could exchange that for about... Twenty-five dollars.");
				cPharm.Say (@"Do you already have a product in mind?");
				cEgo.Say(@"I'd like to buy one bottle of Boost-A-Mule.");
				cPharm.Say (@"Splendid! Let me just get you one from the stock...");
				cPharm.LockView (PHARMGETBOOST);
				cPharm.Animate (0, 6, eOnce, eBlock);
				cPharm.SpeechView = PHARMBOOSTALK;
				cPharm.Say (@"Here you go!");
				cPharm.SpeechView = PHARMACISTTALK;
				cEgo.Walk (151, 120, eBlock);
				cEgo.FaceLocation (151, 0, eBlock);
				cEgo.LockView (FESTERHANDMID);
				Wait (20);
				cEgo.AddInventory (iBoostAMule);
				cEgo.UnlockView();
				cPharm.UnlockView();
				cEgo.Say (@"Thanks!");
				Wait (8);
				cEgo.Say (@"Here's the tooth.");
				cEgo.LockView (FESTERHANDMID);
				cPharm.LockView (PHARMTAKTOOTH);
				Wait (15);
				cEgo.LoseInventory (iGoldTooth);
				cEgo.UnlockView();
				cPharm.Animate (0, 6, eOnce, eBlock);
				cPharm.UnlockView();
				cPharm.Say (@"Thank you very much!");
				SetVariable ("GBV._GBV.isFesterAwareOfBoostAMule", true);
				SetVariable ("GBV._GBV.hasFesterBoughtBoostAMule", true);
			}
			// Matches the MovePlayer call above; it runs only on the gold-tooth path.
			EndMovePlayer();
		}
		else
			Unhandled();
		EndCutscene();
	}

	/// <summary>
	/// Handles the Look event for 'Fish Cookies'.
	/// </summary>
  private void oFishCookies_Look()
  {
		StartCutscene();
    cEgo.FaceLocation(138, 62);
		// Releases any locked cPharm view before the cookie dialogue.
		cPharm.UnlockView();
    cEgo.Say (@"Some kind of cookies.");
    cPharm.Say (@"My wife's fish cookies.");
    cPharm.Say (@"Please, take as many as you like... I can't stand them personally.");
    cPharm.Say (@"I used to get them down with Nausea-B-Gone, but I seem to have gotten immune to the stuff over time!");
		EndCutscene();
  }

	/// <summary>
	/// Handles the Pick up event for 'Fish Cookies'.
	/// </summary>
  private void oFishCookies_PickUp()
  {
		StartCutscene();
		// All cookie logic runs only while cDoggie is in room 3. Otherwise the player refuses.
		if (cDoggie.Room == 3)
		{
	    // After the first take, a pick-up tops the stack up to three. A quantity of 3 refuses, 2
	    // adds one, 1 adds two and 0 adds three. For example, holding 1 plays two reach animations
	    // and ends at 3.
	    if (GBV._GBV.room4_hasFesterTakenFishCookies && cEgo.InventoryQuantity(iFishCookie.ID) == 3)
				{
					cEgo.FaceLocation(138, 62, eBlock);
	    		SayBg (@"I've already got enough of those.");
				}
	    else if (GBV._GBV.room4_hasFesterTakenFishCookies && cEgo.InventoryQuantity(iFishCookie.ID) == 2)
			{
			// Each cookie is added with view 16 locked, a short wait, then an unlock.
			MovePlayer (130, 120);
			MonkeyJob();
			cEgo.FaceLocation(127, 5, eBlock);
					cEgo.LockView (16);
					Wait (20);
					cEgo.AddInventory (iFishCookie);
					cEgo.UnlockView();
			EndMovePlayer();
	    }
	    else if (GBV._GBV.room4_hasFesterTakenFishCookies && cEgo.InventoryQuantity(iFishCookie.ID) == 1)
	    {
			MovePlayer (130, 120);
			MonkeyJob();
			cEgo.FaceLocation(127, 5, eBlock);
					cEgo.LockView (16);
					Wait (15);
					cEgo.UnlockView();
					cEgo.AddInventory (iFishCookie);
					Wait (15);
					cEgo.LockView (16);
					Wait (15);
					cEgo.UnlockView();
					cEgo.AddInventory (iFishCookie);
			EndMovePlayer();
	    }
	    else if (GBV._GBV.room4_hasFesterTakenFishCookies && cEgo.InventoryQuantity(iFishCookie.ID) == 0)
			{
			MovePlayer (130, 120);
			MonkeyJob();
			cEgo.FaceLocation(127, 5, eBlock);
					cEgo.LockView (16);
					Wait (15);
					cEgo.UnlockView();
					cEgo.AddInventory (iFishCookie);
					Wait (15);
					cEgo.LockView (16);
					Wait (15);
					cEgo.UnlockView();
					cEgo.AddInventory (iFishCookie);
					Wait (15);
					cEgo.LockView (16);
					Wait (15);
					cEgo.UnlockView();
					cEgo.AddInventory (iFishCookie);
			EndMovePlayer();
	    }
	    else if (!GBV._GBV.room4_hasFesterTakenFishCookies)
	    {
				// First take: three cookies in total, with cPharm urging the player to take more
				// between the first and second.
				MovePlayer (130, 120);
				MonkeyJob();
					cPharm.UnlockView();
					// Turns cPharm toward (-300, 85), to the left, while the player reaches.
					cPharm.FaceLocation (-300, 85);
					cEgo.FaceLocation (127, 5, eBlock);
					cEgo.LockView (16);
					Wait (20);
					cEgo.AddInventory (iFishCookie);
					cEgo.UnlockView();
					cPharm.Say (@"Please, take more if you want to.");
					cPharm.Say (@"It's really hard to get rid of that stuff.");
					cEgo.Say (@"Oh. Well, I guess I could take some more.");
					cEgo.LockView (16);
					Wait (15);
					cEgo.UnlockView();
					cEgo.AddInventory (iFishCookie);
					Wait (15);
					cEgo.LockView (16);
					Wait (15);
					cEgo.UnlockView();
					cEgo.AddInventory (iFishCookie);
				// Set only after all three cookies are added, so every later pick-up goes through
				// the top-up branches.
				SetVariable ("GBV._GBV.room4_hasFesterTakenFishCookies", true);
				EndMovePlayer();
		}
		}
	    else if (cDoggie.Room != 3)
	    {
	    	// Shown whenever cDoggie is outside room 3, whatever the cookie count.
	    	SayBg(@"Those have contaminated my pockets enough already.");
	    }
	    EndCutscene();
  }
  
	/// <summary>
	/// Handles the Walks On event for 'Region1'.
	/// </summary>
  private void region1_WalksOnto()
	{
		// Turns cPharm toward (51, 74) unless greeting view 38 or 37 is still locked; the turn is
		// skipped until room_RepExec releases it.
		if ((cPharm.View != 38) && (cPharm.View != 37))
			cPharm.FaceLocation(51, 74);
	}

	/// <summary>
	/// Handles the Walks On event for 'Region2'.
	/// </summary>
  private void region2_WalksOnto()
	{
		// Same rule as region1_WalksOnto, facing (270, 90) instead.
		if ((cPharm.View != 38) && (cPharm.View != 37))
			cPharm.FaceLocation(270, 90);
	}
}
