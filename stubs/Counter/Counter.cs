// Stand-in for the play counter server that Title.cs and Completed.cs call. It takes requests as an HTTP proxy
// receives them, for any host: a GET serves the count in the file named by the last part of the path (play.txt,
// complete.txt; a missing file reads as 0), and a POST to counter.php with command=play or command=complete adds one
// to that file. Usage: Counter DATA_FOLDER (port 8089).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web;

public static class Counter
{
  public const int Port = 8089;
  static readonly object gate = new object ();

  public static void Main (string[] args)
  {
    Serve (args [0], Port);
    Console.WriteLine ("counter listening on port {0}, counts in {1}", Port, args [0]);
    Thread.Sleep (Timeout.Infinite);
  }

  public static HttpListener Serve (string folder, int port)
  {
    Directory.CreateDirectory (folder);
    var listener = new HttpListener ();
    listener.Prefixes.Add ("http://+:" + port + "/");
    listener.Start ();
    new Thread (() => {
      while (listener.IsListening) {
        try {
          Answer (listener.GetContext (), folder);
        } catch (Exception) {
        }
      }
    }) { IsBackground = true }.Start ();
    return listener;
  }

  static void Answer (HttpListenerContext context, string folder)
  {
    var request = context.Request;
    string name = request.Url.Segments.Last (), body;
    lock (gate) {
      if (name == "counter.php" && request.HttpMethod == "POST") {
        var command = HttpUtility.ParseQueryString (new StreamReader (request.InputStream).ReadToEnd ()) ["command"];
        if (command != "play" && command != "complete") {
          context.Response.StatusCode = 400;
          context.Response.Close ();
          return;
        }
        name = command + ".txt";
        body = (int.Parse (Read (folder, name)) + 1).ToString ();
        File.WriteAllText (Path.Combine (folder, name), body);
      } else {
        body = Read (folder, name);
      }
    }
    var bytes = System.Text.Encoding.UTF8.GetBytes (body);
    context.Response.OutputStream.Write (bytes, 0, bytes.Length);
    context.Response.Close ();
  }

  static string Read (string folder, string name)
  {
    var path = Path.Combine (folder, name);
    return File.Exists (path) ? File.ReadAllText (path).Trim () : "0";
  }
}
