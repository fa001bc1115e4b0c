/*
 * With item 19 selected, a click uses 19 and 6 and makes item 7, matching ItemLargeUnit19 for the
 * other order; otherwise it only describes the lemon.
 */
using UnityEngine;

//レモン
public class ItemLargeUnit6 : ItemLargeUnit
{
  public override void Click ()
  {
    if (Game.itemBox.ItemSelected (19)) {
      Game.itemBox.UseItem (19, string.Empty, string.Empty);
      Game.itemBox.UseItem (6, string.Empty, string.Empty);
      Game.itemAbout.MakeItem (7, "金属板をレモンに差し込んだ。", "You put the metal plates into the lemon.");
    } else {
      Game.messageBox.Show ("冷蔵庫に入っていたレモンだ。", "A lemon that was in the refrigerator.");
    }
  }
}
