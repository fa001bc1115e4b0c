/*
 * The inventory panel. Init places each item unit and shows it from the saved flags. OpenClose
 * toggles the panel and starts a slide that Update animates along Curve. Select, GetItem, UseItem
 * and ItemSelected manage the single selected item and the got and used flags, saving after each
 * change. Room clicks are blocked while the panel is open, and a new toggle is ignored until the
 * slide ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemBox : MonoBehaviour
{
  public bool opened;
  public GameObject up, down;
  public ItemSmallUnit[] units;
  public bool isSelected, openable = true;
  public int selectedId;

  public RectTransform rect;
  /// <summary>
  /// t runs from t0 at the closed end down to 0 at the open end, and starts at t0.
  /// </summary>
  float t = 0.5f, t0 = 0.5f;
  public Fade about;

  bool moving;

  public void Init ()
  {
    // Gives a slot for each item id, laid out six to a row, 70 apart across and 80 down; slot 8
    // gives (5 + 2*70, -65 - 1*80) = (145, -145).
    int[] slots = new int[]{0, 0, 1, 1, 1, 2, 3, 3, 4, 8, 6, 6, 7, 7, 1, 1, 2, 4, 4, 5, 9, 10, 10, 11, 5};
    for (int i = 0; i < units.Length; i++) {
      units [i].select.gameObject.SetActive (false);
      // A unit shows only if its item was got and is not yet used.
      units [i].gameObject.SetActive (Game.flags.getItem [i] && !Game.flags.useItem [i]);
      RectTransform r = units [i].GetComponent<RectTransform> ();
      r.anchoredPosition = new Vector3 (5 + (slots [i] % 6) * 70, -65 - (slots [i] / 6) * 80, 0);
    }
    about.Hide ();
  }

  public void OpenClose ()
  {
    if (!moving && openable) {
      opened = !opened;
      if (opened) {
        Game.itemAbout.Show (-1);
        about.FadeIn ();
      } else {
        Game.itemAbout.Close ();
        about.FadeOut ();
      }
      up.SetActive (!opened);
      down.SetActive (opened);
      moving = true;
      Game.roomClickable = !opened;
    }
  }

  public void Select (int id)
  {
    for (int i = 0; i < units.Length; i++) {
      units [i].select.gameObject.SetActive (false);
    }
    // Choosing the already selected item clears the selection.
    if (isSelected && selectedId == id) {
      isSelected = false;
      return;
    }
    isSelected = true;
    selectedId = id;
    units [id].select.gameObject.SetActive (true);
  }

  public void Update ()
  {
    if (moving) {
      if (opened) {
        // Each frame moves t by about 1/30, so a full slide over t0 = 0.5 takes about 15 frames.
        t -= 0.033333335f;
      } else {
        t += 0.033333335f;
      }
      rect.anchoredPosition = new Vector3 (0, Curve (t), 0);
      // At either end t is clamped and the position snapped, -250 when open and -425 when closed;
      // the closing end also re-enables room clicks.
      if (t < 0) {
        t = 0;
        rect.anchoredPosition = new Vector3 (0, -250, 0);
        moving = false;
      } else if (t > t0) {
        t = t0;
        rect.anchoredPosition = new Vector3 (0, -425, 0);
        moving = false;
        Game.roomClickable = true;
      }
    }
  }

  float Curve (float t)
  {
    // Two parabolas that meet at t0/2. With t0 = 0.5, a = -2800, so Curve(0) = -250, both branches
    // give Curve(0.25) = -337.5, and Curve(0.5) = -425.
    float a = -175 / (t0 * t0 * 0.25f);
    if (t < t0 * 0.5f)
      return 0.5f * a * t * t - 250;
    return -0.5f * a * (t - t0) * (t - t0) - 425;
  }

  public void GetItem (int id, string jpn = "", string eng = "", bool mute = false)
  {
    if (!mute) {
      Game.SoundPlay ("get.mp3");
    }
    Game.messageBox.Show (jpn, eng);
    Game.flags.getItem [id] = true;
    // Clearing the used flag lets an item used earlier be got again, as ItemLargeUnit18 does with
    // 17 and 16.
    Game.flags.useItem [id] = false;
    Game.flags.Save ();
    units [id].gameObject.SetActive (true);
  }

  public void UseItem (int id, string jpn = "", string eng = "")
  {
    // Using the selected item drops the selection and fades its highlight out.
    if (id == selectedId) {
      isSelected = false;
      units [id].select.FadeOut ();
    }
    Game.flags.useItem [id] = true;
    Game.flags.Save ();
    Game.messageBox.Show (jpn, eng);
    units [id].gameObject.SetActive (false);
  }

  public bool ItemSelected (int id)
  {
    // selectedId keeps its last value after deselection, so isSelected must be checked as well.
    return isSelected && id == selectedId;
  }

  public void AboutClick ()
  {
    if (isSelected) {
      Game.itemAbout.Show (selectedId);
    }
  }
}
