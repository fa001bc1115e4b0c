/*
 * Hides the play and completion screens at start and registers the item box and the completion
 * callback in Game.
 */
using UnityEngine;

public class Main : MonoBehaviour
{
  public Fade title, play, complete;
  public ItemBox itemBox;

  public void Start ()
  {
    play.Hide ();
    complete.Hide ();
    Game.itemBox = itemBox;
    Game.complete = Complete;
  }

  public void Complete ()
  {
    complete.GetComponent<Completed> ().Complete ();
  }
}
