/*
 * Controls a burner stand. A wax beaker (item 0) and a burner (item 8) are placed on it, then lit
 * with item 24 to melt the wax and show a key. RectClick places whichever of the two items is
 * selected until both are in place, then runs the melting animation. The key comes out only with
 * item 9 selected, and taking it grants item 1. Init redraws the stand from the useItem, waxMelted
 * and getItem flags.
 */
using UnityEngine;

public class Face13 : Face {

    public GameObject rect;
    public GameObject waxBeaker;
    public GameObject burner;
    public GameObject waxMelted;
    public GameObject key;

    public GameObject burnerOpened;

	public void RectClick () {
	// Both items must already be placed. Only then does selecting item 24 light the burner; any
	// other selection does nothing.
	if(Game.flags.useItem[8] && Game.flags.useItem[0]){
		if(Game.itemBox.ItemSelected(24)){
    		Game.room.StartAnime();
			Game.flags.waxMelted=true;
			Game.itemBox.UseItem(24,string.Empty,string.Empty);
			burnerOpened.SetActive(true);
			waxMelted.SetActive(true);
			key.SetActive(true);
    		Game.SoundPlay("burn.mp3");
			Game.messageBox.Show("ガスバーナに点火した。","You lighted the burner.");
			// iTween calls WaxMeltedFadeUpdate by name on this GameObject for each value from 0 to
			// 1, so renaming that method stops the fade.
			iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", 2.0f,"onupdate", "WaxMeltedFadeUpdate"));
    		// The delayed callback hides the flame and calls EndAnime, closing the StartAnime
    		// called above.
    		StartCoroutine(Game.DelayMethod(2000,()=>{
    			burnerOpened.SetActive(false);
    			Game.messageBox.Show("ビーカの中身が液体になったみたいだ。","The contents in the beaker became liquid.");
    			Game.room.EndAnime();
    		}));
		}
	}
 	else{
		if(Game.itemBox.ItemSelected(0)){
			Game.itemBox.UseItem(0,"ビーカーを置いた。","You put the beaker.");
		}
		else if(Game.itemBox.ItemSelected(8)){
			Game.itemBox.UseItem(8,"ガスバーナーを設置した。","You put the burner.");
		}else if(!Game.flags.useItem[8] && !Game.flags.useItem[0]){ 
			Game.messageBox.Show("ガスの栓と三脚がある。","There are a gas tap and a tripod."); 
		}
		// Init runs after any placement, so a beaker or burner placed just now appears at once.
		Init();
	}
}
    
	public void KeyClick () {
		if(Game.itemBox.ItemSelected(9)){
			key.SetActive(false);
			Game.itemBox.GetItem(1,"鍵を取り出した。","You took the key out.",false);
		}else{
			Game.messageBox.Show("鍵が沈んでいるけど、熱くて取れない。","There is a key at the bottom \nbut it's too hot to touch.");
		}
	}
	
	public void WaxMeltedFadeUpdate (float alpha) {
		waxMelted.GetComponent<CanvasGroup>().alpha = alpha;
		key.GetComponent<CanvasGroup>().alpha = alpha;
	}
	
	public override void Init () {
		rect.SetActive(true);
		waxBeaker.SetActive(Game.flags.useItem[0]);
		burner.SetActive(Game.flags.useItem[8]);
		
		waxMelted.SetActive(Game.flags.waxMelted);
		key.SetActive(Game.flags.waxMelted && !Game.flags.getItem[1]);
		burnerOpened.SetActive(false);
		// Alpha is reset to 1 so the melted wax and key show fully when the scene is rebuilt,
		// rather than keeping whatever alpha the fade last set.
		if(waxMelted.activeInHierarchy)waxMelted.GetComponent<CanvasGroup>().alpha=1;
		if(key.activeInHierarchy)key.GetComponent<CanvasGroup>().alpha=1;
	}
}
