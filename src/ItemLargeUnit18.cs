/*
 * Large view of item 18, the reverse of ItemLargeUnit17. The first click turns it over and reveals
 * the battery. BatteryClick uses 18, regains 17 and 16, selects 17 and shows its details after a
 * delay.
 */
using UnityEngine;

//電池
public class ItemLargeUnit18:ItemLargeUnit
{
  public GameObject image, underside, battery;

  public void BatteryClick ()
  {
    Game.SoundPlay ("cover_open.mp3");
    Game.itemBox.UseItem (18, string.Empty, string.Empty);
    // GetItem clears the used flags that ItemLargeUnit17 set on 17 and 16.
    Game.itemBox.GetItem (17, string.Empty, string.Empty, true);
    Game.itemBox.GetItem (16, "電池を取った。", "You took out the battery.", true);
    Game.itemBox.Select (17);
    battery.SetActive (false);
    StartCoroutine (Game.DelayMethod (500, () => 
    {
      Game.itemAbout.Show (17);
      }));
  }

  public override void Click ()
  {
    if (!underside.activeInHierarchy) {
      Game.SoundPlay ("cover_open.mp3");
      image.SetActive (false);
      underside.SetActive (true);
      battery.SetActive (true);
    }
  }

  public override void Init ()
  {
    image.SetActive (true);
    underside.SetActive (false);
    battery.SetActive (false);
  }

}
