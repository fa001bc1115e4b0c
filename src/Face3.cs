/*
 * A room view with a wash bottle (item 5) to collect and a gas hotspot that moves to room 13. Init
 * shows the beaker and burner here according to useItem[0] and useItem[8].
 */
using UnityEngine;

public class Face3 : Face {

	public GameObject washbottle;
    public GameObject beaker;
    public GameObject burner;

	public void WashbottleClick () {
		washbottle.SetActive(false);
		Game.itemBox.GetItem(5,"水の入った容器を手に入れた。","You got a bottle filled with water.",false);
	}
	
	public void GasClick () {
		Game.room.Move(13);
	}
	
	public override void Init () {
		washbottle.SetActive(!Game.flags.getItem[5]);
		beaker.SetActive(Game.flags.useItem[0]);
		burner.SetActive(Game.flags.useItem[8]);
		base.Init();
	}
}
