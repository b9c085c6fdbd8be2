/*
 * Editor implementation of ISealedHelper: it logs instead of attaching backends and moves
 * Camera.main directly, so a main camera must exist or these calls throw.
 */
using UnityEngine;

namespace Colosseum
{
    public class SealedHelperEditor : ISealedHelper
    {
        public void EnsureComponent(SealedBehaviour Behaviour, string Target)
        {
            Debug.Log(Behaviour.name + ": 编辑器中没有 " + Target + " 的支持。将在实际运行时生效。");
        }

        public Vector3 GetCameraPosition()
        {
            return Camera.main.transform.position - new Vector3(0, 1.7f, 0);
        }

        public Quaternion GetCameraRotation()
        {
            return Camera.main.transform.rotation;
        }

        public bool SetCameraPosition(Vector3 Position)
        {
            // Set adds 1.7 on Y and Get subtracts it, so Set(0,0,0) puts the camera at (0,1.7,0)
            // and Get then returns (0,0,0).
            Camera.main.transform.position = Position + new Vector3(0, 1.7f, 0);
            return true;
        }

        public bool SetCameraRotation(Quaternion Rotation)
        {
            Camera.main.transform.rotation = Rotation;
            return true;
        }
    }
}
