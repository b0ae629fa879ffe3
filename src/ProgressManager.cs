using UnityEngine;

/// <summary>
/// The player's saved settings, reachable through Instance.
/// </summary>
public class ProgressManager : MonoBehaviour
{
    public static ProgressManager Instance;
    public float sensitivity = 10;

    void Awake()
    {
        Instance = this;
    }
}
