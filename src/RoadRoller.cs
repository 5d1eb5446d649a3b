/*
 * Each physics step, eases roller's rotation toward other's. It then rewrites other's rotation as
 * a quaternion whose x and z components are zero and whose y component is taken from wheel's
 * rotation.
 */
using UnityEngine;

public class RoadRoller : MonoBehaviour
{
    public Transform wheel;
    public Transform roller;
    public Transform other;
    Quaternion vec;
    void FixedUpdate()
    {
        vec = roller.rotation;
        vec.z = wheel.rotation.z;
        vec.y = wheel.rotation.y;
        // Lerping by the fixed step covers only a small fraction of the remaining gap each step,
        // so roller trails other.
        roller.rotation = Quaternion.Lerp(roller.rotation, other.rotation, Time.fixedDeltaTime);
        vec = other.rotation;
        // These are raw quaternion components, not euler angles.
        vec.x = 0;
        vec.z = 0;
        vec.y = wheel.rotation.y;
        other.rotation = vec;
    }
}
