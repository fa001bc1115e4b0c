/*
 * The title screen. At start it shows play and completion counts fetched from the counter. It then
 * asks for a language and offers a new or a saved game. Both choices run Play, which initialises
 * the item box and posts a play count.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Title : Fade
{
  public Text newGame, loadGame;
  public Fade language, newOrLoad;

  public Button newButton, loadButton;
  public Text counter;
  float play, complete;

  public void Start ()
  {
    newOrLoad.Hide ();
    StartCoroutine (LoadCounter ());
  }

  public override void  Update ()
  {
    // Escape quits while the language choice is showing; otherwise it fades out the new-or-load
    // choice.
    if (Input.GetKeyDown (KeyCode.Escape)) {
      if (language.gameObject.activeInHierarchy) {
        Application.Quit ();
      } else {
        newOrLoad.FadeOut ();
      }
    }
    base.Update ();
  }

  public IEnumerator LoadCounter ()
  {
    var www = new WWW ("http://counter.example/chemicalroomescape/play.txt");
    yield return www;
    // On a fetch error the counter text is left unchanged.
    if (!string.IsNullOrEmpty (www.error)) {
      yield break;
    }
    play = int.Parse (www.text);
    www = new WWW ("http://counter.example/chemicalroomescape/complete.txt");
    yield return www;
    if (!string.IsNullOrEmpty (www.error)) {
      yield break;
    }
    complete = int.Parse (www.text);
    // The percentage is truncated to one decimal: 37 of 200 gives floor(185) / 10 = 18.5.
    counter.text = string.Format ("{0}\n{1}\n{2}％", play, complete, Mathf.Floor (complete / play * 1000) / 10.0f);
  }

  public void JpnClick ()
  {
    Game.language = "jpn";
    loadGame.text = "つづきから";
    newGame.text = "はじめから";
    LanguageSelected ();
  }

  public void EngClick ()
  {
    Game.language = "eng";
    loadGame.text = "Load Game";
    newGame.text = "New Game";
    LanguageSelected ();
  }

  public void LanguageSelected ()
  {
    Game.SoundPlay ("get.mp3");
    // Load is enabled only when this saved key is 1, and completing the game erases it.
    loadButton.interactable = PlayerPrefs.GetInt ("CHEMICALROOMESCAPE_FLAGS_FIRST", 0) == 1;
    language.FadeOut ();
  }

  public void NewGame ()
  {
    Play ();
    GetComponent<Fade> ().FadeOut ();
  }

  public void LoadGame ()
  {
    // Flags are loaded before Play so that ItemBox.Init shows the saved items.
    Game.flags.Load ();
    Play ();
    GetComponent<Fade> ().FadeOut ();
  }

  public void Play ()
  {
    Game.SoundPlay ("get.mp3");
    Game.itemBox.Init ();
    StartCoroutine (SendPlay ());
  }

  public IEnumerator SendPlay ()
  {
    var form = new WWWForm ();
    form.AddField ("command", "play");
    var www = new WWW ("http://counter.example/chemicalroomescape/counter.php", form);
    // The reply is never read.
    yield return www;
  }

  public void QuitClick ()
  {
    Application.Quit ();
  }
}
