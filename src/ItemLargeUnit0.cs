/*
 * Large view of item 0. A click swaps the picture for the bottom view and shows its description;
 * Init restores the picture.
 */
using UnityEngine;

//ビーカー
public class ItemLargeUnit0 : ItemLargeUnit
{
  public GameObject bottom, image;

  public override void Init ()
  {
    bottom.SetActive (false);
    image.SetActive (true);
  }

  public override void Click ()
  {
    bottom.SetActive (true);
    image.SetActive (false);
    Game.messageBox.Show ("ビーカーの中で、ろうのようなものが固まっている。\n底に鍵が埋まっている。", "Something like wax is hardened in the beaker.\nThere is a key at the bottom.");
  }

}
