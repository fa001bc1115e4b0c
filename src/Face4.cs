/*
 * A room view with a reagent and a wax beaker to pick up, and two cupboard hotspots that move to
 * rooms 15 and 14.
 */
using UnityEngine;

public class Face4 : Face {

    public GameObject reagent;
    public GameObject waxBeaker;
    public GameObject wet;

	public void ReagentClick () {
		// One click grants both item 10 and item 12. Init decides whether to show the reagent from
		// item 10 alone.
		Game.itemBox.GetItem(10,string.Empty,string.Empty,false);
		Game.itemBox.GetItem(12,"試験管2組を手に入れた。","You got two sets of test tubes.",true);
		reagent.SetActive(false);
	}

	public void WaxBeakerClick () {
		Game.itemBox.GetItem(0,"ビーカーを手に入れた。","You got a beaker.",false);
		waxBeaker.SetActive(false);
	}
	
	public void CupRectAClick () {
		Game.room.Move(15);
	}
	
	public void CupRectBClick () {
		Game.room.Move(14);
	}
	
	public override void Init () {
		reagent.SetActive(!Game.flags.getItem[10]);
		waxBeaker.SetActive(!Game.flags.getItem[0]);
		wet.SetActive(Game.flags.iceMelted);
		base.Init();
	}
}
