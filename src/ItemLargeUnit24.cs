/*
 * The first click shows the box opened and every click repeats its description; Init shows it
 * closed again.
 */
using UnityEngine;

//マッチ
public class ItemLargeUnit24:ItemLargeUnit
{
  public GameObject image, opened;

  public override void Click ()
  {
    if (!opened.activeInHierarchy) {
      image.SetActive (false);
      opened.SetActive (true);
    }
    Game.messageBox.Show ("箱の中に一本だけマッチが入っている。", "There is a match in the box.");
  }

  public override void Init ()
  {
    image.SetActive (true);
    opened.SetActive (false);
  }

}
