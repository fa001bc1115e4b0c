/*
 * An inventory icon whose select highlight ItemBox shows, hides and fades to mark the chosen item.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemSmallUnit : MonoBehaviour
{
  public Fade select;
}
