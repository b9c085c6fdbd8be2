/*
 * Front-end components that keep their settings in serialized preset fields and hand the real work
 * to backend components addressed by message name. Start asks GlobalSettings.Helper to ensure the
 * named backend is attached. Enabling, disabling, playback and property changes then reach that
 * backend through SendMessage with DontRequireReceiver, so nothing fails when no backend answers,
 * as in the editor, where EnsureComponent only logs. Each property setter writes its preset field
 * before sending Refresh, so a receiver that reads the fields sees the new value. CameraFollower
 * instead pushes its own pose to the helper every frame.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Colosseum.Controls
{
    /// <summary>
    /// Selects what a second hand does on a grab target; here the value is only stored and
    /// announced through Refresh.
    /// </summary>
    public enum SecondHandAction
    {
        None,
        SwapController,
        AxisScale,
        AxisScaleUniform,
    }

    public class CameraFollower : SealedBehaviour
    {
        /// <summary>
        /// LateUpdate runs after every Update, so the camera gets this transform's final pose for
        /// the frame; the helper's success flags are ignored.
        /// </summary>
        public void LateUpdate()
        {
            GlobalSettings.Helper.SetCameraPosition(transform.position);
            GlobalSettings.Helper.SetCameraRotation(transform.rotation);
        }
    }

    public class GrabTarget : SealedBehaviour
    {
        [Tooltip("设置左手抓取时的吸附点位置，关联到子元件上。")]
        public Transform SnapHandleLeftPreset;

        [Tooltip("设置右手抓取时的吸附点位置，关联到子元件上。")]
        public Transform SnapHandleRightPreset;

        [Tooltip("设置碰掉物件所需的最小作用力。")]
        public float BreakForcePreset = float.PositiveInfinity;

        [Tooltip("设置双手操作时进行的动作。SwapController - 交换所持物品；AxisScale - 双手缩放。")]
        public SecondHandAction SecondHandPreset;

        public void Start()
        {
            GlobalSettings.Helper.EnsureComponent(this, "GrabTargetBackend");
        }

        public void OnEnable()
        {
            // Unity calls OnEnable before Start, so on first activation this message goes out
            // before EnsureComponent has run.
            SendMessage("EnableBackend", SendMessageOptions.DontRequireReceiver);
        }

        public void OnDisable()
        {
            SendMessage("DisableBackend", SendMessageOptions.DontRequireReceiver);
        }

        public Transform SnapHandleLeft
        {
            get { return SnapHandleLeftPreset; }
            set { SnapHandleLeftPreset = value; SendMessage("Refresh", SendMessageOptions.DontRequireReceiver); }
        }

        public Transform SnapHandleRight
        {
            get { return SnapHandleRightPreset; }
            set { SnapHandleRightPreset = value; SendMessage("Refresh", SendMessageOptions.DontRequireReceiver); }
        }

        public float BreakForce
        {
            get { return BreakForcePreset;  }
            set { BreakForcePreset = value; SendMessage("Refresh", SendMessageOptions.DontRequireReceiver); }
        }

        public SecondHandAction SecondHand
        {
            get { return SecondHandPreset; }
            set { SecondHandPreset = value; SendMessage("Refresh", SendMessageOptions.DontRequireReceiver); }
        }
    }

    public class Teleporter : SealedBehaviour
    {
        public void Start()
        {
            GlobalSettings.Helper.EnsureComponent(this, "TeleporterBackend");
        }

        public void OnEnable()
        {
            SendMessage("EnableBackend", SendMessageOptions.DontRequireReceiver);
        }

        public void OnDisable()
        {
            SendMessage("DisableBackend", SendMessageOptions.DontRequireReceiver);
        }
    }

    public class VideoPlayer : SealedBehaviour
    {
        [Tooltip("设置视频的播放位置（相对于资源目录）。")]
        public string LocationPreset;

        [Tooltip("设置视频的播放音量（0-1）。")]
        public float VolumePreset = 1.0f;

        public string Location
        {
            get { return LocationPreset; }
            set { LocationPreset = value; SendMessage("Refresh", SendMessageOptions.DontRequireReceiver); }
        }

        public float Volume
        {
            get { return VolumePreset; }
            set { VolumePreset = value; SendMessage("Refresh", SendMessageOptions.DontRequireReceiver); }
        }

        public void Start()
        {
            GlobalSettings.Helper.EnsureComponent(this, "VideoPlayerBackend");
        }

        public void Play()
        {
            // Playback calls are fire-and-forget: with no receiver they do nothing and report
            // nothing back.
            SendMessage("PlayBackend", SendMessageOptions.DontRequireReceiver);
        }

        public void Pause()
        {
            SendMessage("PauseBackend", SendMessageOptions.DontRequireReceiver);
        }

        public void Stop()
        {
            SendMessage("StopBackend", SendMessageOptions.DontRequireReceiver);
        }
    }
}
