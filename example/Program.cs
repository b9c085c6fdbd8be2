// Does the editor's part: builds a small scene from the real classes, plays a frame and prints what came of it.
using System;
using Colosseum;
using Colosseum.Controls;
using Colosseum.Flags;
using UnityEngine;
using UnityEngine.Events;

var floor = new GameObject("Floor").AddComponent<Floor>();
// Camera.main is the first Camera built, so this is the camera that rig.LateUpdate moves and that
// the helper reads.
new GameObject("Main Camera").AddComponent<Camera>();
var rig = new GameObject("Rig").AddComponent<CameraFollower>();
// At (2, 0, 3) the tests' trace gives a camera at (2.00, 1.70, 3.00) after LateUpdate, and the
// helper reports it back at floor level as (2.00, 0.00, 3.00).
rig.transform.position = new Vector3(2, 0, 3);

var button = new GameObject("Button");
var listener = button.AddComponent<EventListener>();
listener.ClickCallback = new UnityEvent();
listener.ClickCallback.AddListener(() => Console.WriteLine("ClickCallback ran"));
listener.FocusCallback = new UnityEvent();
listener.FocusCallback.AddListener(() => Console.WriteLine("FocusCallback ran"));
var grab = button.AddComponent<GrabTarget>();
// With GlobalSettings.Helper null, the tests find the Teleporter already gone after AddComponent;
// here it keeps the default editor helper.
var teleporter = new GameObject("Teleporter").AddComponent<Teleporter>();
var video = new GameObject("Screen").AddComponent<VideoPlayer>();
video.Location = "intro.mp4";
video.Volume = 0.8f;

// One frame: Start, then LateUpdate.
grab.Start();
teleporter.Start();
video.Start();
rig.LateUpdate();

Console.WriteLine($"Floor layer: {floor.gameObject.layer}");
Console.WriteLine($"Camera position: {Camera.main.transform.position}, helper reports {GlobalSettings.Helper.GetCameraPosition()}");
listener.OnPointerEnter(null);
Console.WriteLine($"Gaze target after enter: {GlobalSettings.GazingTarget?.name ?? "none"}");
listener.OnPointerClick(null);
listener.OnFocus();
listener.OnPointerExit(null);
Console.WriteLine($"Gaze target after exit: {GlobalSettings.GazingTarget?.name ?? "none"}");
// The tests count one Refresh message per setter like this one; no component on the button takes
// it, so nothing further happens.
grab.BreakForce = 50;
Console.WriteLine($"Grab break force: {grab.BreakForce}");
video.Play();
video.Pause();
video.Stop();
Console.WriteLine($"Video {video.Location} at volume {video.Volume}: played, paused and stopped with no backend attached");
