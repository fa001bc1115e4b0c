/*
 * Navigates between faces. Start registers the room and the message box in Game. Move activates
 * one face, runs its Init and fades each arrow in only if the face has a neighbour that way.
 * StartAnime and EndAnime lock and unlock the arrows, the item box and room clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Room : MonoBehaviour
{
  public Face[] faces;
  public int current;
  public Fade right, left, back;
  public MessageBox messageBox;
  public Fade menu;

  public void Start ()
  {
    Game.room = this;
    Game.messageBox = messageBox;
    menu.Hide ();
  }

  public void Update ()
  {
    // Opens the menu only while it is hidden; Menu closes itself on Escape.
    if (Input.GetKeyDown (KeyCode.Escape) && !menu.gameObject.activeSelf) {
      menu.GetComponent<Menu> ().Pop ();
    }
  }

  public void RightClick ()
  {
    Move (faces [current].right);
  }

  public void LeftClick ()
  {
    Move (faces [current].left);
  }

  public void BackClick ()
  {
    Move (faces [current].back);
  }

  public void Move (int to)
  {
    // Every face is turned off first, so only the target stays active.
    foreach (Face f in faces) {
      f.gameObject.SetActive (false);
    }
    current = to;
    faces [to].gameObject.SetActive (true);
    faces [to].Init ();
    // A negative index means there is no neighbour in that direction.
    if (faces [to].right >= 0) {
      right.FadeIn ();
    } else {
      right.FadeOut ();
    }
    if (faces [to].left >= 0) {
      left.FadeIn ();
    } else {
      left.FadeOut ();
    }
    if (faces [to].back >= 0) {
      back.FadeIn ();
    } else {
      back.FadeOut ();
    }
  }

  public void StartAnime ()
  {
    right.FadeOut ();
    left.FadeOut ();
    back.FadeOut ();
    Game.itemBox.openable = false;
    Game.roomClickable = false;
  }

  public void EndAnime ()
  {
    // Faces below index 5 get the left and right arrows; the others get only back.
    if (current < 5) {
      right.FadeIn ();
      left.FadeIn ();
    } else {
      back.FadeIn ();
    }
    Game.itemBox.openable = true;
    Game.roomClickable = true;
  }
}
