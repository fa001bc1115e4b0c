/*
 * Plays the game through text commands and checks what it prints: text, view, sound, not clickable
 * and quit lines, plus the banner and url lines. Each test passes commands to Run and compares the
 * returned output, and some also read game state through Game or scene afterwards. NewRun starts a
 * fresh run over the same saved state and counter files, which lets tests cover loading, counting
 * and a stopped server.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game.
/// </summary>
public class JobTests : GameTest
{
  [Fact]
  public void TitleChoosesTheLanguageAndEscapeGoesBackThenQuits ()
  {
    // Load Game is not clickable with no save. Each Escape steps back one panel, and the Escape on
    // the language panel quits.
    Assert.Equal ("sound get.mp3\ntext newGame: New Game\ntext loadGame: Load Game\nnot clickable: Title.LoadGame\n"
      + "sound get.mp3\ntext newGame: はじめから\ntext loadGame: つづきから\nquit\n",
      Run ("Title.EngClick", "Title.LoadGame", "key Escape", "Title.JpnClick", "key Escape", "key Escape"));
    Assert.True (scene.quit);
  }

  [Fact]
  public void TitleQuitClickQuits ()
  {
    Assert.Equal ("quit\n", Run ("Title.QuitClick"));
  }

  [Fact]
  public void TitleShowsTheCountersAndWorksWithTheServerDown ()
  {
    // The counter line at start-up shows plays, completions and the rate: 37 / 120 = 30.83…%,
    // shown as 30.8％, with newlines escaped.
    Assert.Contains ("text counter: 120\\n37\\n30.8％\n", output.ToString ());
    server.Stop ();
    try {
      NewRun ();
      Assert.Contains ("text newGame: はじめから\n", Run ("Title.JpnClick"));
      // There is exactly one counter line in all the output, the one from before the server
      // stopped, so the new run printed none.
      Assert.Equal (1, output.ToString ().Split ("text counter:").Length - 1);
    } finally {
      // The server is restarted even on failure, so later tests find it.
      server = Counter.Serve (counts, port);
    }
  }

  [Fact]
  public void NewGameCountsAPlayAndOpensTheRoomWithTheWelcome ()
  {
    var printed = NewGame ();
    Assert.Contains ("view Face0\ntext MessageBox: You must escape from this room.\n", printed);
    // The play count rises from 120 to 121.
    Assert.Equal ("121", Count ("play.txt"));
    Assert.All (Game.itemBox.units, unit => Assert.False (unit.gameObject.activeSelf));
  }

  [Fact]
  public void LoadGameRestoresTheSavedGameInANewRun ()
  {
    NewGame ();
    // Taking the wax beaker puts item 0 in the box before quitting. The next run's Load Game must
    // restore both without the welcome.
    Run ("Room.LeftClick", "Face4.WaxBeakerClick", "Title.QuitClick");
    NewRun ();
    var printed = Run ("Title.EngClick", "Title.LoadGame", "Room.LeftClick");
    Assert.DoesNotContain ("not clickable", printed);
    Assert.DoesNotContain ("You must escape", printed);
    Assert.True (Game.itemBox.units [0].gameObject.activeSelf);
    Assert.False (((Face4)Game.room.faces [4]).waxBeaker.activeSelf);
  }

  [Fact]
  public void ArrowsGoRoundTheRoomAndBackFromCloseUps ()
  {
    NewGame ();
    // Right five times goes round faces 1, 2, 3, 4, 0. Back is not clickable on ring faces, and
    // right is not clickable on close-up Face15, whose back returns to Face4.
    Assert.Equal ("view Face1\nview Face2\nview Face3\nview Face4\nview Face0\nview Face4\nnot clickable: Room.BackClick\n"
      + "view Face15\nnot clickable: Room.RightClick\nview Face4\n",
      Run ("Room.RightClick", "Room.RightClick", "Room.RightClick", "Room.RightClick", "Room.RightClick", "Room.LeftClick",
        "Room.BackClick", "Face4.CupRectAClick", "Room.RightClick", "Room.BackClick"));
  }

  [Fact]
  public void ItemBoxSlidesSelectsAndShowsTheCloseUp ()
  {
    NewGame ();
    Run ("Room.LeftClick", "Face4.WaxBeakerClick", "ItemBox.OpenClose");
    // The open box sits at y -250, and while it is open a room click prints nothing.
    Assert.Equal (-250, Game.itemBox.rect.anchoredPosition.y);
    Assert.Equal ("", Run ("Face4.CupRectAClick"));
    Assert.Contains ("There is a key at the bottom.", Run ("ItemBox.Select 0", "ItemBox.AboutClick", "Item0.Click"));
    Assert.True (Game.itemBox.ItemSelected (0));
    // Selecting the selected item again clears the selection.
    Run ("ItemBox.Select 0");
    Assert.False (Game.itemBox.isSelected);
    Assert.Equal ("view Face15\n", Run ("ItemBox.OpenClose", "Face4.CupRectAClick"));
    // Closed, the box returns to -425, and the slots keep fixed positions by index.
    Assert.Equal (-425, Game.itemBox.rect.anchoredPosition.y);
    Assert.Equal (new Vector2 (5, -65), Game.itemBox.units [0].GetComponent<RectTransform> ().anchoredPosition);
    Assert.Equal (new Vector2 (145, -145), Game.itemBox.units [9].GetComponent<RectTransform> ().anchoredPosition);
  }

  [Fact]
  public void ItemCloseUpsCombineItems ()
  {
    NewGame ();
    // Items are given directly, and the commands then combine them through the large close-ups.
    Give (0, 2, 5, 6, 10, 12, 14, 16, 17, 19, 21, 23, 24);
    var printed = Run ("ItemBox.OpenClose", "ItemBox.Select 0", "ItemBox.AboutClick", "Item0.Click",
      "ItemBox.Select 2", "ItemBox.AboutClick", "ItemBox.Select 5", "Item2.Click",
      "ItemBox.Select 19", "ItemBox.AboutClick", "ItemBox.Select 6", "Item19.Click",
      "ItemBox.Select 17", "ItemBox.AboutClick", "Item17.Click", "ItemBox.Select 16", "Item17.Click", "Item18.Click", "Item18.BatteryClick",
      "ItemBox.Select 21", "ItemBox.AboutClick", "Item21.Click",
      "ItemBox.Select 10", "ItemBox.AboutClick", "ItemBox.Select 14", "Item10.Click",
      "ItemBox.Select 12", "ItemBox.AboutClick", "ItemBox.Select 15", "Item12.Click", "ItemBox.Select 23", "Item12.Click",
      "ItemBox.Select 24", "ItemBox.AboutClick", "Item24.Click");
    foreach (var message in new[] {"There is a key at the bottom.", "You poured water into the mold.", "You put the metal plates into the lemon.",
        "You inserted the battery.", "You took out the battery.", "You bent the chemical light and lighted it.",
        "You added hydrochloric acid \\nto each", "You already added hydrochloric acid \\nto another set.",
        "You added the contents of the test tube", "There is a match in the box."}) {
      Assert.Contains (message, printed);
    }
    // Only these slots remain active after the combinations.
    Assert.Equal (new[] {0, 3, 7, 11, 13, 15, 16, 17, 22, 24}, Enumerable.Range (0, 25).Where (i => Game.itemBox.units [i].gameObject.activeSelf));
    Assert.True (((ItemLargeUnit24)Game.itemAbout.units [24]).opened.activeSelf);
  }

  [Fact]
  public void TheWalkthroughEscapesFromTheRoom ()
  {
    var printed = Run (File.ReadAllLines ("walkthrough.txt"));
    Assert.DoesNotContain ("not clickable", printed);
    Assert.DoesNotContain ("Exception", printed);
    foreach (var message in new[] {"You got a mold made of metal.", "It's about time the water in the mold froze.",
        "Pink letters are written. It says \"4818\".", "You unlocked it.", "The screen switched.", "You got a test tube.", "You opened the door."}) {
      Assert.Contains ("text MessageBox: " + message + "\n", printed);
    }
    Assert.Contains ("text message: You are the 38th person who escaped from this room.\n", printed);
    // The output ends with a newline, so [^2] is the last printed line, which must be the url
    // line.
    Assert.StartsWith ("url ", printed.Split ('\n') [^2]);
  }

  [Fact]
  public void MessagesTypeInTheChosenLanguage ()
  {
    // The Japanese welcome is printed, and then the cleared box prints as an empty text.
    Assert.Contains ("text MessageBox: この部屋から脱出しよう。\ntext MessageBox: \n", NewGame ("Jpn"));
  }

  [Fact]
  public void SoundButtonMutesAndUnmutes ()
  {
    NewGame ();
    Assert.Contains ("sound get.mp3\n", Run ("Room.LeftClick", "Face4.WaxBeakerClick"));
    // While muted, no sound line appears and the slash is shown. A second click restores both.
    Assert.DoesNotContain ("sound", Run ("SoundButton.Click", "Face4.ReagentClick"));
    Assert.True (scene.soundButton.slash.activeSelf);
    Assert.Contains ("sound get.mp3", Run ("SoundButton.Click", "Room.LeftClick", "Face3.WashbottleClick"));
    Assert.False (scene.soundButton.slash.activeSelf);
  }

  [Fact]
  public void EscapeOpensAndClosesTheMenu ()
  {
    NewGame ();
    // The first Escape opens the menu and prints its two texts.
    Assert.Equal ("text resume: Resume Game\ntext quit: Quit Game\n", Run ("key Escape"));
    Run ("key Escape");
    Assert.False (Game.room.menu.gameObject.activeSelf);
    Run ("key Escape", "Menu.FadeOut");
    Assert.False (Game.room.menu.gameObject.activeSelf);
    // Menu may update before Room in a frame: the Escape that closes it does not open it again.
    Run ("key Escape");
    // Sets the key for one simulated frame and runs Menu's Update before Room's, then clears the
    // key and waits a second.
    Input.down = KeyCode.Escape;
    Game.room.menu.GetComponent<Menu> ().Update ();
    Game.room.Update ();
    Input.down = KeyCode.None;
    Run ("wait 1");
    Assert.False (Game.room.menu.gameObject.activeSelf);
    Assert.Equal ("quit\n", Run ("key Escape", "Title.QuitClick"));
  }

  [Fact]
  public void OpeningTheDoorEndsTheGameWithTheRank ()
  {
    NewGame ();
    // The flag is set directly, so the door opens at once.
    Game.flags.doorOpened = true;
    var printed = Run ("Face0.DoorClick", "Completed.Tweet");
    Assert.Contains ("sound door_opened.mp3\n", printed);
    Assert.Contains ("text message: You are the 38th person who escaped from this room.\n", printed);
    Assert.Contains ("I am the 38th person who escaped.", printed.Split ('\n') [^2]);
    // Both counters rise: plays to 121 and completions to 38.
    Assert.Equal ("121 38", Count ("play.txt") + " " + Count ("complete.txt"));
    Assert.False (File.Exists ("PlayerPrefs.txt"));
  }

  [Fact]
  public void BannerIsRequestedAndTheCameraLeavesItRoom ()
  {
    Assert.StartsWith ("banner placeholder-ad-unit Banner Bottom\n", output.ToString ());
    // Scaled by 1280, the camera starts 100 up and spans the other 1180, leaving the bottom strip
    // free.
    Assert.Equal (100, Camera.main.rect.y * 1280, 3);
    Assert.Equal (1180, Camera.main.rect.height * 1280, 3);
  }
}
