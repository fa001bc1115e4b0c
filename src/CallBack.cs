/// <summary>
/// Parameterless, void-returning delegate type for passing a callback around.
/// </summary>
public delegate void CallBack();
