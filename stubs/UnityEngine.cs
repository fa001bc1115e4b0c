// Stand-in for the game engine (namespaces UnityEngine, UnityEngine.UI, UnityEngine.Events): only the members that
// src/, stubs/ and example/ call. Engine runs the frame loop on game time; PlayerPrefs keeps its values in a file;
// WWW makes real HTTP requests. Nothing is drawn: sound, URL and quit are printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
  public class GameObject
  {
    public string name;
    public GameObject parent;
    public Transform transform;
    readonly List<Component> components = new List<Component> ();
    bool active = true;

    public GameObject (string name, GameObject parent = null)
    {
      this.name = name;
      this.parent = parent;
      transform = AddComponent<RectTransform> ();
    }

    public bool activeSelf { get { return active; } }

    public bool activeInHierarchy { get { return active && (parent == null || parent.activeInHierarchy); } }

    public void SetActive (bool value)
    {
      active = value;
    }

    public T GetComponent<T> () where T : class
    {
      return components.OfType<T> ().FirstOrDefault ();
    }

    public T AddComponent<T> () where T : Component
    {
      return (T)AddComponent (typeof(T));
    }

    public Component AddComponent (Type type)
    {
      var component = (Component)Activator.CreateInstance (type);
      component.gameObject = this;
      components.Add (component);
      Engine.Register (component as MonoBehaviour);
      return component;
    }

    /// <summary>
    /// Calls the method of that name on every component that has one.
    /// </summary>
    public void SendMessage (string methodName, object value)
    {
      foreach (var component in components.ToArray ()) {
        var method = component.GetType ().GetMethod (methodName);
        if (method != null) {
          Engine.Try (() => method.Invoke (component, new[] { value }));
        }
      }
    }
  }

  public class Component
  {
    public GameObject gameObject;

    public Transform transform { get { return gameObject.transform; } }

    public T GetComponent<T> () where T : class
    {
      return gameObject.GetComponent<T> ();
    }
  }

  /// <summary>
  /// Nothing has a place on screen here, so every transform is the identity.
  /// </summary>
  public class Transform : Component
  {
    public Vector3 InverseTransformPoint (Vector3 position)
    {
      return position;
    }
  }

  public class RectTransform : Transform
  {
    public Vector2 anchoredPosition;
  }

  public class MonoBehaviour : Component
  {
    internal bool started;

    public Coroutine StartCoroutine (IEnumerator routine)
    {
      var coroutine = new Coroutine { routine = routine };
      Engine.Step (coroutine);
      return coroutine;
    }

    public void StopCoroutine (Coroutine routine)
    {
      routine.stopped = true;
      Engine.coroutines.Remove (routine);
    }
  }

  public sealed class Coroutine
  {
    internal IEnumerator routine;
    internal double wake;
    internal bool stopped;
  }

  public class WaitForSeconds
  {
    internal readonly float seconds;

    public WaitForSeconds (float seconds)
    {
      this.seconds = seconds;
    }
  }

  /// <summary>
  /// The engine's frame loop. Awake runs for every object active when the scene is built; each frame, every
  /// behaviour active at its start gets Start once and then Update, in the order they were created; then the
  /// coroutines that are due resume. A frame is 1/60 s of game time. An exception is printed and the game goes on.
  /// </summary>
  public static class Engine
  {
    public const double deltaTime = 1.0 / 60;
    static int frame;
    static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
    internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
    static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

    static double time { get { return frame * deltaTime; } }

    public static bool busy { get { return coroutines.Count > 0; } }

    public static void Reset ()
    {
      behaviours.Clear ();
      coroutines.Clear ();
      frame = 0;
    }

    internal static void Register (MonoBehaviour behaviour)
    {
      if (behaviour != null) {
        behaviours.Add (behaviour);
      }
    }

    public static void Awake ()
    {
      foreach (var behaviour in behaviours.Where (b => b.gameObject.activeInHierarchy).ToArray ()) {
        Call (behaviour, "Awake");
      }
    }

    public static void Frame ()
    {
      frame++;
      foreach (var behaviour in behaviours.Where (b => b.gameObject.activeInHierarchy).ToArray ()) {
        if (!behaviour.gameObject.activeInHierarchy) {
          continue;
        }
        if (!behaviour.started) {
          behaviour.started = true;
          Call (behaviour, "Start");
        }
        Call (behaviour, "Update");
      }
      foreach (var coroutine in coroutines.Where (c => c.wake <= time).ToArray ()) {
        Step (coroutine);
      }
      Input.down = KeyCode.None;
    }

    /// <summary>
    /// Runs a coroutine to its next yield: WaitForSeconds resumes it once that much game time has passed,
    /// anything else (null, a finished WWW) in the next frame.
    /// </summary>
    internal static void Step (Coroutine coroutine)
    {
      coroutines.Remove (coroutine);
      bool more = false;
      Try (() => more = coroutine.routine.MoveNext ());
      if (more && !coroutine.stopped) {
        var wait = coroutine.routine.Current as WaitForSeconds;
        coroutine.wake = time + (wait != null ? wait.seconds : deltaTime / 2);
        coroutines.Add (coroutine);
      }
    }

    static void Call (MonoBehaviour behaviour, string name)
    {
      var key = (behaviour.GetType (), name);
      MethodInfo method;
      if (!methods.TryGetValue (key, out method)) {
        methods [key] = method = key.Item1.GetMethod (name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
      }
      if (method != null) {
        Try (() => method.Invoke (behaviour, null));
      }
    }

    internal static void Try (Action action)
    {
      try {
        action ();
      } catch (Exception e) {
        Console.Error.WriteLine (e is TargetInvocationException ? e.InnerException : e);
      }
    }
  }

  public class Camera : Component
  {
    public static Camera main;
    public Rect rect = new Rect (0, 0, 1, 1);

    public Camera ()
    {
      main = this;
    }

    public Vector3 ScreenToWorldPoint (Vector3 position)
    {
      return position;
    }
  }

  public class Canvas : Component
  {
  }

  public class CanvasGroup : Component
  {
    public float alpha = 1;
    public bool blocksRaycasts = true;
  }

  public class AudioClip
  {
    public string name;
  }

  public class AudioSource : Component
  {
    public void PlayOneShot (AudioClip clip)
    {
      Console.WriteLine ("sound " + clip.name);
    }
  }

  /// <summary>
  /// The screen is 720 x 1280 pixels at 320 dpi.
  /// </summary>
  public static class Screen
  {
    public static int height = 1280;
    public static float dpi = 320;
  }

  public enum KeyCode
  {
    None,
    Escape
  }

  public static class Input
  {
    /// <summary>
    /// The key that is down in this frame.
    /// </summary>
    public static KeyCode down;
    public static Vector3 mousePosition;

    public static bool GetKeyDown (KeyCode key)
    {
      return key == down;
    }
  }

  public static class Application
  {
    public static event Action quitting;

    public static void Quit ()
    {
      Console.WriteLine ("quit");
      quitting?.Invoke ();
    }

    public static void OpenURL (string url)
    {
      Console.WriteLine ("url " + url);
    }
  }

  /// <summary>
  /// Kept in PlayerPrefs.txt in the working folder, a key=value a line, so a saved game is there in the next run.
  /// </summary>
  public static class PlayerPrefs
  {
    const string file = "PlayerPrefs.txt";

    static Dictionary<string, int> Read ()
    {
      return File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1])) : new Dictionary<string, int> ();
    }

    public static int GetInt (string key, int defaultValue)
    {
      int value;
      return Read ().TryGetValue (key, out value) ? value : defaultValue;
    }

    public static void SetInt (string key, int value)
    {
      var values = Read ();
      values [key] = value;
      File.WriteAllLines (file, values.Select (p => p.Key + "=" + p.Value));
    }

    public static void DeleteAll ()
    {
      File.Delete (file);
    }
  }

  /// <summary>
  /// The request is made when it is created and is done by the next frame; on an error, error says what went wrong
  /// (null when there was none) and text is what the server answered, if anything.
  /// </summary>
  public class WWW
  {
    static readonly HttpClient client = new HttpClient ();
    public readonly string text = string.Empty, error;

    public WWW (string url, WWWForm form = null)
    {
      try {
        var response = form == null ? client.GetAsync (url).Result : client.PostAsync (url, new FormUrlEncodedContent (form.fields)).Result;
        text = response.Content.ReadAsStringAsync ().Result;
        if (!response.IsSuccessStatusCode) {
          error = (int)response.StatusCode + " " + response.ReasonPhrase;
        }
      } catch (AggregateException e) {
        error = e.InnerException.Message;
      }
    }
  }

  public class WWWForm
  {
    internal readonly Dictionary<string, string> fields = new Dictionary<string, string> ();

    public void AddField (string fieldName, string value)
    {
      fields [fieldName] = value;
    }
  }

  [AttributeUsage (AttributeTargets.Field)]
  public class MultilineAttribute : Attribute
  {
  }

  public static class Mathf
  {
    public static float Floor (float f)
    {
      return (float)Math.Floor (f);
    }
  }

  public struct Vector2
  {
    public float x, y;

    public Vector2 (float x, float y)
    {
      this.x = x;
      this.y = y;
    }

    public static implicit operator Vector2 (Vector3 v)
    {
      return new Vector2 (v.x, v.y);
    }
  }

  public struct Vector3
  {
    public float x, y, z;

    public Vector3 (float x, float y, float z)
    {
      this.x = x;
      this.y = y;
      this.z = z;
    }
  }

  public struct Color
  {
    public float r, g, b, a;

    public Color (float r, float g, float b, float a)
    {
      this.r = r;
      this.g = g;
      this.b = b;
      this.a = a;
    }
  }

  public struct Rect
  {
    public float x, y, width, height;

    public Rect (float x, float y, float width, float height)
    {
      this.x = x;
      this.y = y;
      this.width = width;
      this.height = height;
    }
  }
}

namespace UnityEngine.UI
{
  public class Text : Component
  {
    public string text = string.Empty;
  }

  public class Button : Component
  {
    public bool interactable = true;
    public UnityEvent onClick = new UnityEvent ();
  }

  public class Image : Component
  {
    public Color color = new Color (1, 1, 1, 1);
  }
}

namespace UnityEngine.Events
{
  public class UnityEvent
  {
    readonly List<Action> listeners = new List<Action> ();

    public void AddListener (Action call)
    {
      listeners.Add (call);
    }

    public void Invoke ()
    {
      foreach (var listener in listeners.ToArray ()) {
        Engine.Try (listener);
      }
    }
  }
}
