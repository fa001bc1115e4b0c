/*
 * Forwards a click when room clicks are allowed, or whenever item is set, so those rects still
 * work while the room is locked.
 */
using UnityEngine;
using UnityEngine.Events;

public class RoomRect : MonoBehaviour
{
  public bool item;
  public UnityEvent click;

  public void Click ()
  {
    if (Game.roomClickable || item) {
      click.Invoke ();
    }
  }
}
