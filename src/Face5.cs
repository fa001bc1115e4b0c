/*
 * Checks a four-symbol door lock once items 11 and 13 are held. The door opens only when the four
 * units show symbols 3, 1, 0 and 2 in order, after which Init hides every unit.
 */
using UnityEngine;

public class Face5 : Face {
	
	public DoorSymbolUnit[] units;
	
	public void Input () {
		if(Game.flags.getItem[11] && Game.flags.getItem[13]){
			int[] pass = new int[]{3,1,0,2}; 
			bool isCorrect = true;
			for(int i = 0; i<4; i++){
				// The comparisons are combined with AND, so a mismatch in any unit leaves
				// isCorrect false.
				isCorrect = pass[i] == units[i].symbol && isCorrect;
			}
			if(isCorrect){
				Game.SoundPlay("key_open.mp3");
				Game.flags.doorOpened = true;
				Init();
			}
		}
	}
	
	public override void Init () {
		for(int i=0;i<4;i++){
			units[i].Init();
			units[i].gameObject.SetActive(!Game.flags.doorOpened);
		}
		base.Init();
	}
}
