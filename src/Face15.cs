/*
 * Manages a compartment locked by an ice key. Using item 4 sets iceKeyUnlocked, and while
 * iceMelted is not set the door opens to give a battery (item 16) and matches (item 24). After
 * Face14 sets iceMelted, the ice key no longer shows and the wet floor appears instead; its loose
 * cover hides a beaker (item 14). Init rebuilds what is visible from these flags.
 */
using UnityEngine;

public class Face15 : Face {

    public GameObject rect;
    public GameObject doorOpened;
    public GameObject icekey;
	public GameObject battery;
	public GameObject match;
    public GameObject wet;
    public GameObject coverOpened;
    public GameObject beaker;

	public void RectClick () {
		// The door opens only while the ice is in place and iceMelted is not set. Otherwise the
		// other branches run, and the compartment reports it is locked unless item 4 is selected.
		if(Game.flags.iceKeyUnlocked && !Game.flags.iceMelted){
			rect.SetActive(false);
			doorOpened.SetActive(true);
    		battery.SetActive(!Game.flags.getItem[16]);
    		match.SetActive(!Game.flags.getItem[24]);
    		icekey.SetActive(false);
    		Game.SoundPlay("cover_open.mp3");
		}else if(Game.itemBox.ItemSelected(4)){
			Game.flags.iceKeyUnlocked = true;
			Game.itemBox.UseItem(4,string.Empty,string.Empty);
			Game.messageBox.Show("氷の形がぴったり合った。","The ice fits perfectly.");
    		Game.SoundPlay("key_open.mp3");
    		Init();
		}else{
			Game.messageBox.Show("ロックされている。","It's locked.");
		}
	}

	public void DoorOpenedClick () {
		Game.SoundPlay("cover_open.mp3");
		Init();
	}
    
	public void BatteryClick () {
		battery.SetActive(false);
		Game.itemBox.GetItem(16,"電池を手に入れた。","You got a battry.",false);
	}
	
	public void MatchClcik () {
		match.SetActive(false);
		Game.itemBox.GetItem(24,"マッチの箱を手に入れた。","You got a box of matches.",false);
	}
	
	public void WetClick () {
		Game.messageBox.Show("氷が溶けて床が濡れている。\n色が違う部分が動かせた。","The ice melted and the floor is wet.\nYou moved a part whose color is different.");
		// The cover opens only when it is closed. Further clicks just repeat the message.
		if(!coverOpened.activeInHierarchy){
			Game.SoundPlay("floor_cover.mp3");
			coverOpened.SetActive(true);
			beaker.SetActive(!Game.flags.getItem[14]);
		}
	}
	
	public void CoverOpenedClick () {
		Init();
		Game.SoundPlay("floor_cover.mp3");
	}
	
	public void BeakerClick () {
		beaker.SetActive(false);
		Game.itemBox.GetItem(14,"ビーカーを手に入れた。","You got a beaker.",false);
	}
	
	public override void Init () {
		rect.SetActive(true);
		doorOpened.SetActive(false);
		icekey.SetActive(Game.flags.iceKeyUnlocked && !Game.flags.iceMelted);
		battery.SetActive(false);
		match.SetActive(false);
		wet.SetActive(Game.flags.iceMelted);
		coverOpened.SetActive(false);
		beaker.SetActive(false);
	}
}
