/*
 * The script that the buggy prefab carries, holding one flag, false unless set.
 */
using UnityEngine;

public class Buggy : MonoBehaviour
{
    public bool isSlow;
}
