/*
 * An empty script that the bird prefab carries; it holds no state.
 */
using UnityEngine;

public class Bird : MonoBehaviour
{
}
