using UnityEngine;

/// <summary>
/// A level script that the other scripts switch off; Enemy_Properties reads its speed, set in the scene.
/// </summary>
public class move_towards_not_lookat : MonoBehaviour {

	public float speed;
}
