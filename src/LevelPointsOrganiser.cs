/*
 * Hands out spawn transforms and animal waypoint managers at random without replacement: each call
 * removes the chosen entry from its list, so one entry is returned at most once per occurrence.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelPointsOrganiser : MonoBehaviour {

  public List<AnimalWayPointsManager> wayPointList;
  public List<Transform> transformList;

  // Use this for initialization
  void Start () {
  }

  public Transform getRandomSpawningPoint () {
    Debug.Log (" transformList.Count " + transformList.Count);
    // Random.Range(1, Count + 1) yields 1 to Count, and subtracting one gives a valid index. An
    // empty list gives 1, so index 0 throws.
    int randNum = Random.Range (1, transformList.Count + 1);
    Transform points = transformList [randNum - 1];
    transformList.RemoveAt (randNum - 1);
    return points;
  }

  public AnimalWayPointsManager getRandomAnimalWayPoint () {
    Debug.Log (" wayPointList.Count " + wayPointList.Count);
    int randNum = Random.Range (1, wayPointList.Count + 1);
    AnimalWayPointsManager wayPoint = wayPointList [randNum - 1];
    wayPointList.RemoveAt (randNum - 1);
    return wayPoint;
  }
	
}
