using UnityEngine;

/// <summary>
/// A level script that the other scripts only find, switch off or list.
/// </summary>
public class move_towards : MonoBehaviour {
}
