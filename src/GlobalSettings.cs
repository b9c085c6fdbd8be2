/*
 * Static shared state: the gaze and focus targets, the gaze progress, and the helper that sealed
 * components call through.
 */
using UnityEngine;

namespace Colosseum
{
    public interface ISealedHelper
    {
        void EnsureComponent(SealedBehaviour Behaviour, string Target);

        Vector3 GetCameraPosition();
        Quaternion GetCameraRotation();
        bool SetCameraPosition(Vector3 Position);
        bool SetCameraRotation(Quaternion Rotation);
    }

    public static class GlobalSettings
    {
        private static GameObject _GazingTarget;

        public static float GazingProgress;

        public static GameObject FocusTarget;

        public static ISealedHelper Helper;

        public static GameObject GazingTarget
        {
            get
            {
                return _GazingTarget;
            }
            set
            {
                // Setting the same non-null target again keeps GazingProgress, while any change or
                // a null resets it to zero: A then A keeps it, A then B resets it.
                if (value != null && _GazingTarget == value)
                    return;

                _GazingTarget = value;
                GazingProgress = 0.0f;
            }
        }

        static GlobalSettings()
        {
            // Outside the editor nothing here assigns Helper, so it stays null until set
            // elsewhere.
            if (Application.isEditor)
                Helper = new SealedHelperEditor();
        }
    }
}
