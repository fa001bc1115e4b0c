using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Runs the game through example's scene, as the README starts it: the counter stand-in holds 120 plays and 37
/// escapes, there is no saved game, and everything printed (standard error too) is kept in output.
/// </summary>
public abstract class GameTest
{
  protected static readonly string counts = Path.GetFullPath ("counts");
  protected static readonly int port;
  protected static HttpListener server;
  protected readonly StringWriter output = new StringWriter ();
  protected Scene scene;

  static GameTest ()
  {
    var free = new TcpListener (IPAddress.Loopback, 0);
    free.Start ();
    port = ((IPEndPoint)free.LocalEndpoint).Port;
    free.Stop ();
    server = Counter.Serve (counts, port);
    Environment.SetEnvironmentVariable ("http_proxy", "http://localhost:" + port);
  }

  protected GameTest ()
  {
    Console.SetOut (output);
    Console.SetError (output);
    File.WriteAllText (Path.Combine (counts, "play.txt"), "120");
    File.WriteAllText (Path.Combine (counts, "complete.txt"), "37");
    PlayerPrefs.DeleteAll ();
    NewRun ();
  }

  /// <summary>
  /// Starts the game again as a new run would: the game's statics start afresh, the saved game stays.
  /// </summary>
  protected void NewRun ()
  {
    Game.messageBox = null;
    Game.room = null;
    Game.itemBox = null;
    Game.itemAbout = null;
    Game.audioSource = null;
    Game.complete = null;
    Game.language = "jpn";
    Game.mute = false;
    Game.roomClickable = true;
    Game.flags = new Flags ();
    Sounds.ids.Clear ();
    scene = new Scene ();
  }

  /// <summary>
  /// Types the commands and returns what they printed.
  /// </summary>
  protected string Run (params string[] commands)
  {
    int start = output.ToString ().Length;
    foreach (var command in commands) {
      scene.Run (command);
    }
    return output.ToString ().Substring (start);
  }

  protected string NewGame (string language = "Eng")
  {
    return Run ("Title." + language + "Click", "Title.NewGame");
  }

  /// <summary>
  /// Puts items in the item box as the room hands them out.
  /// </summary>
  protected static void Give (params int[] ids)
  {
    foreach (int id in ids) {
      Game.itemBox.GetItem (id, string.Empty, string.Empty, true);
    }
  }

  protected static string Count (string name)
  {
    return File.ReadAllText (Path.Combine (counts, name));
  }
}
