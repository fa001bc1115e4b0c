// The host's part: builds the objects that the engine's scene would hold, runs frames, and turns the commands read
// on standard input into clicks and key presses (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the whole object tree by hand, then drives it one command at a time: Main feeds each line
/// of standard input to Run, which presses a key, moves the mouse, waits, or clicks the first live
/// button registered under that name. Build and BuildFaces create every component through Add,
/// which fills the component's empty public events, GameObject fields and Text fields and records
/// every Text it makes. Click and RoomClick record buttons by command name. After each command
/// Settle runs frames until the engine has been idle for a second, while Frame prints each text
/// that has held a new value and each newly shown view. The constructor builds everything before
/// Engine.Awake and settles once, so the first command meets a still screen.
/// </summary>
public class Scene
{
  /// <summary>
  /// Maps a command name to its buttons. One name may hold several, as "Title.QuitClick" does for
  /// the title, menu and completed screens, and Run clicks the first one that is active in the
  /// hierarchy and interactable.
  /// </summary>
  readonly Dictionary<string, List<Button>> buttons = new Dictionary<string, List<Button>> ();
  /// <summary>
  /// Holds every Text that Add created, with its print state. Frame walks only this dictionary, so
  /// a Text made any other way is never printed.
  /// </summary>
  readonly Dictionary<Text, Shown> texts = new Dictionary<Text, Shown> ();
  public Room room;
  public SoundButton soundButton;
  Face shownFace;
  /// <summary>
  /// Set by the quit command or by Application.quitting. Main, Settle and the wait loop all stop on
  /// it.
  /// </summary>
  public bool quit;

  /// <summary>
  /// Print state of one Text: value is the last text seen, printed is the last text written out,
  /// and held is the number of frames value has stayed unchanged.
  /// </summary>
  class Shown
  {
    public string value, printed;
    public int held;
  }

  public static void Main ()
  {
    var scene = new Scene ();
    string line;
    // Reads commands until end of input or until something sets quit, so a quit inside the game
    // ends the run even with lines left.
    while (!scene.quit && (line = Console.ReadLine ()) != null) {
      scene.Run (line);
    }
  }

  public Scene ()
  {
    // Reset runs before any object exists, and the quitting handler is attached before Build and
    // Awake, so a quit raised while they run already sets quit.
    Engine.Reset ();
    Application.quitting += () => quit = true;
    Build ();
    // Awake follows Build, so every field that Build and Add assign is already set. Settle then
    // lets start-up fades and texts finish before the first command is read.
    Engine.Awake ();
    Settle ();
  }

  /// <summary>
  /// Runs one command, then frames until a second has passed with no coroutine or tween left (so a fade that the
  /// last one started has ended too) and each new text has been printed.
  /// </summary>
  public void Run (string command)
  {
    // Only quit, key, mouse and wait are keywords. Any other command, spaces included as in
    // "ItemBox.Select 0", is looked up whole as a button name.
    var words = command.Split (' ');
    if (command == "quit") {
      quit = true;
    } else if (words [0] == "key") {
      // Enum.Parse throws on a name that is not a KeyCode.
      Input.down = Enum.Parse<KeyCode> (words [1]);
    } else if (words [0] == "mouse") {
      Input.mousePosition = new Vector3 (float.Parse (words [1]), float.Parse (words [2]), 0);
    } else if (words [0] == "wait") {
      // Seconds become frames at 60 per second: "wait 1" runs 60 frames and "wait 0.5" runs 30.
      // "wait 0" runs none, leaving only the Settle below.
      for (int i = 0; i < float.Parse (words [1]) * 60 && !quit; i++) {
        Frame ();
      }
    } else {
      // An unknown name gives null through ?., and so does a name whose buttons are all hidden or
      // not interactable. Both cases print not clickable.
      var button = buttons.GetValueOrDefault (command)?.FirstOrDefault (b => b.gameObject.activeInHierarchy && b.interactable);
      if (button == null) {
        Console.WriteLine ("not clickable: " + command);
      } else {
        button.onClick.Invoke ();
      }
    }
    // Every command, even one that failed, is followed by Settle, so its output is complete before
    // the next line is read. After quit, Settle returns at once.
    Settle ();
  }

  void Settle ()
  {
    // idle counts frames in a row with Engine.busy false and falls to 0 on any busy frame. The
    // loop ends after 60 such frames with every changed text printed; for example, a fade busy for
    // 30 frames gives at least 90 frames. The busy test runs after each Frame, so it sees the
    // state that frame left.
    for (int idle = 0; !quit && (idle < 60 || texts.Values.Any (s => s.value != s.printed)); idle = Engine.busy ? 0 : idle + 1) {
      Frame ();
    }
  }

  /// <summary>
  /// A text is printed once it has held a new value for a quarter of a second.
  /// </summary>
  void Frame ()
  {
    Engine.Frame ();
    foreach (var text in texts) {
      var shown = text.Value;
      // A change restarts the count, so text that changes every frame, like a message being typed,
      // is printed only once it stops changing.
      if (text.Key.text != shown.value) {
        shown.value = text.Key.text;
        shown.held = 0;
      } else if (++shown.held >= 15 && shown.value != shown.printed) {
        shown.printed = shown.value;
        // Newlines are written as backslash-n so each text stays on one output line, for example
        // "text counter: 120\n37\n30.8％".
        Console.WriteLine ("text {0}: {1}", text.Key.gameObject.name, shown.value.Replace ("\n", "\\n"));
      }
    }
    // A new face is reported only once it is active in the hierarchy, so a face inside a hidden
    // panel waits. shownFace starts null, so the first active face prints.
    var face = room.faces [room.current];
    if (face != shownFace && face.gameObject.activeInHierarchy) {
      shownFace = face;
      Console.WriteLine ("view " + face.gameObject.name);
    }
  }

  GameObject Obj (string name, GameObject parent = null)
  {
    return new GameObject (name, parent);
  }

  /// <summary>
  /// Adds a component, with its empty events and, named after their fields, the objects and texts it holds.
  /// </summary>
  T Add<T> (GameObject gameObject) where T : Component
  {
    return (T)Add (gameObject, typeof(T));
  }

  Component Add (GameObject gameObject, Type type)
  {
    var component = gameObject.AddComponent (type);
    var text = component as Text;
    if (text != null) {
      // value and printed both start at the initial text, so only later changes are printed.
      texts [text] = new Shown { value = text.text, printed = text.text };
    }
    // GetFields sees public fields only. A field that already holds a value is left alone.
    foreach (var field in type.GetFields ()) {
      if (field.GetValue (component) != null) {
        continue;
      }
      if (field.FieldType == typeof(UnityEvent)) {
        // Empty events let Build call AddListener on them without a null check.
        field.SetValue (component, new UnityEvent ());
      } else if (field.FieldType == typeof(GameObject)) {
        // A GameObject field gets a child named after the field. BuildFaces later finds click
        // targets by that field.
        field.SetValue (component, Obj (field.Name, gameObject));
      } else if (field.FieldType == typeof(Text)) {
        // A Text field gets a child holding a Text, made through Add so it is registered and
        // printed under the field's name; Menu's resume field prints as "text resume: Resume
        // Game".
        field.SetValue (component, Add<Text> (Obj (field.Name, gameObject)));
      }
    }
    return component;
  }

  Fade Panel (string name, GameObject parent)
  {
    var gameObject = Obj (name, parent);
    Add<CanvasGroup> (gameObject);
    return Add<Fade> (gameObject);
  }

  Fade ImageFade (GameObject gameObject)
  {
    Add<Image> (gameObject);
    return Add<Fade> (gameObject);
  }

  Button Click (string name, GameObject on, Action click)
  {
    // Each call adds its own Button, even on an object that already has one. The language panel
    // carries three, told apart only by name.
    var button = Add<Button> (on);
    button.onClick.AddListener (click);
    if (!buttons.ContainsKey (name)) {
      buttons [name] = new List<Button> ();
    }
    buttons [name].Add (button);
    return button;
  }

  void RoomClick (string name, GameObject on, Action click, bool item = false)
  {
    // The button calls rect.Click, which raises rect.click, so every room click passes through the
    // RoomRect. item marks the clicks that come from item close-ups.
    var rect = Add<RoomRect> (on);
    rect.item = item;
    rect.click.AddListener (click);
    Click (name, on, rect.Click);
  }

  void Build ()
  {
    Add<Camera> (Obj ("Camera"));
    var display = Add<Display> (Obj ("Display"));
    display.canvas = Add<Canvas> (display.gameObject);
    var sounds = Obj ("Sounds");
    Add<AudioSource> (sounds);
    // Each clip carries only its name, which the sound lines show, as in "sound get.mp3".
    string[] clips = {"burn.mp3", "button.mp3", "chemical_light.mp3", "cover_open.mp3", "door_opened.mp3", "drawer.mp3", "floor_cover.mp3", "get.mp3", "key_open.mp3", "light.mp3", "pour.mp3", "refrigerator.mp3", "screw.mp3", "wallcover.mp3"};
    Add<Sounds> (sounds).clips = clips.Select (n => new AudioClip { name = n }).ToArray ();
    Add<AdmobManager> (Obj ("Admob")).adUnitId = "placeholder-ad-unit";
    var main = Add<Main> (Obj ("Main"));

    var titleObject = Obj ("Title");
    Add<CanvasGroup> (titleObject);
    var title = Add<Title> (titleObject);
    title.language = Panel ("Language", titleObject);
    Click ("Title.JpnClick", title.language.gameObject, title.JpnClick);
    Click ("Title.EngClick", title.language.gameObject, title.EngClick);
    Click ("Title.QuitClick", title.language.gameObject, title.QuitClick);
    title.newOrLoad = Panel ("NewOrLoad", titleObject);
    title.newButton = Click ("Title.NewGame", Obj ("newButton", title.newOrLoad.gameObject), title.NewGame);
    title.loadButton = Click ("Title.LoadGame", Obj ("loadButton", title.newOrLoad.gameObject), title.LoadGame);
    // newGame and loadGame were made by Add as children of the title object. These two lines move
    // them under their buttons.
    title.newGame.gameObject.parent = title.newButton.gameObject;
    title.loadGame.gameObject.parent = title.loadButton.gameObject;

    // Play and Completed have no parent, so they stand beside the title rather than inside it.
    var play = Panel ("Play", null);
    room = Add<Room> (Obj ("Room", play.gameObject));
    room.faces = new Face[16];
    // back gives, per face, the face it returns to: -1 for the ring faces 0 to 4; face 15 goes
    // back to 4 and face 12 goes back to 11.
    int[] back = {-1, -1, -1, -1, -1, 0, 0, 1, 1, 2, 2, 2, 11, 3, 4, 4};
    for (int i = 0; i < 16; i++) {
      // Each face's type is found by name, Face0 to Face15, in Assembly-CSharp.
      room.faces [i] = (Face)Add (Obj ("Face" + i, room.gameObject), Type.GetType ("Face" + i + ", Assembly-CSharp"));
      // Faces 0 to 4 form a ring: face 4 has right (4+1)%5 = 0, and face 0 has left (0+4)%5 = 4.
      // All other faces get -1 for both.
      room.faces [i].right = i < 5 ? (i + 1) % 5 : -1;
      room.faces [i].left = i < 5 ? (i + 4) % 5 : -1;
      room.faces [i].back = back [i];
    }
    room.right = ImageFade (Obj ("right", room.gameObject));
    room.left = ImageFade (Obj ("left", room.gameObject));
    room.back = ImageFade (Obj ("back", room.gameObject));
    Click ("Room.RightClick", room.right.gameObject, room.RightClick);
    Click ("Room.LeftClick", room.left.gameObject, room.LeftClick);
    Click ("Room.BackClick", room.back.gameObject, room.BackClick);
    var messageBox = Obj ("MessageBox", room.gameObject);
    Add<Text> (messageBox);
    // The Text on the same object makes the message lines print as "text MessageBox".
    room.messageBox = Add<MessageBox> (messageBox);
    room.menu = Panel ("Menu", room.gameObject);
    var menu = Add<Menu> (room.menu.gameObject);
    // Menu's resume object fades the menu out. Its quit object reuses the title's quit handler
    // under the same name.
    Click ("Menu.FadeOut", menu.resume.gameObject, room.menu.FadeOut);
    Click ("Title.QuitClick", menu.quit.gameObject, title.QuitClick);
    BuildFaces ();

    var itemBox = Add<ItemBox> (Obj ("ItemBox", play.gameObject));
    itemBox.rect = itemBox.GetComponent<RectTransform> ();
    itemBox.units = new ItemSmallUnit[25];
    for (int i = 0; i < 25; i++) {
      // The index is copied on each pass so each lambda keeps its own value; capturing i would
      // hand every slot the value 25.
      int id = i;
      itemBox.units [i] = Add<ItemSmallUnit> (Obj ("ItemSmallUnit" + i, itemBox.gameObject));
      itemBox.units [i].select = ImageFade (Obj ("select", itemBox.units [i].gameObject));
      Click ("ItemBox.Select " + i, itemBox.units [i].gameObject, () => itemBox.Select (id));
    }
    Click ("ItemBox.OpenClose", itemBox.gameObject, itemBox.OpenClose);
    Click ("ItemBox.AboutClick", itemBox.gameObject, itemBox.AboutClick);
    itemBox.about = Panel ("ItemAbout", play.gameObject);
    var itemAbout = Add<ItemAbout> (itemBox.about.gameObject);
    itemAbout.units = new ItemLargeUnit[25];
    for (int i = 0; i < 25; i++) {
      // A slot uses ItemLargeUnitN when that type exists. Otherwise slots 10 and 12 are test tubes
      // and the rest are plain ItemLargeUnit.
      var type = Type.GetType ("ItemLargeUnit" + i + ", Assembly-CSharp") ?? (i == 10 || i == 12 ? typeof(ItemLargeUnitTestTube) : typeof(ItemLargeUnit));
      var unit = itemAbout.units [i] = (ItemLargeUnit)Add (Obj ("Item" + i, itemAbout.gameObject), type);
      if (type == typeof(ItemLargeUnit)) {
        // Only plain units get names here, built from the index; slot 3 becomes "Item 3".
        unit.jpn = "アイテム" + i;
        unit.eng = "Item " + i;
      }
      if (unit is ItemLargeUnitTestTube) {
        ((ItemLargeUnitTestTube)unit).id = i;
      }
      RoomClick ("Item" + i + ".Click", unit.gameObject, unit.Click, true);
    }
    // The cast throws unless slot 18 found ItemLargeUnit18 above.
    var battery = (ItemLargeUnit18)itemAbout.units [18];
    RoomClick ("Item18.BatteryClick", battery.battery, battery.BatteryClick, true);
    soundButton = Add<SoundButton> (Obj ("SoundButton", play.gameObject));
    Click ("SoundButton.Click", soundButton.gameObject, soundButton.Click);
    soundButton.slash.SetActive (false);

    var complete = Panel ("Completed", null);
    var completed = Add<Completed> (complete.gameObject);
    completed.tweetButton = Click ("Completed.Tweet", Obj ("tweetButton", complete.gameObject), completed.Tweet);
    // Starts not interactable, so Run reports Completed.Tweet as not clickable until the button is
    // made interactable again.
    completed.tweetButton.interactable = false;
    Click ("Title.QuitClick", completed.quit.gameObject, title.QuitClick);

    main.title = title;
    main.play = play;
    main.complete = complete;
    main.itemBox = itemBox;
    ((Face0)room.faces [0]).play = complete;
    // Fade chain: leaving the language panel shows new/load, and leaving new/load shows the
    // language panel again. The title's fade-out shows Play, and Play's fade-in moves the room to
    // face 0.
    title.language.finishFadeOut.AddListener (title.newOrLoad.FadeIn);
    title.newOrLoad.finishFadeOut.AddListener (title.language.FadeIn);
    title.finishFadeOut.AddListener (play.FadeIn);
    play.finishFadeIn.AddListener (() => room.Move (0));
  }

  /// <summary>
  /// Each Click handler of a view gets a button through a RoomRect, on the object that the handler names if the view
  /// has one, else on the view itself.
  /// </summary>
  void BuildFaces ()
  {
    var face5 = (Face5)room.faces [5];
    face5.units = new DoorSymbolUnit[4];
    for (int i = 0; i < 4; i++) {
      var unit = face5.units [i] = Add<DoorSymbolUnit> (Obj ("Symbol" + i, face5.gameObject));
      unit.face5 = face5;
      unit.symbols = Enumerable.Range (0, 4).Select (n => Obj ("symbol" + n, unit.gameObject)).ToArray ();
      RoomClick ("Symbol" + i + ".Click", unit.gameObject, unit.Click);
    }
    Add<CanvasGroup> (room.faces [8].gameObject);
    var face10 = (Face10)room.faces [10];
    face10.display = Panel ("display", face10.gameObject);
    face10.cursor = (RectTransform)Obj ("cursor", face10.gameObject).transform;
    // Cells on the display get buttons and Face10's handlers. The copies under minScreenA get
    // neither.
    face10.units = Cells ("Cell", face10.display.gameObject, face10);
    face10.minUnits = Cells ("MinCell", face10.minScreenA, null);
    Click ("Face10.CloseDisplay", face10.display.gameObject, face10.CloseDisplay);
    var face12 = (Face12)room.faces [12];
    // face12.display is the child that Add made for a GameObject field. The Text put on it prints
    // as "text display".
    Add<Text> (face12.display);
    face12.buttonWindow = Panel ("buttonWindow", face12.gameObject);
    // Makes twelve key buttons named like "Face12.Input 4" and "Face12.Input e". Each foreach pass
    // has its own key, so every lambda sends its own character.
    foreach (var key in "0123456789de") {
      Click ("Face12.Input " + key, face12.buttonWindow.gameObject, () => face12.Input (key.ToString ()));
    }
    var face13 = (Face13)room.faces [13];
    Add<CanvasGroup> (face13.waxMelted);
    Add<CanvasGroup> (face13.key);
    Add<CanvasGroup> (((Face14)room.faces [14]).nacl);

    foreach (var face in room.faces) {
      var type = face.GetType ();
      // DeclaredOnly binds only methods written on the face's own type, not inherited ones.
      foreach (var method in type.GetMethods (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
        if (method.Name.EndsWith ("Click") || method.Name == "MatchClcik") {
          // Dropping the last five characters gives the target field, matched ignoring case:
          // WaxBeakerClick looks for waxBeaker, and MatchClcik looks for Match.
          var field = type.GetField (method.Name.Substring (0, method.Name.Length - 5), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
          // Without a GameObject field of that name, the button sits on the face itself.
          var on = field != null && field.FieldType == typeof(GameObject) ? (GameObject)field.GetValue (face) : face.gameObject;
          // CreateDelegate throws for a method with parameters or a return value. The command name
          // is the type and the method, as in "Face4.WaxBeakerClick".
          RoomClick (type.Name + "." + method.Name, on, (Action)method.CreateDelegate (typeof(Action), face));
        }
      }
    }
  }

  DisplayElementUnit[] Cells (string name, GameObject parent, Face10 face10)
  {
    var cells = new DisplayElementUnit[8];
    for (int i = 0; i < 8; i++) {
      var cell = cells [i] = Add<DisplayElementUnit> (Obj (name + i, parent));
      cell.colors = Enumerable.Range (0, 3).Select (n => Obj ("color" + n, cell.gameObject)).ToArray ();
      // Only cells given a Face10 are wired and clickable, under names like "Cell0.Click".
      if (face10 != null) {
        cell.check.AddListener (face10.Check);
        cell.displayRectClick.AddListener (face10.DisplayRectClick);
        Click (name + i + ".Click", cell.gameObject, cell.Click);
      }
    }
    return cells;
  }
}
