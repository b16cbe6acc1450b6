using UnityEngine;

/// <summary>
/// The start: once every Awake has run and the pools are registered, it sets the scene's particles
/// and the player's skills going.
/// </summary>
public class GameStart : MonoBehaviour
{
    void Start()
    {
        SceneParticleController.Instance.Init();
        PlayerSkillControllor.Instance.Init();
    }
}
