/*
 * A room view with a metal mold (item 2) that shows until it is collected.
 */
using UnityEngine;

public class Face7 : Face {

    public GameObject mold;

	public void MoldClick () {
		mold.SetActive(false);
		Game.itemBox.GetItem(2,"金属でできた型を手に入れた。","You got a mold made of metal.",false);
	}
	
	public override void Init () {
		mold.SetActive(!Game.flags.getItem[2]);
		base.Init();
	}
}
