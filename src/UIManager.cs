using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's on-screen texts, reachable through Instance.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager Instance;
    public Text bulletCounter;

    void Awake()
    {
        Instance = this;
    }

    public void UpdateBulletCounterText(string text)
    {
        bulletCounter.text = text;
    }
}
