/*
 * Toggles mute and shows the slash while sound is muted.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour
{
  public GameObject slash;

  public void Click ()
  {
    Game.ToggleMute ();
    slash.SetActive (Game.mute);
  }
}
