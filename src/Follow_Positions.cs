/*
 * Moves this object toward target on each physics step at up to positionDamping × 10 units per
 * second; Reset sets 6, giving 60.
 */
using UnityEngine;

public class Follow_Positions : MonoBehaviour {
  public Transform target;
  public float positionDamping;

  // Use this for initialization
  void Awake () {
  }

  public void Reset () {
    positionDamping = 6;
  }

  public void FixedUpdate () {
    Vector3 newPosition = target.position;

    transform.position = Vector3.MoveTowards (transform.position, newPosition, positionDamping * 10f * Time.deltaTime);
  }
}
