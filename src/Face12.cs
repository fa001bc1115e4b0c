/*
 * Runs a number lock that needs power. With the cover open, the player can insert or remove a
 * battery (item 16) or wire in a lemon (item 7), and a powered display takes four-digit input
 * through a button window. Input builds the code in pass; on enter it compares the code with 4818
 * and unlocks drawer B only if hclAdded is also set. BatteryClick clears drawerBUnlocked, so the
 * unlock lasts only while the battery stays in. Init clears pass and rebuilds the display from the
 * flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class Face12 : Face {

    public GameObject coverRect;
    public GameObject coverOpen;
    public GameObject battery;
    public GameObject display;
    public GameObject lemon;
    public Fade buttonWindow;

	/// <summary>
	/// The digits typed so far, capped at four by Input. After a successful unlock it holds the
	/// seven-character "- - - -" instead.
	/// </summary>
	private string pass;

	public void CoverRectClick () {
		coverRect.SetActive(false);
    	Game.SoundPlay("cover_open.mp3");
		coverOpen.SetActive(true);
		battery.SetActive(Game.flags.numberlockBattery);
    }
	
    public void CoverOpenClick () {
    	if(Game.flags.numberlockBattery){
			Game.SoundPlay("cover_open.mp3");
			Init();
		}else if(Game.itemBox.ItemSelected(16)){
			battery.SetActive(true);
			Game.flags.numberlockBattery=true;
			Game.SoundPlay("cover_open.mp3");
			Game.itemBox.UseItem(16,"電池を入れた。","You inserted the battery.");
			// When batteryDied is set, the display stays off after inserting the battery, and
			// ButtonRectClick then reports that the button doesn't respond.
			if(!Game.flags.batteryDied){
				display.GetComponent<Text>().text = "_";
				pass = string.Empty;
				display.SetActive(true);
			}
		}else if(Game.itemBox.ItemSelected(7)){
			Game.itemBox.UseItem(7,"レモンを繋いだ。","You connected the lemon.");
			lemon.SetActive(true);
			coverOpen.SetActive(false);
			display.GetComponent<Text>().text = "_";
			pass = string.Empty;
			display.SetActive(true);
		}else{
			Game.messageBox.Show("電池が入っていない。","It doesn't have a battery.");
		}
	}

	public void BatteryClick () {
		Game.itemBox.GetItem(16,"電池を取った。","You took out the battery.",true);
    	Game.SoundPlay("cover_open.mp3");
    	// Clearing numberlockBattery and drawerBUnlocked together relocks drawer B. The key sound
    	// plays only if the drawer was actually unlocked beforehand.
    	Game.flags.numberlockBattery=false;
    	if(Game.flags.drawerBUnlocked)Game.SoundPlay("key_open.mp3");
		Game.flags.drawerBUnlocked=false;
		battery.SetActive(false);
		display.SetActive(false);
    }

	public void ButtonRectClick () {
		if(!Game.flags.drawerBUnlocked){
			// Whether the display is active is the power test: it is on for a live battery or for
			// the lemon, and only then does the button window open.
			if(display.activeInHierarchy){
				buttonWindow.FadeIn();
			}else{
    			Game.SoundPlay("button.mp3");
    			if(Game.flags.numberlockBattery){
    				Game.messageBox.Show("ボタンを押しても反応しない。やはり電池が切れているみたいだ。","The button isn't responding. The battry died.");
    			}else{
					Game.messageBox.Show("ボタンを押しても反応しない。","The button isn't responding.");
				}
			}
		}
	}

	public void Input (string n) {
		Game.SoundPlay("button.mp3");
		if(n=="e"){
			// Example: pressing 4, 8, 1, 8 makes pass "4818". Enter then unlocks only if hclAdded
			// is set; otherwise nothing happens and the digits stay.
			if(pass=="4818" && Game.flags.hclAdded){
 				Game.SoundPlay("key_open.mp3");
 				Game.flags.drawerBUnlocked=true;
 				Game.flags.onceDrawerBUnlocked= true;
 				pass = "- - - -";
 				Game.messageBox.Show("ロックが解除されたみたいだ。","You unlocked it.");
 				buttonWindow.FadeOut();
 			}
		}else if(n=="d"){
			if(pass.Length>0)pass = pass.Substring(0,pass.Length-1);
		}else{
			// A digit typed after four are already entered is dropped without notice.
			if(pass.Length<4)pass+=n;
		}
		// A trailing underscore marks the cursor while fewer than four characters are entered; for
		// example, "48" shows as "48_".
		if(pass.Length<4){
			display.GetComponent<Text>().text = pass+"_";
		}else{
			display.GetComponent<Text>().text = pass;
		}
	}

	public override void Init () {
		coverRect.SetActive(true);
		coverOpen.SetActive(false);
		battery.SetActive(false);
		// The display has power when a battery is in and batteryDied is not set, or whenever
		// useItem[7] (the lemon) is set.
		display.SetActive(Game.flags.numberlockBattery && !Game.flags.batteryDied || Game.flags.useItem[7]);
		if(Game.flags.drawerBUnlocked)display.GetComponent<Text>().text = "- - - -";
		else display.GetComponent<Text>().text = "_";
		pass = string.Empty;
		lemon.SetActive(Game.flags.useItem[7]);
		buttonWindow.Hide();
	}
}
