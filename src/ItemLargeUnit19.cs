/*
 * With item 6 selected, a click uses 19 and 6 and makes item 7, the same result ItemLargeUnit6
 * gives for the opposite order; otherwise it only describes itself.
 */
using UnityEngine;

//金属板2組
public class ItemLargeUnit19:ItemLargeUnit
{
  public override void Click ()
  {
    if (Game.itemBox.ItemSelected (6)) {
      Game.itemBox.UseItem (19, string.Empty, string.Empty);
      Game.itemBox.UseItem (6, string.Empty, string.Empty);
      Game.itemAbout.MakeItem (7, "金属板をレモンに差し込んだ。", "You put the metal plates into the lemon.");
    } else {
      Game.messageBox.Show ("リードのついた金属板だ。", "Two sets of metal plates with a lead.");
    }
  }
}
