/*
 * Sends clicks on the plant and the refrigerator to faces 7 and 8.
 */
using UnityEngine;

public class Face1 : Face
{
  public void PlantClick ()
  {
    Game.room.Move (7);
  }

  public void RefrigeratorClick ()
  {
    Game.room.Move (8);
  }
}
