using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
  public Text resume, quit;

  public void Pop ()
  {
    if (Game.language == "jpn") {
      resume.text = "ゲームに戻る";
      quit.text = "ゲームを終了";
    } else {
      resume.text = "Resume Game";
      quit.text = "Quit Game";
    }
    GetComponent<Fade> ().FadeIn ();
  }

  /// <summary>
  /// Escape closes this menu. Room's Escape handler opens it only while it is hidden, so one key press
  /// does not both open and close it.
  /// </summary>
  public void Update ()
  {
    if (Input.GetKeyDown (KeyCode.Escape)) {
      GetComponent<Fade> ().FadeOut ();
    }
  }
}
