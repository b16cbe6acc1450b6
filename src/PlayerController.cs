/*
 * Holds the player's facing and hit points. BeAttack subtracts damage from an hp of 100, with no
 * lower bound, so hp can fall below zero.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public static PlayerController Instance;

    public FaceDirection curFaceDirection = FaceDirection.Right;

    public float hp = 100f;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// 玩家受击
    /// </summary>
    public void BeAttack(float damage)
    {
        hp -= damage;
    }
}
