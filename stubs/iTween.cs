// Stand-in for the iTween tween library: ValueTo moves a value over game time and sends it to the target.
using System.Collections;
using UnityEngine;

public class iTween
{
  public static Hashtable Hash (params object[] args)
  {
    var hash = new Hashtable ();
    for (int i = 0; i < args.Length; i += 2) {
      hash [args [i]] = args [i + 1];
    }
    return hash;
  }

  /// <summary>
  /// Sends the onupdate method to the target each frame with the value moving from "from" to "to" over "time"
  /// seconds, ending exactly on "to". It runs as a coroutine of the target's behaviour.
  /// </summary>
  public static void ValueTo (GameObject target, Hashtable args)
  {
    target.GetComponent<MonoBehaviour> ().StartCoroutine (Move (target, (float)args ["from"], (float)args ["to"], (float)args ["time"], (string)args ["onupdate"]));
  }

  static IEnumerator Move (GameObject target, float from, float to, float time, string onupdate)
  {
    for (double t = 0; t < time; t += Engine.deltaTime) {
      target.SendMessage (onupdate, (float)(from + (to - from) * t / time));
      yield return null;
    }
    target.SendMessage (onupdate, to);
  }
}
