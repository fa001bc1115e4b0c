/*
 * Runs a light-switch sequence. Turning the light off darkens the view, plays a wall sound and
 * fades out the back control. In the dark, item 22 lights the wall and shows a test tube (item
 * 23). Turning the light on runs a timed chain that ends in Init, which sets light back to true.
 * Both chains are wrapped in StartAnime and EndAnime.
 */
using UnityEngine;

public class Face6 : Face {
    
	/// <summary>
	/// True while the room light is on; Init resets it to true.
	/// </summary>
	private bool light;
    public GameObject off;
    public GameObject dark;
    public GameObject reagent;
    public GameObject lightBase;
    public GameObject backRect;
    public GameObject darkClosed;

    public void DarkClick () {
	    if(Game.itemBox.ItemSelected(22)){
    		lightBase.SetActive(true);
    		reagent.SetActive(!Game.flags.getItem[23]);
    		Game.messageBox.Show("ケミカルライトで照らした。\n左の壁の一部が動いている。","You lighed with the chemical light. \nA part of the left wall moved.");
    	}else{
	    	Game.messageBox.Show("暗くてよく見えない。","So dark that you can't see.");
    	}
    }
    
	public void LightSwitchClick () {
		Game.SoundPlay("light.mp3");
		if(light){
			light = false;
			off.SetActive(true);
			dark.SetActive(true);
			backRect.SetActive(true);
			Game.messageBox.Show("部屋の照明が消えた。","You turned off the light.");
			Game.room.StartAnime();
			StartCoroutine(Game.DelayMethod(1000,()=>{
				Game.SoundPlay("wallcover.mp3");
				// The delays are nested: the wall sound comes after 1000, then the message,
				// EndAnime and the back fade-out come 1500 after that.
				StartCoroutine(Game.DelayMethod(1500,()=>{
					Game.messageBox.Show("近くで何かが動く音がした。","You heard something moving nearby.");
					Game.room.EndAnime();
					Game.room.back.FadeOut();
				}));
			}));
		}else{
			Game.room.StartAnime();
			StartCoroutine(Game.DelayMethod(200,()=>{
				Game.SoundPlay("wallcover.mp3");
				StartCoroutine(Game.DelayMethod(750,()=>{
					// darkClosed shows only if lightBase was active, meaning the wall had been lit
					// in the dark.
					darkClosed.SetActive(lightBase.activeInHierarchy);
					reagent.SetActive(false);
					StartCoroutine(Game.DelayMethod(750,()=>{
						Game.room.EndAnime();
						Game.room.back.FadeIn();
						// Init runs last, after the closing animation, to set light back to true
						// and hide the dark-mode objects.
						Init();
					}));
				}));
			}));
		}
	}
	
	public void ReagentClick () {
		reagent.SetActive(false);
		Game.itemBox.GetItem(23,"試験管を手に入れた。","You got a test tube.",false);
	}
	
	public void BackRectClick () {
		Game.messageBox.Show("危険だから電気をつけてから戻ろう。","You should turn on the light and go back\nbecause moving in the dark is dangerous.");
	}
	
	public override void Init () { 
		light = true;
		off.SetActive(false);
		dark.SetActive(false);
		reagent.SetActive(false);
		lightBase.SetActive(false);
		backRect.SetActive(false);
		darkClosed.SetActive(false);
		base.Init();
	}
}
