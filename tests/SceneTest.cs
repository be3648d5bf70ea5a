using System;
using System.IO;
using UnityEngine;
using Xunit;

// The Unity stand-in is one engine for the whole process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from nothing, with the build's scene list and an inactive scene to fill, and reads the log that the scripts write.
public abstract class SceneTest {
    readonly StringWriter _log = new StringWriter();
    protected readonly GameObject _scene;

    protected SceneTest() {
        // Build order: Splash is index 0 and Level2 is index 3.
        Host.Reset("Splash", "Home", "Level1", "Level2");
        // Redirected per test so Log holds only this test's output.
        Console.SetOut(_log);
        _scene = new GameObject("Scene");
        _scene.SetActive(false);
    }

    protected string Log {
        get { return _log.ToString(); }
    }
}
