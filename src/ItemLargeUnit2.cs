/*
 * With item 5 selected, a click uses items 5 and 2 and makes item 3; otherwise it only describes
 * the mold.
 */
using UnityEngine;

//型
public class ItemLargeUnit2 : ItemLargeUnit
{
  public override void Click ()
  {
    if (Game.itemBox.ItemSelected (5)) {
      Game.SoundPlay ("pour.mp3");
      Game.itemBox.UseItem (5, string.Empty, string.Empty);
      Game.itemBox.UseItem (2, string.Empty, string.Empty);
      Game.itemAbout.MakeItem (3, "型に水を入れた。", "You poured water into the mold.");
    } else {
      Game.messageBox.Show ("金属でできた型だ。", "A mold made of metal.");
    }
  }
}
