using UnityEngine;

/// <summary>
/// Settings every scene reads: made first in a scene and kept across scene loads.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    public bool islog;
    // Rest position the cleaning tool snaps back to on release.
    public Vector3 old_pos;
    // Slime colour picked in the press screen, 1-based.
    public int ItemColorSelect;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
