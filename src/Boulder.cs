/*
 * The script that boulder and skull-boulder prefabs carry, holding one flag.
 */
using UnityEngine;

public class Boulder : MonoBehaviour
{
    public bool isSlow;
}
