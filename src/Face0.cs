/*
 * The door face. DoorClick opens the door only once flags.doorOpened is set: it locks navigation
 * through Room.StartAnime, fires the completion callback and fades play in after a delay.
 * Otherwise it reports that the door is locked.
 */
using UnityEngine;

//コンブリック型のドア
public class Face0 : Face
{
  public GameObject doorOpened, pass;
  public Fade play;

  public void DoorClick ()
  {
    if (Game.flags.doorOpened) {
      Game.messageBox.Show ("ドアが開いた。", "You opened the door.");
      doorOpened.SetActive (true);
      Game.SoundPlay ("door_opened.mp3");
      Game.room.StartAnime ();
      Game.complete ();
      StartCoroutine (Game.DelayMethod (1500, () => 
      {
        play.Hide ();
        play.FadeIn ();
      }));
    } else {
      Game.messageBox.Show ("ドアは動かない。", "The door is locked.");
    }
  }

  public void PassClick ()
  {
    Game.messageBox.Show ("ドアに画面が付いている。", "A display is attached on the door.");
    Game.room.Move (5);
  }

  public void SwitchClick ()
  {
    Game.room.Move (6);
  }

  public override void Init ()
  {
    // The intro message appears only while flags.first is unset, and pass stays visible until the
    // door is opened.
    if (!Game.flags.first) {
      Game.messageBox.Show ("この部屋から脱出しよう。", "You must escape from this room.");
      Game.flags.first = true;
    }
    pass.SetActive (!Game.flags.doorOpened);
    doorOpened.SetActive (false);
  }
}
