/*
 * A safe unlocked through a PC screen. PCClick opens the display and blocks room clicks. With item
 * 18 selected, Update moves the cursor with the mouse. Check mirrors the eight cells onto the
 * small copy, and when they match the fixed pattern it switches screens and calls Unlock. Unlock
 * sets safeUnlocked and batteryDied, reapplies Init and closes the display. Once the safe is
 * unlocked, it gives the screwdriver first and the plate after it.
 */
using UnityEngine;

//金庫
public class Face10:Face
{
  public Fade display;
  public GameObject unlocked, opened, screenA, screenB, minScreenA,screwdriver,plate,safe,displayRect;
  public DisplayElementUnit[] units, minUnits;
  public RectTransform cursor;

  public void PCClick ()
  {
    display.FadeIn ();
    Game.roomClickable = false;
    Game.room.back.FadeOut ();
  }

  public void CloseDisplay ()
  {
    display.FadeOut ();
    Game.roomClickable = true;
    Game.room.back.FadeIn ();
  }

  public void Check ()
  {
    // The small copy is refreshed before the comparison, so it mirrors the cells even when the
    // pattern is wrong.
    for (int i = 0; i < 8; i++) {
      minUnits [i].color = units [i].color;
      minUnits [i].SetColor ();
    }
    int[] pass = new int[8]{1, 1, 0, 0, 2, 1, 1, 2};
    bool isCorrect = true;
    // Once any cell differs, isCorrect stays false; all eight cells must match.
    for (int i = 0; i < 8; i++) {
      isCorrect = isCorrect && units [i].color == pass [i];
    }
    if (isCorrect) {
      screenA.SetActive (false);
      screenB.SetActive (true);
      cursor.anchoredPosition = new Vector2 (10, -10);
      Unlock ();
    }
  }

  public void SafeClick ()
  {
    if (Game.flags.safeUnlocked) {
      Game.SoundPlay ("cover_open.mp3");
      opened.SetActive (true);
      safe.SetActive (false);
      // Item 20 shows until it is taken. Item 19 appears only after 20 is taken and before 19 is,
      // so the two come out in that order.
      screwdriver.SetActive (!Game.flags.getItem [20]);
      plate.SetActive (!Game.flags.getItem [19]&&Game.flags.getItem [20]);
    } else {
      Game.messageBox.Show ("ロックされている。", "It's locked.");
    }
  }

  public void ScrewdriverClick ()
  {
    Game.itemBox.GetItem (20, "ドライバーを手に入れた。", "You got a screwdriver.", false);
    plate.SetActive (true);
    screwdriver.SetActive (false);
  }

  public void PlateClick ()
  {
    Game.itemBox.GetItem (19, "金属板にリードがついたものを2組手に入れた。", "You got two sets of metal plates \nwith a lead.", false);
    plate.SetActive (false);
  }

  public void Unlock ()
  {
    Game.SoundPlay ("key_open.mp3");
    Game.flags.batteryDied = true;
    Game.flags.safeUnlocked = true;
    Game.messageBox.Show ("画面が切り替わった。", "The screen switched.");
    // Init redraws the face for the unlocked state before the display closes and room clicks
    // return.
    Init ();
    CloseDisplay ();
  }

  public void DisplayRectClick ()
  {
    // With item 18 selected, no message is shown here.
    if (Game.itemBox.ItemSelected (17)) {
      Game.messageBox.Show ("マウスが動かない。", "The mouse doesn't work.");
    } else if (!Game.itemBox.ItemSelected (18)) {
      Game.messageBox.Show ("画面に何かが表示されているけど操作できない。", "The display is showing something\nbut you can't operate it.");
    }
  }

  public void ScreenBClick ()
  {
    if (Game.itemBox.ItemSelected (18)) {
      Game.messageBox.Show ("マウスが動かなくなってしまった。電池切れかな？", "The mouse doesn't work. \nThe battery may be dead.");
    } else {
      Game.messageBox.Show ("画面に何か表示されている。", "The display shows something.");
    }
  }

  public void Update ()
  {
    // The cursor follows the mouse only while the item box is closed, item 18 is selected and the
    // first screen is active.
    if (!Game.itemBox.opened && Game.itemBox.ItemSelected (18) && screenA.activeInHierarchy) {
      var worldPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
      var rectPosition = displayRect.transform.InverseTransformPoint (worldPosition);
      float rx = rectPosition.x;
      float ry = rectPosition.y;
      // Clamps the point to the display in its local space, x in 0..425 and y in -290..0, so a
      // local point (500, 10) puts the cursor at (425, 0).
      if (rx < 0) {
        rx = 0;
      } else if (rx > 425) {
        rx = 425;
      }
      if (ry > 0) {
        ry = 0;
      } else if (ry < -290) {
        ry = -290;
      }
      cursor.anchoredPosition = new Vector2 (rx, ry);
    }
  }

  /// <summary>
  /// Rebuilds the face from flags on each entry: the screens follow safeUnlocked, and the safe
  /// starts closed with its contents hidden.
  /// </summary>
  public override void Init ()
  {
    display.Hide ();
    unlocked.SetActive (Game.flags.safeUnlocked);
    screenA.SetActive(!Game.flags.safeUnlocked);
    screenB.SetActive (Game.flags.safeUnlocked);
    minScreenA.SetActive(!Game.flags.safeUnlocked);
    opened.SetActive (false);
    screwdriver.SetActive (false);
    plate.SetActive (false);
    safe.SetActive (true);
  }
}
