/*
 * Drives a scene with two drawers. Drawer A holds tweezers (item 9). Drawer B opens only while
 * drawerBUnlocked is set and holds a mouse (item 17) and a board held by screws; once the board is
 * off, a chemical light (item 21) appears behind it. Each click handler first calls Init to reset
 * the scene to the closed view, then turns on the pieces of the opened view. Whether each
 * collectible shows is worked out from Game.flags, so reopening a drawer doesn't bring back an
 * item already taken.
 */
using UnityEngine;

public class Face11 : Face {

    public GameObject drawerA;
    public GameObject drawerB;
    public GameObject drawerAOpened;
    public GameObject drawerBOpened;
    public GameObject lockRect;
    public GameObject tweezers;
    public GameObject mouse;
    public GameObject screwRect;
    public GameObject lemon;
    public GameObject lemonOpened;
    public GameObject nopanel;
    public GameObject light;

	public void DrawerAClick () {
		Game.SoundPlay("drawer.mp3");
		Init();
		drawerB.SetActive(false);
		drawerAOpened.SetActive(true);
		lockRect.SetActive(false);
		lemon.SetActive(false);
		// The tweezers show only while item 9 has not been collected; TweezersClick hides them and
		// grants item 9.
		tweezers.SetActive(!Game.flags.getItem[9]);
	}

	public void DrawerAOpenedClick () {
		Game.SoundPlay("drawer.mp3");
		Init();
	}

	public void TweezersClick () {
		tweezers.SetActive(false);
		Game.itemBox.GetItem(9,"ピンセットを手に入れた。","You got a pair of tweezers.",false);
	}

	public void DrawerBClick () {
		if(Game.flags.drawerBUnlocked){
			Game.SoundPlay("drawer.mp3");
    		Init();
    		drawerBOpened.SetActive(true);
    		// Each piece here is gated by flags, so the drawer looks the same each time it opens:
    		// the mouse stays until item 17 is taken, and the screws show until panelRemoved is
    		// set. The light needs both the board removed and item 21 not yet taken.
    		mouse.SetActive(!Game.flags.getItem[17]);
			lockRect.SetActive(false);
			screwRect.SetActive(!Game.flags.panelRemoved);
			lemon.SetActive(false);
			lemonOpened.SetActive(Game.flags.useItem[7]);
			nopanel.SetActive(Game.flags.panelRemoved);
			light.SetActive(!Game.flags.getItem[21] && Game.flags.panelRemoved);
    	}else{
			// The battery hint appears only when the drawer was unlocked once and
			// numberlockBattery has since been cleared. Face12's BatteryClick clears that flag and
			// drawerBUnlocked together.
			if(Game.flags.onceDrawerBUnlocked && !Game.flags.numberlockBattery){
				Game.messageBox.Show("ロックされている。電池を外したからかな？","It's locked. This may be because the battery was taken out.");    		
    		}else{
				Game.messageBox.Show("ロックされている。","It's locked.");
    		}
		}
    }
	
    public void DrawerBOpenedClick () {
    	Game.SoundPlay("drawer.mp3");
    	Init();
	}

	public void ScrewRectClick () {
		// Item 20 must be the selected item. panelRemoved is set here, so later openings through
		// DrawerBClick show the bare panel and the light rather than the screws.
		if(Game.itemBox.ItemSelected(20)){
			Game.messageBox.Show("板が外れた。","You removed a board.");
			Game.flags.panelRemoved = true;
			nopanel.SetActive(true);
			screwRect.SetActive(false);
			light.SetActive(!Game.flags.getItem[21]);
	    	Game.SoundPlay("screw.mp3");
	    	// A second screw sound follows after a delay of 200, so one click plays two sounds.
	    	StartCoroutine(Game.DelayMethod(200,()=>{
	    		Game.SoundPlay("screw.mp3");
	    	}));
		}else{
			Game.messageBox.Show("ネジで固定されている。","It's fixed with screws.");    		
    	}
	}
	
	public void MouseClick () {
		mouse.SetActive(false);
		Game.itemBox.GetItem(17,"マウスを手に入れた。","You got a mouse.",false);
	}
	
	public void LockRectClick () {
		// Switches the room view to index 12 instead of changing anything in this scene.
		Game.room.Move(12);
	}
	
	public void LightClick () {
		light.SetActive(false);
		Game.itemBox.GetItem(21,"ケミカルライトを手に入れた。","You got a chemical light.",false);
	}
	
	/// <summary>
	/// Resets to the closed view: both drawers and the lock area are visible and every collectible
	/// is hidden. The lemon is shown only once useItem[7] is set.
	/// </summary>
	public override void Init () {
		drawerA.SetActive(true);
		drawerB.SetActive(true);
		drawerAOpened.SetActive(false);
		drawerBOpened.SetActive(false);
		lockRect.SetActive(true);
		tweezers.SetActive(false);
		mouse.SetActive(false);
		screwRect.SetActive(false);
		lemon.SetActive(Game.flags.useItem[7]);
		lemonOpened.SetActive(false);
		nopanel.SetActive(false);
		light.SetActive(false);
	}
}
