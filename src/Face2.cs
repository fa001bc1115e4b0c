/*
 * A room view with three hotspots that switch to rooms 9, 10 and 11, plus a lemon shown once
 * useItem[7] is set.
 */
using UnityEngine;

public class Face2 : Face {

    public GameObject lemon;

	public void ModelClick () {
		Game.room.Move(9);
	}
	
	public void PCClick () {
		Game.room.Move(10);
	}
	
	public void DrawerClick () {
		Game.room.Move(11);
	}
	
	public override void Init () {
		lemon.SetActive(Game.flags.useItem[7]);
	}
}
