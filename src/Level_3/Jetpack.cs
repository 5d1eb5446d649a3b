/*
 * Declares an empty MonoBehaviour with no fields or behaviour.
 */
using UnityEngine;

namespace Level_3
{
    public class Jetpack : MonoBehaviour
    {
    }
}
