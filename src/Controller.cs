using UnityEngine;

[System.Serializable]
public class Controller : MonoBehaviour {
    // Game state that the scene's scripts read
    public static bool canPlay;
    public static bool crashed;
    public static int level;
}
