// Stands in for the ootii camera controller. Plain stand-in: it holds the anchor and the motors the
// host fills in, and moves no camera.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace com.ootii.Cameras
{
    public class CameraController : MonoBehaviour
    {
        public Transform _Anchor;
        public List<CameraMotor> Motors = new List<CameraMotor>();

        public Transform Anchor
        {
            get { return _Anchor; }
            set { _Anchor = value; }
        }

        public T GetMotor<T>() where T : CameraMotor
        {
            return Motors.OfType<T>().FirstOrDefault();
        }
    }

    public class CameraMotor
    {
        public bool IsActive;
    }

    public class SplineMotor : CameraMotor
    {
        public void Activate(CameraMotor previous)
        {
            if (previous != null)
            {
                previous.IsActive = false;
            }
            IsActive = true;
        }
    }

    public class OrbitFollowMotor : CameraMotor
    {
    }
}
