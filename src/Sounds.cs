/*
 * At startup, fills a static table that maps sound file names to clips, and hands this object's
 * AudioSource to Game.
 */
using UnityEngine;
using System.Collections;

public class Sounds : MonoBehaviour
{
	public AudioClip[] clips;
	public static Hashtable ids = new Hashtable();
	public void Start()
	{
		string[] clipnames = {"burn.mp3", "button.mp3", "chemical_light.mp3", "cover_open.mp3", "door_opened.mp3", "drawer.mp3", "floor_cover.mp3", "get.mp3", "key_open.mp3", "light.mp3", "pour.mp3", "refrigerator.mp3", "screw.mp3", "wallcover.mp3"};
	
		for(int i = 0; i < clipnames.Length; i++){
			// clips must follow clipnames' order and hold at least 14 clips. Because ids is
			// static, running Start again makes Hashtable.Add throw on a duplicate key.
			ids.Add(clipnames[i], clips[i]);
		}
		
		Game.audioSource = GetComponent<AudioSource>();
	}


}
