/*
 * Large view of item 17. The first click turns it over; a click on the underside with item 16
 * selected uses 17 and 16 and yields item 18.
 */
using UnityEngine;

//ワイヤレスマウス
public class ItemLargeUnit17:ItemLargeUnit
{
  public GameObject image, underside, battery;

  public override void Click ()
  {
    Game.messageBox.Show ("ワイヤレスのマウスだ。電池が入っていない。", "A wireless mouse. It has no battery.");
    if (underside.activeInHierarchy) {
      if (Game.itemBox.ItemSelected (16)) {
        Game.SoundPlay ("cover_open.mp3");
        // With 16 as the selected item, UseItem(16) clears the selection, so Select(18) selects
        // the new item instead of toggling it off.
        Game.itemBox.UseItem (17, string.Empty, string.Empty);
        Game.itemBox.UseItem (16, string.Empty, string.Empty);
        // Muted because the cover sound has just played.
        Game.itemBox.GetItem (18, "電池を入れた。", "You inserted the battery.", true);
        Game.itemBox.Select (18);
        battery.SetActive (true);
        StartCoroutine (Game.DelayMethod (500, () => 
        {
          Game.itemAbout.Show (18);
          }));
      }
    } else {
      Game.SoundPlay ("cover_open.mp3");
      image.SetActive (false);
      underside.SetActive (true);
    }
  }

  public override void Init ()
  {
    image.SetActive (true);
    underside.SetActive (false);
    battery.SetActive (false);
  }
}
