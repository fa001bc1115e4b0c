/*
 * Types a message out one character at a time, with a step of 80 for Japanese and 30 for English,
 * and clears it 2500 after it is complete. A new message stops the one that is running.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageBox : MonoBehaviour
{
  int i;
  string current;
  int interval;
  Text text;

  Coroutine coroutine;

  public void Start ()
  {
    text = GetComponent<Text> ();
  }

  public void Show (string jpn, string eng)
  {
    interval = 0;
    string s = string.Empty;
    if (Game.language == "jpn") {
      s = jpn;
      interval = 80;
    } else {
      s = eng;
      interval = 30;
    }
    // Empty text and the message already showing are ignored; current is cleared when a message
    // expires, so it can be shown again.
    if (current != s && s != string.Empty) {
      current = s;
      if (coroutine != null)
        StopCoroutine (coroutine);
      i = 0;
      Type ();
    }
  }

  void Type ()
  {
    // For "Hi", the first call shows "H" and schedules itself, and the second shows "Hi" and
    // schedules the clear.
    i++;
    text.text = current.Substring (0, i);
    if (i < current.Length) {
      coroutine = StartCoroutine (Game.DelayMethod (interval, Type));
    } else {
      coroutine = StartCoroutine (Game.DelayMethod (2500, () => 
      {
        text.text = string.Empty;
        current = string.Empty;
        }));
    }
  }
}
