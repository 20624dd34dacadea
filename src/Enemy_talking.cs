using UnityEngine;

/// <summary>
/// Sets Talking once at start. Objects without an Animator are left unchanged.
/// </summary>
public class Enemy_talking : MonoBehaviour {
  Animator anim;

  // Use this for initialization
  void Start () {
    print ("start");
    if (GetComponent<Animator> () != null) {
      anim = GetComponent<Animator> ();
      print ("anim");
      anim.SetBool ("Talking", true);
    }
  }

  // Update is called once per frame
  void Update () {
  }
}
