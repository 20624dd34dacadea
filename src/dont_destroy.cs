/*
 * Keeps the first instance alive across scene loads through a static flag; each later copy
 * destroys itself.
 */
using UnityEngine;

public class dont_destroy : MonoBehaviour {
	private static bool objCreated = false;
 
    void Awake() {
        if (!objCreated) {
            DontDestroyOnLoad(gameObject);
            objCreated =  true;
        } else {
            Destroy(gameObject);
        }
    }
}
