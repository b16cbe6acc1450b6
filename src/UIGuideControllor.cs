using UnityEngine;

public class UIGuideControllor : MonoBehaviour
{
    public static UIGuideControllor Instance;

    /// <summary>
    /// False while the tutorial holds the enemies.
    /// </summary>
    public bool IsZombieMove = true;

    void Awake()
    {
        Instance = this;
    }
}
