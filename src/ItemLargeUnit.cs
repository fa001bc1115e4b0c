/*
 * Base for an item's large view: Init resets it and Click shows its inspector-set text, and
 * subclasses override either one.
 */
using UnityEngine;

public class ItemLargeUnit : MonoBehaviour
{
  [Multiline]
  public string jpn, eng;

  public virtual void Init ()
  {
  }

  public virtual void Click ()
  {
    Game.messageBox.Show (jpn, eng);
  }
}
