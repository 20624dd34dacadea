/*
 * Serializable pair of an integer, defaulting to 5, and a color, defaulting to white.
 */
using UnityEngine;

[System.Serializable]
public class Test {
    public int p = 5;
    public Color c = Color.white;
}
