/*
 * Checks single rules directly: saved flags, the counter rate, rank suffixes, message typing, item
 * selection, animation locks and the conditions of each puzzle. Most tests start a game, set flags
 * or items directly through Game and Give, and compare the output of Run. Frames steps the engine
 * without Scene, so it prints nothing and does not settle, which lets the typing test read the
 * text after an exact number of frames.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
  [Fact]
  public void FlagsAreSavedAtOnceAndOnlyAStoredOneReadsAsTrue ()
  {
    // Setting a flag on a fresh Flags stores it at once, as the later Load shows. A flag never set
    // reads false.
    new Flags ().doorOpened = true;
    var loaded = new Flags ();
    loaded.Load ();
    Assert.True (loaded.doorOpened);
    Assert.False (loaded.freezed);
    // Only the stored value 1 reads as true; 2 reads as false.
    File.WriteAllText ("PlayerPrefs.txt", File.ReadAllText ("PlayerPrefs.txt").Replace ("DOOR_OPENED=1", "DOOR_OPENED=2"));
    loaded.Load ();
    Assert.False (loaded.doorOpened);
  }

  [Fact]
  public void RateIsRoundedDown ()
  {
    // 2 of 3 is 66.66…%. The shown 66.6 proves the rate is cut, not rounded to 66.7.
    File.WriteAllText (Path.Combine (counts, "play.txt"), "3");
    File.WriteAllText (Path.Combine (counts, "complete.txt"), "2");
    NewRun ();
    Assert.Contains ("text counter: 3\\n2\\n66.6％\n", output.ToString ());
  }

  [Fact]
  public void RankTakesItsOrdinalSuffixOrTheJapaneseForm ()
  {
    NewGame ();
    // 11, 12, 13 and 112 take th, while 1 and 21 take st.
    foreach (var (rank, suffix) in new[] {(1, "st"), (2, "nd"), (3, "rd"), (11, "th"), (12, "th"), (13, "th"), (21, "st"), (112, "th")}) {
      Assert.Contains ("text message: You are the " + rank + suffix + " person", Complete (rank));
    }
    Game.language = "jpn";
    Assert.Contains ("text message: あなたは5人目の脱出者です。", Complete (5));
  }

  string Complete (int rank)
  {
    // With rank - 1 earlier completions stored, completing makes this player that rank. wait 0
    // runs no frames but still settles.
    File.WriteAllText (Path.Combine (counts, "complete.txt"), (rank - 1).ToString ());
    Game.complete ();
    return Run ("wait 0");
  }

  [Fact]
  public void MessageTypesAtItsLanguagesPaceIgnoresEmptyOrRepeatedAndClears ()
  {
    NewGame ("Jpn");
    var text = Game.messageBox.GetComponent<Text> ();
    // Japanese shows one character after four frames and two after five.
    Game.messageBox.Show ("あいう", "abc");
    Frames (4);
    Assert.Equal ("あ", text.text);
    Frames (1);
    // A repeated message and an empty one change nothing; typing goes on from where it was.
    Game.messageBox.Show ("あいう", "abc");
    Game.messageBox.Show (string.Empty, string.Empty);
    Assert.Equal ("あい", text.text);
    // 145 more frames show the whole text, and 20 after that clear it.
    Frames (5 + 140);
    Assert.Equal ("あいう", text.text);
    Frames (20);
    Assert.Equal (string.Empty, text.text);
    Game.language = "eng";
    Game.messageBox.Show ("あいう", "abc");
    // English types faster: two characters after two frames.
    Frames (2);
    Assert.Equal ("ab", text.text);
  }

  [Fact]
  public void ItemBoxSelectsUnselectsAndDropsTheSelectionOfAUsedItem ()
  {
    NewGame ();
    Give (0, 5);
    Run ("ItemBox.Select 5");
    // Using another item keeps the selection. Using the selected one drops it, hides its slot and
    // marks it used.
    Game.itemBox.UseItem (0);
    Assert.True (Game.itemBox.ItemSelected (5));
    Game.itemBox.UseItem (5);
    Assert.False (Game.itemBox.ItemSelected (5));
    Assert.False (Game.itemBox.units [5].gameObject.activeSelf);
    Assert.True (Game.flags.useItem [5]);
  }

  [Fact]
  public void RoomClicksAndArrowsAreLockedWhileAnAnimationPlays ()
  {
    NewGame ();
    // While the animation lock is on, the arrow is not clickable and a room click prints nothing.
    Game.room.StartAnime ();
    Assert.Equal ("not clickable: Room.RightClick\n", Run ("Room.RightClick", "Face0.SwitchClick"));
    Game.room.EndAnime ();
    Assert.Equal ("view Face6\n", Run ("Face0.SwitchClick"));
  }

  [Fact]
  public void DoorSymbolsNeedBothItemsAndTheOrder3102 ()
  {
    NewGame ();
    var symbols = new[] {"Symbol0.Click", "Symbol0.Click", "Symbol0.Click", "Symbol1.Click", "Symbol3.Click", "Symbol3.Click"};
    var cycle = new[] {"Symbol3.Click", "Symbol3.Click", "Symbol3.Click", "Symbol3.Click"};
    Run ("Face0.PassClick");
    // The symbol clicks alone, with neither item, do not open the lock.
    Assert.DoesNotContain ("key_open", Run (symbols));
    // cycle is re-run after each item so the check is made again. key_open sounds only with both
    // 11 and 13.
    Give (11);
    Assert.DoesNotContain ("key_open", Run (cycle));
    Give (13);
    Assert.Contains ("key_open", Run (cycle));
    Assert.True (Game.flags.doorOpened);
  }

  [Fact]
  public void NumberLockNeedsTheAcidPowerAndFourDigits ()
  {
    NewGame ();
    Give (7, 16);
    // Walks to the number lock, opens its cover with item 16 and types keys. Without hclAdded the
    // drawer stays locked.
    Run ("Room.RightClick", "Room.RightClick", "Face2.DrawerClick", "Face11.LockRectClick", "Face12.CoverRectClick",
      "ItemBox.Select 16", "Face12.CoverOpenClick", "Face12.ButtonRectClick",
      "Face12.Input 4", "Face12.Input 8", "Face12.Input 1", "Face12.Input 8", "Face12.Input e", "Face12.Input 9");
    Assert.False (Game.flags.drawerBUnlocked);
    // Sound lines are removed so only the display text is compared.
    Assert.Equal ("text display: 481_\n", Run ("Face12.Input d").Replace ("sound button.mp3\n", ""));
    Game.flags.hclAdded = true;
    Assert.Contains ("You unlocked it.", Run ("Face12.Input 8", "Face12.Input e"));
    // Taking the battery makes drawer B give its battery message.
    Assert.Contains ("key_open", Run ("Face12.BatteryClick", "Room.BackClick"));
    Assert.Contains ("because the battery was taken out.", Run ("Face11.DrawerBClick"));
    // With the battery dead, the lemon, item 7, connected in its place still opens the buttons.
    Game.flags.batteryDied = true;
    Run ("Face11.LockRectClick", "Face12.CoverRectClick", "ItemBox.Select 16", "Face12.CoverOpenClick");
    Assert.Contains ("The battry died.", Run ("Face12.ButtonRectClick"));
    Run ("Face12.BatteryClick", "ItemBox.Select 7");
    Assert.Contains ("You connected the lemon.", Run ("Face12.CoverOpenClick", "Face12.ButtonRectClick"));
    Assert.True (((Face12)Game.room.faces [12]).buttonWindow.gameObject.activeSelf);
  }

  [Fact]
  public void PcCodeNeedsTheMouseWithItsBattery ()
  {
    NewGame ();
    Give (17);
    // The same eight cell clicks fail without the mouse, fail again without its battery, and
    // switch the screen with both.
    var code = new[] {"Cell0.Click", "Cell1.Click", "Cell4.Click", "Cell4.Click", "Cell5.Click", "Cell6.Click", "Cell7.Click", "Cell7.Click"};
    Run ("Room.RightClick", "Room.RightClick", "Face2.PCClick", "Face10.PCClick");
    Assert.Contains ("you can't operate it.", Run (code));
    Run ("ItemBox.Select 17");
    Assert.Contains ("The mouse doesn't work.", Run (code));
    Give (18);
    Run ("ItemBox.Select 18");
    Assert.Contains ("The screen switched.", Run (code));
    Assert.True (Game.flags.safeUnlocked);
  }

  [Fact]
  public void IceKeyOpensTheCupboardOnlyBeforeTheIceMelts ()
  {
    NewGame ();
    Give (4);
    // The cupboard on Face15 is locked until ice key 4 is used, and locked again once the ice has
    // melted.
    Assert.Contains ("It's locked.", Run ("Room.LeftClick", "Face4.CupRectAClick", "Face15.RectClick"));
    Assert.Contains ("The ice fits perfectly.", Run ("ItemBox.Select 4", "Face15.RectClick"));
    Run ("Face15.RectClick");
    Assert.True (((Face15)Game.room.faces [15]).doorOpened.activeSelf);
    Game.flags.iceMelted = true;
    Assert.Contains ("It's locked.", Run ("Face15.DoorOpenedClick", "Face15.RectClick"));
  }

  [Fact]
  public void DarkRoomShowsTheTestTubeOnlyByTheChemicalLight ()
  {
    NewGame ();
    Assert.Contains ("So dark that you can't see.", Run ("Face0.SwitchClick", "Face6.LightSwitchClick", "Face6.DarkClick"));
    // In the dark, the reagent and back buttons are not clickable.
    Assert.Equal ("not clickable: Face6.ReagentClick\nnot clickable: Room.BackClick\n", Run ("Face6.ReagentClick", "Room.BackClick"));
    Give (22);
    // With the chemical light, item 22, selected, the test tube can be taken.
    Run ("ItemBox.Select 22", "Face6.DarkClick");
    Assert.Contains ("You got a test tube.", Run ("Face6.ReagentClick"));
  }

  [Fact]
  public void BurnerLightsOnlyWithBeakerAndBurnerPlaced ()
  {
    NewGame ();
    Give (0, 8, 24);
    // Item 24 alone on the burner only describes it. With beaker 0 and then burner 8 placed, it
    // lights and melts the wax.
    Assert.Contains ("There are a gas tap and a tripod.", Run ("Room.LeftClick", "Room.LeftClick", "Face3.GasClick", "ItemBox.Select 24", "Face13.RectClick"));
    Run ("ItemBox.Select 0", "Face13.RectClick", "ItemBox.Select 24", "Face13.RectClick");
    Assert.False (Game.flags.waxMelted);
    Run ("ItemBox.Select 8", "Face13.RectClick", "ItemBox.Select 24");
    Assert.Contains ("You lighted the burner.", Run ("Face13.RectClick"));
    Assert.True (Game.flags.waxMelted);
  }

  /// <summary>
  /// Runs engine frames only, skipping Scene.Frame, so no text or view line is printed.
  /// </summary>
  static void Frames (int count)
  {
    for (int i = 0; i < count; i++) {
      Engine.Frame ();
    }
  }
}
