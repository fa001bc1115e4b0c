/*
 * Handles a cupboard with two doors. Door B holds the burner (item 8). Door A is locked until item
 * 1 is used and holds a red NaOH solution. Pouring item 14 or 15 into the solution sets hclAdded
 * and fades in the clear version, after which clicking it shows 4818, the code Face12's lock
 * checks. Each door handler calls Init first, so only one door is drawn open at a time.
 */
using UnityEngine;

public class Face14 : Face {

    public GameObject doorBOpened;
    public GameObject doorAOpened;
    public GameObject doorA;
    public GameObject doorB;
    public GameObject burner;
    
    public GameObject naclRect;
    public GameObject nacl;
    public GameObject naclTaken;

	public void DoorAClick () {
		if(Game.flags.doorAUnlocked){
			Init();
			doorA.SetActive(false);
			doorAOpened.SetActive(true);
			naclRect.SetActive(true);
			// nacl is the cleared solution, shown only after hydrochloric acid has been added.
			nacl.SetActive(Game.flags.hclAdded);
    		Game.SoundPlay("cover_open.mp3");
		}else if(Game.itemBox.ItemSelected(1)){
	   		Game.SoundPlay("key_open.mp3");
			Game.messageBox.Show("鍵が開いた。","You unlocked the cupboard door.");
			Game.flags.doorAUnlocked = true;
			// Unlocking door A also sets iceMelted, which Face4 and Face15 read to show the wet
			// floor.
			Game.flags.iceMelted = true;
		}else{
			Game.messageBox.Show("鍵がかかっている。","It's locked.");
		}
	}
    
	public void DoorBClick () {
		Init();
		doorBOpened.SetActive(true);
		doorB.SetActive(false);
		burner.SetActive(!Game.flags.getItem[8]);
    	Game.SoundPlay("cover_open.mp3");
	}
    
	public void DoorBOpenedClick () {
    	Game.SoundPlay("cover_open.mp3");
    	Init();
	}
	
	public void DoorAOpenedClick () {
    	Game.SoundPlay("cover_open.mp3");
    	Init();
	}
	
	public void BurnerClick () {
		burner.SetActive(false);
		Game.itemBox.GetItem(8,"ガスバーナーを手に入れた。","You got a burner.",false);
	}
	
	public void NaClRectClick () {
		if(Game.flags.hclAdded){
			naclTaken.SetActive(true);
			Game.messageBox.Show("ピンク色で文字が書かれている。\"4818\"と読める。","Pink letters are written. It says \"4818\".");
		}else if(Game.itemBox.ItemSelected(14) || Game.itemBox.ItemSelected(15)){
    		Game.SoundPlay("pour.mp3");
    		Game.room.StartAnime();
        	Game.flags.hclAdded = true;
        	nacl.SetActive(true);
        	// When item 14 is selected, it is used up and item 15 is granted in its place; when
        	// item 15 is selected, it is simply used up. Either container can therefore do the
        	// pouring.
        	if(Game.itemBox.ItemSelected(14)){
        		Game.itemBox.UseItem(14,string.Empty,string.Empty);
        		Game.itemBox.GetItem(15,string.Empty,string.Empty,true);
        	}else Game.itemBox.UseItem(15,string.Empty,string.Empty);
        	// iTween calls NaClFadeUpdate by name on each update, fading the cleared solution in
        	// over one second.
        	iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", 1.0f, "onupdate", "NaClFadeUpdate"));
    		// After the delay, the message appears and EndAnime ends the lock started above.
    		StartCoroutine(Game.DelayMethod(1000,()=>{
				Game.messageBox.Show("塩酸を入れたら透明になった。","You added the hydrochloric acid and the \nsolution became transparent.");
				Game.room.EndAnime();
			}));
		}else{
			Game.messageBox.Show("NaOHというラベルが貼ってある。確か強いアルカリ性だ。\n赤いってことは、アルカリ性の時に赤くなる溶液も入っているのかな？","The label reads \"NaOH\". It is strong \nalkaline. A solution that becomes red in \nalkaline conditions may be added because \nthis solution is red.");
		}
	}
	
	public void NaClFadeUpdate (float alpha) {
		nacl.GetComponent<CanvasGroup>().alpha =alpha;
	}
	
	public void NaClTakenClick () {
		naclTaken.SetActive(false);
	}

	public override void Init () {
		doorBOpened.SetActive(false);
		doorAOpened.SetActive(false);
		doorA.SetActive(true);
		doorB.SetActive(true);
		burner.SetActive(false);
		naclRect.SetActive(false);
		nacl.SetActive(false);
		naclTaken.SetActive(false);
		// Alpha is reset to 1 whenever acid was added, so the cleared solution is never left at a
		// partial fade value.
		if(Game.flags.hclAdded)nacl.GetComponent<CanvasGroup>().alpha = 1;
	}
}
