// The program's start: does the host's part of the one Unity scene and no more. It sets the data folders,
// builds the objects the scene held and the code finds by name (Canvas with its child scene, overlay,
// EventSystem, UI Camera, BG Camera), adds SRoot, and runs the player loop.
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Host
{
    public const float Frame = 1 / 30f;

    /// <summary>The coroutine host the scene's Canvas carried, handed to App.Init by SRoot.</summary>
    public class CanvasBehaviour : MonoBehaviour { }

    public static void Setup(string persistentDataPath, string resourcesRoot = null)
    {
        Directory.CreateDirectory(persistentDataPath);
        Application.persistentDataPath = persistentDataPath;
        if (resourcesRoot != null) Resources.root = resourcesRoot;

        var canvas = new GameObject("Canvas");
        canvas.AddComponent<RectTransform>();
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<CanvasBehaviour>();
        var scene = new GameObject("scene");
        scene.AddComponent<RectTransform>();
        scene.transform.SetParent(canvas.transform, false);
        var background = new GameObject("Background");
        background.AddComponent<RectTransform>();
        background.transform.SetParent(scene.transform, false);
        var overlay = new GameObject("overlay");
        overlay.AddComponent<RectTransform>();
        new GameObject("EventSystem").AddComponent<EventSystem>();
        var uiCamera = new GameObject("UI Camera"); uiCamera.AddComponent<Camera>(); uiCamera.AddComponent<AudioListener>();
        new GameObject("BG Camera").AddComponent<Camera>();
        new GameObject("Cameras");   // the scene's camera group, hidden while an evolution plays (SEvolutionProduction.cs:152)
        new GameObject("PreviewTank").AddComponent<PreviewTank>();
        var root = new GameObject("SRoot");
        root.AddComponent<ImageByWWW>();
        root.AddComponent<SLongTap>();
        root.AddComponent<SRoot>();
    }

    /// <summary>Runs the loop for the given seconds at the pace of real time, so that the network keeps up.</summary>
    public static void Wait(float seconds)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        for (float t = 0; t < seconds - 1e-5f && !PlayerLoop.quitRequested; t += Frame)
        {
            PlayerLoop.Step(Frame);
            int ahead = (int)((t + Frame) * 1000 - clock.ElapsedMilliseconds);
            if (ahead > 0) Thread.Sleep(ahead);
        }
    }
}
