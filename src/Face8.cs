/*
 * Models a refrigerator with two doors. Door A is the freezer, where item 3 is placed and the
 * grooved ice (item 4) is later collected; door B holds a lemon (item 6). Each door click begins
 * with Init, so only one door is open at a time. Placing item 3 runs a timed sequence that closes
 * the door and fades the whole view out and back in through FadeUpdate.
 */
using UnityEngine;

public class Face8 : Face {

    public GameObject doorA;
    public GameObject doorB;
    public GameObject doorAOpened;
    public GameObject doorBOpened;
    public GameObject lemon;
    public GameObject mold;

	public void DoorAClick () {
    	Init();
    	Game.SoundPlay("refrigerator.mp3");
    	doorA.SetActive(false);
    	doorAOpened.SetActive(true);
    	// The ice shows only after item 3 has been placed and until item 4 is collected.
    	mold.SetActive(!Game.flags.getItem[4] && Game.flags.useItem[3]);
	}
  
	public void DoorBClick () {
    	Init();
    	Game.SoundPlay("refrigerator.mp3");
    	doorB.SetActive(false);
    	doorBOpened.SetActive(true);
    	lemon.SetActive(!Game.flags.getItem[6]);
	}

	public void DoorAOpenedClick () {
		if(Game.itemBox.ItemSelected(3)){
			Game.itemBox.UseItem(3,string.Empty,string.Empty);
			Game.messageBox.Show("型を冷凍室に入れた。","You put the mold in the refrigerator.");
    		mold.SetActive(true);
    		Game.room.StartAnime();
			// Inside this callback, the door closes first. The fade out starts after 500, the fade
			// in after 2500, and the message and EndAnime come after 3500.
			StartCoroutine(Game.DelayMethod(200,()=>{
				Init();
    			Game.SoundPlay("refrigerator.mp3");
				StartCoroutine(Game.DelayMethod(500,()=>{
					iTween.ValueTo(gameObject, iTween.Hash("from", 1.0f, "to", 0.0f, "time", 1.0f,"onupdate", "FadeUpdate"));
				}));
				StartCoroutine(Game.DelayMethod(2500,()=>{
					iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", 1.0f,"onupdate", "FadeUpdate"));
				}));
				StartCoroutine(Game.DelayMethod(3500,()=>{
					Game.messageBox.Show("そろそろ凍ったかな。","It's about time the water in the mold froze.");
					Game.room.EndAnime();
				}));
			}));
		}else{
    		Game.SoundPlay("refrigerator.mp3");
    		Init();
		}
	}

	public void FadeUpdate (float alpha) {
		// Sets the alpha of the CanvasGroup on this face's own GameObject, so the whole view
		// fades. iTween calls this method by name.
		GetComponent<CanvasGroup>().alpha = alpha;
	}
	
	public void DoorBOpenedClick () {
    	Init();
		// Clicking door B with item 3 selected switches to door A after a short delay and then
		// runs the freezer placement there.
		if(Game.itemBox.ItemSelected(3)){
			Game.room.StartAnime();
    		StartCoroutine(Game.DelayMethod(250,()=>{
    			DoorAClick();
    			DoorAOpenedClick();
    		}));
    	}else{
    		Game.SoundPlay("refrigerator.mp3");
    	}
	}
	
	public void LemonClick () {
		Game.itemBox.GetItem(6,"レモンを手に入れた。","You got a lemon.",false);
		lemon.SetActive(false);
	}
	
	public void MoldClick () {
		mold.SetActive(false);
		Game.itemBox.GetItem(4,"溝の入った氷を手に入れた。","You got a piece of ice that has grooves.",false);
	}
	
	public override void Init () {
		doorA.SetActive(true);
    	doorB.SetActive(true);
    	doorAOpened.SetActive(false);
    	doorBOpened.SetActive(false);
    	lemon.SetActive(false);
    	mold.SetActive(false);
	}
}
