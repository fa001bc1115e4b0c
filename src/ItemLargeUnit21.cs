/*
 * Any click uses item 21 and makes item 22, with no other item needing to be selected.
 */
using UnityEngine;

//ケミカルライト
public class ItemLargeUnit21:ItemLargeUnit
{
  public override void Click ()
  {
    Game.SoundPlay ("chemical_light.mp3");
    Game.itemBox.UseItem (21, string.Empty, string.Empty);
    Game.itemAbout.MakeItem (22, "折って光らせた。", "You bent the chemical light and lighted it.");
  }
}
