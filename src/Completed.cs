/*
 * Runs the end screen. Complete shows it, sets the button labels for the chosen language, erases
 * saved preferences and starts SendComplete. SendComplete posts a completion to the counter and
 * then starts LoadCounter. LoadCounter reads the completion count, writes it into the message with
 * an English ordinal suffix, and enables the tweet button. Tweet builds its text from the rank and
 * suffix that LoadCounter stored.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Completed : MonoBehaviour
{
  public Text message, tweet, quit;
  public Button tweetButton;

  /// <summary>
  /// Set by LoadCounter for Tweet; suffix is assigned only on the English path.
  /// </summary>
  string rank, suffix;

  public void Complete ()
  {
    gameObject.SetActive (true);
    StartCoroutine (SendComplete ());
    // Deletes the saved key that the title screen checks, so its load button is disabled on the
    // next run.
    PlayerPrefs.DeleteAll ();
    if (Game.language == "jpn") {
      tweet.text = "ツイート";
      quit.text = "終了";
    } else {
      tweet.text = "Tweet";
      quit.text = "Quit";
    }
  }

  public IEnumerator LoadCounter ()
  {
    var www = new WWW ("http://counter.example/chemicalroomescape/complete.txt");
    yield return www;
    if (!string.IsNullOrEmpty (www.error)) {
      yield break;
    }
    rank = www.text;
    if (Game.language == "jpn") {
      message.text = string.Format ("あなたは{0}人目の脱出者です。", www.text);
    } else {
      // Picks the ordinal from the last digit: "21" gives "st", and "12" gives "nd" until the tens
      // check below changes it.
      switch (www.text.Substring (www.text.Length - 1)) {
      case "1":
        suffix = "st";
        break;
      case "2":
        suffix = "nd";
        break;
      case "3":
        suffix = "rd";
        break;
      default:
        suffix = "th";
        break;
      }
      // Counts whose tens digit is 1 take "th", so "112" ends in '2' but becomes "112th".
      if (www.text.Length >= 2 && www.text [www.text.Length - 2] == '1') {
        suffix = "th";
      }
      message.text = string.Format ("You are the {0}{1} person who escaped from this room.", www.text, suffix);
    }
    tweetButton.interactable = true;
  }

  public IEnumerator SendComplete ()
  {
    var form = new WWWForm ();
    form.AddField ("command", "complete");
    var www = new WWW ("http://counter.example/chemicalroomescape/counter.php", form);
    yield return www;
    // LoadCounter starts only after the post has finished, whether or not it succeeded.
    StartCoroutine (LoadCounter ());
  }

  public void Tweet ()
  {
    string t;
    if (Game.language == "jpn") {
      t = string.Format ("脱出ゲーム%20ChemicalRoomEscape%0a{0}人目の脱出者になりました。%0ahttps://play.google.com/store/apps/details?id=com.example.chemicalroomescape", rank);
    } else {
      t = string.Format ("EscapeGame%20ChemicalRoomEscape%0aI am the {0}{1} person who escaped.%0ahttps://play.google.com/store/apps/details?id=com.example.chemicalroomescape", rank, suffix);
    }
    Application.OpenURL ("http://twitter.com/intent/tweet?text=" + t + "&hashtags=ChemicalRoomEscape");
  }
}
