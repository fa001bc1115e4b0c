/*
 * One cell of the colour display. With item 18 selected, a click cycles its colour through 0, 1, 2
 * and back to 0, redraws the cell and raises check; otherwise the click goes to displayRectClick.
 */
using UnityEngine;
using UnityEngine.Events;

public class DisplayElementUnit : MonoBehaviour
{
  public int color;
  public GameObject[] colors;
  public UnityEvent check, displayRectClick;
 
  public void Click ()
  {
    if (Game.itemBox.ItemSelected (18)) {
      color++;
      if (color > 2) {
        color = 0;
      }
      SetColor ();
      check.Invoke ();
    } else {
      displayRectClick.Invoke ();
    }
  }

  public void SetColor ()
  {
    for (int i = 0; i < 3; i++) {
      colors [i].SetActive (color == i);
    }
  }
}
