/*
 * Checks the Colosseum scene scripts against the stub engine: each test builds GameObjects, makes
 * the calls a frame would make, and asserts on the results or on the messages a Receiver records.
 * The tests share static state, namely GlobalSettings.Helper, GazingTarget and GazingProgress,
 * Camera.main and Console.Out, which is why parallel runs are turned off for the assembly. Logged
 * captures what a call prints, and MainCamera gives a test a main camera to read or move.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Colosseum;
using Colosseum.Controls;
using Colosseum.Flags;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Attached in a backend's place to see which messages reach it.
public class Receiver : MonoBehaviour
{
    /// <summary>
    /// Holds each message name in arrival order; the stub's SendMessage finds these private
    /// parameterless methods by reflection, so their names must match the messages exactly.
    /// </summary>
    public List<string> Got = new List<string>();
    void EnableBackend() => Got.Add("EnableBackend");
    void DisableBackend() => Got.Add("DisableBackend");
    void Refresh() => Got.Add("Refresh");
    void PlayBackend() => Got.Add("PlayBackend");
    void PauseBackend() => Got.Add("PauseBackend");
    void StopBackend() => Got.Add("StopBackend");
}

public class SceneScriptTests
{
    /// <summary>
    /// Swaps Console.Out for a StringWriter during the action and restores it in finally, even if
    /// the action throws, then returns everything printed; the stub's Debug.Log writes to Console,
    /// so logged lines land here too.
    /// </summary>
    static string Logged(Action action)
    {
        var old = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); } finally { Console.SetOut(old); }
        return log.ToString();
    }

    static Transform MainCamera()
    {
        // The stub keeps the first Camera ever built as main, so after an earlier test this
        // returns that older camera's transform, not the new one's.
        new GameObject("Camera").AddComponent<Camera>();
        return Camera.main.transform;
    }

    [Fact]
    public void FloorPutsItsObjectOnLayer11()
    {
        Assert.Equal(11, new GameObject("Floor").AddComponent<Floor>().gameObject.layer);
    }

    [Fact]
    public void GazeFollowsEnterAndExit()
    {
        var a = new GameObject("A").AddComponent<EventListener>();
        var b = new GameObject("B").AddComponent<EventListener>();
        a.ClickCallback = new UnityEvent();
        b.ClickCallback = new UnityEvent();
        // GazingTarget is static and outlives other tests, so it is cleared first.
        GlobalSettings.GazingTarget = null;

        a.OnPointerEnter(null);
        Assert.Same(a.gameObject, GlobalSettings.GazingTarget);
        // Entering the current target again keeps progress at 0.5; entering another object resets
        // it to 0.
        GlobalSettings.GazingProgress = 0.5f;
        a.OnPointerEnter(null);
        Assert.Equal(0.5f, GlobalSettings.GazingProgress);
        b.OnPointerEnter(null);
        Assert.Equal(0f, GlobalSettings.GazingProgress);
        // Exiting an object that is not the target leaves b in place; only b's own exit clears it.
        a.OnPointerExit(null);
        Assert.Same(b.gameObject, GlobalSettings.GazingTarget);
        b.OnPointerExit(null);
        Assert.Null(GlobalSettings.GazingTarget);

        // The final assertion expects neither b, now without a ClickCallback, nor the disabled a
        // to take the gaze.
        b.ClickCallback = null;
        b.OnPointerEnter(null);
        a.ListenerEnabled = false;
        a.OnPointerEnter(null);
        Assert.Null(GlobalSettings.GazingTarget);
    }

    [Fact]
    public void ClickAndFocusRunTheirCallbacksOnlyWhileEnabled()
    {
        var listener = new GameObject("Button").AddComponent<EventListener>();
        var ran = new List<string>();
        listener.ClickCallback = new UnityEvent();
        listener.ClickCallback.AddListener(() => ran.Add("click"));
        listener.FocusCallback = new UnityEvent();
        listener.FocusCallback.AddListener(() => ran.Add("focus"));

        listener.OnPointerClick(null);
        listener.OnFocus();
        // Once ListenerEnabled is false the second click and focus add nothing, so ran holds one
        // entry of each.
        listener.ListenerEnabled = false;
        listener.OnPointerClick(null);
        listener.OnFocus();
        Assert.Equal(new[] { "click", "focus" }, ran);
    }

    [Fact]
    public void SealedComponentsNeedAHelper()
    {
        // The default helper is the editor one; it is saved and put back in finally because Helper
        // is static and later tests need it.
        Assert.IsType<SealedHelperEditor>(GlobalSettings.Helper);
        var helper = GlobalSettings.Helper;
        GlobalSettings.Helper = null;
        try
        {
            var gameObject = new GameObject("Sealed");
            gameObject.AddComponent<Teleporter>();
            // Without a helper the Teleporter is no longer on the object once AddComponent
            // returns.
            Assert.Null(gameObject.GetComponent<Teleporter>());
        }
        finally { GlobalSettings.Helper = helper; }
    }

    [Fact]
    public void EditorHelperLogsAndWorksAtFloorLevel()
    {
        var helper = new SealedHelperEditor();
        var teleporter = new GameObject("Pad").AddComponent<Teleporter>();
        // EnsureComponent is expected to print both the object's name and the backend's name.
        var log = Logged(() => helper.EnsureComponent(teleporter, "SomeBackend"));
        Assert.Contains("Pad", log);
        Assert.Contains("SomeBackend", log);

        var camera = MainCamera();
        camera.position = new Vector3(1, 1.7f, 2);
        // GetCameraPosition drops the height, so (1, 1.7, 2) reads back as (1, 0, 2); setting (3,
        // 0, 4) keeps the camera's 1.7 height, giving (3, 1.7, 4).
        Assert.Equal(new Vector3(1, 0, 2), helper.GetCameraPosition());
        Assert.True(helper.SetCameraPosition(new Vector3(3, 0, 4)));
        Assert.Equal(new Vector3(3, 1.7f, 4), camera.position);
        var rotation = new Quaternion(0, 1, 0, 0);
        Assert.True(helper.SetCameraRotation(rotation));
        Assert.Equal(rotation, helper.GetCameraRotation());
    }

    [Fact]
    public void CameraFollowerMovesTheMainCamera()
    {
        var camera = MainCamera();
        var follower = new GameObject("Rig").AddComponent<CameraFollower>();
        follower.transform.position = new Vector3(2, 0, 5);
        follower.transform.rotation = new Quaternion(0, 0, 1, 0);
        // LateUpdate puts the camera at the rig's position raised to 1.7, here (2, 0, 5) to (2,
        // 1.7, 5), and copies the rig's rotation.
        follower.LateUpdate();
        Assert.Equal(new Vector3(2, 1.7f, 5), camera.position);
        Assert.Equal(follower.transform.rotation, camera.rotation);
    }

    [Fact]
    public void GrabTargetAsksForItsBackendAndForwards()
    {
        var gameObject = new GameObject("Cup");
        // The Receiver goes on first so it is among the object's components when GrabTarget starts
        // sending messages.
        var backend = gameObject.AddComponent<Receiver>();
        var grab = gameObject.AddComponent<GrabTarget>();
        Assert.Contains("GrabTargetBackend", Logged(grab.Start));
        var handle = new GameObject("Handle").transform;
        grab.SnapHandleLeft = handle;
        grab.SnapHandleRight = handle;
        grab.BreakForce = 10;
        grab.SecondHand = SecondHandAction.AxisScale;
        grab.OnDisable();
        // Four setters give four Refresh messages between EnableBackend and the DisableBackend
        // that OnDisable sends.
        Assert.Equal(new[] { "EnableBackend", "Refresh", "Refresh", "Refresh", "Refresh", "DisableBackend" }, backend.Got);
        // The setters also keep their values on the component itself, read back here.
        Assert.Same(handle, grab.SnapHandleLeft);
        Assert.Same(handle, grab.SnapHandleRight);
        Assert.Equal(10, grab.BreakForce);
        Assert.Equal(SecondHandAction.AxisScale, grab.SecondHand);
    }

    [Fact]
    public void TeleporterAsksForItsBackendAndForwards()
    {
        var gameObject = new GameObject("Pad");
        var backend = gameObject.AddComponent<Receiver>();
        var teleporter = gameObject.AddComponent<Teleporter>();
        Assert.Contains("TeleporterBackend", Logged(teleporter.Start));
        teleporter.OnDisable();
        // No setter is used here, so only the enable and disable messages arrive.
        Assert.Equal(new[] { "EnableBackend", "DisableBackend" }, backend.Got);
    }

    [Fact]
    public void VideoPlayerAsksForItsBackendAndForwards()
    {
        // A VideoPlayer with no backend must take Play, Pause and Stop without throwing.
        var alone = new GameObject("Alone").AddComponent<VideoPlayer>();
        alone.Play();
        alone.Pause();
        alone.Stop();

        var gameObject = new GameObject("Screen");
        var backend = gameObject.AddComponent<Receiver>();
        var video = gameObject.AddComponent<VideoPlayer>();
        Assert.Contains("VideoPlayerBackend", Logged(video.Start));
        video.Location = "intro.mp4";
        video.Volume = 0.5f;
        video.Play();
        video.Pause();
        video.Stop();
        // The two setters send Refresh, and Play, Pause and Stop each forward their own message;
        // no EnableBackend appears for the video player.
        Assert.Equal(new[] { "Refresh", "Refresh", "PlayBackend", "PauseBackend", "StopBackend" }, backend.Got);
        Assert.Equal("intro.mp4", video.Location);
        Assert.Equal(0.5f, video.Volume);
    }
}
