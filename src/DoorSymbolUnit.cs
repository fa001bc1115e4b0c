/*
 * A door symbol that starts at its first image and, on each click, advances through four images in
 * a loop, then calls face5.Input.
 */
using UnityEngine;

public class DoorSymbolUnit : MonoBehaviour
{
  public GameObject[] symbols;
  public Face5 face5;

  public int symbol;

  public void Start ()
  {
    Init ();
  }

  public void Click ()
  {
    symbol++;
    if (symbol > 3) {
      symbol = 0;
    }
    for (int i = 0; i < 4; i++) {
      symbols [i].SetActive (i == symbol);
    }
    face5.Input ();
  }

  public void Init ()
  {
    symbol = 0;
    for (int i = 0; i < 4; i++) {
      symbols [i].SetActive (i == 0);
    }
  }
}
