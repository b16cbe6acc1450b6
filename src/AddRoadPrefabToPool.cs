/*
 * Declares an empty MonoBehaviour that Unity also runs in edit mode.
 */
using PathologicalGames;
using UnityEngine;
using UnityEngine.Serialization;

[ExecuteInEditMode]
public class AddRoadPrefabToPool : MonoBehaviour
{
}
