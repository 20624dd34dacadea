using UnityEngine;

public class Lever_Anim : MonoBehaviour {
  // Use this for initialization
  void Start () {
  }

  // Update is called once per frame
  void Update () {
  }

  public void play_anim () {
    print ("playanim");
    // Needs a legacy Animation component holding a clip named "lever_pull_down".
    animation.Play ("lever_pull_down");
  }
}
