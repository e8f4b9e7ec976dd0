/*
 * Holds a shared death counter that StatusSniper's death animation path increments.
 */
using UnityEngine;

public class Status5 : MonoBehaviour
{
    public static int died;
}
