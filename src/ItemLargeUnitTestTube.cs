/*
 * A set of test tubes whose own item id is given by id. Pouring item 14 or 15 onto it makes item
 * 11, and pouring item 23 makes item 13. Each new item takes the icon position of the tube set it
 * came from.
 */
using UnityEngine;

//試験管
public class ItemLargeUnitTestTube : ItemLargeUnit
{
  public int id;

  public override void Click ()
  {
    if (Game.itemBox.ItemSelected (14) || Game.itemBox.ItemSelected (15)) {
      // getItem stays true after an item is used, so once item 11 has been made, the acid is
      // refused for the other set.
      if (Game.flags.getItem [11]) {
        Game.messageBox.Show ("すでに一方に塩酸を加えた。", "You already added hydrochloric acid \nto another set.");
      } else {
        // Pouring from 14 leaves 15 behind, while pouring from 15 uses it up.
        if (Game.itemBox.ItemSelected (14)) {
          Game.itemBox.UseItem (14, string.Empty, string.Empty);
          Game.itemBox.GetItem (15, string.Empty, string.Empty, true);
        } else {
          Game.itemBox.UseItem (15, string.Empty, string.Empty);
        }
        Game.SoundPlay ("pour.mp3");
        Game.itemBox.UseItem (id, string.Empty, string.Empty);
        Game.itemAbout.MakeItem (11, "それぞれに塩酸を加えた。", "You added hydrochloric acid \nto each of the test tubes.");
        // Puts 11's icon on the used set's spot, overriding the slot that ItemBox.Init assigned
        // until Init runs again.
        Game.itemBox.units [11].GetComponent<RectTransform > ().anchoredPosition = Game.itemBox.units [id].GetComponent<RectTransform > ().anchoredPosition;
      }
    } else if (Game.itemBox.ItemSelected (23)) {
      Game.SoundPlay ("pour.mp3");
      Game.itemBox.UseItem (23, string.Empty, string.Empty);
      Game.itemBox.UseItem (id, string.Empty, string.Empty);
      Game.itemAbout.MakeItem (13, "それぞれに試験管の中身を加えた。", "You added the contents of the test tube to each of the test tubes.");
      Game.itemBox.units [13].GetComponent<RectTransform > ().anchoredPosition = Game.itemBox.units [id].GetComponent<RectTransform > ().anchoredPosition;
    } else {
      Game.messageBox.Show ("4本の試験管だ。それぞれに無色透明の液体が入っている。", "Four test tubes. There is colorless and \ntransparent liquid in each of them.");
    }
  }
}
