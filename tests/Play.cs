using UnityEngine;
using Xunit;

// The engine stand-in is global state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the player's scenes and reads their objects, as the console does.</summary>
static class Play
{
    public static void Load(int scene)
    {
        Scenes.Register();
        Engine.Load(scene);
    }

    public static GameObject Find(string name) => GameObject.Find(name);

    public static void Tap(string name) => Engine.Tap(Find(name));

    public static void Drag(string name, float x, float y) => Engine.Drag(Find(name), new Vector3(x, y));

    public static float Alpha(string name) => Find(name).GetComponent<SpriteRenderer>().color.a;

    public static string Sprite(string name) => Find(name).GetComponent<SpriteRenderer>().sprite?.name;

    public static bool Enabled(string name) => Find(name).GetComponent<tk2dButton>().enabled;

    // The next arrow has slid in and bounces; tapping it loads the scene.
    public static void AssertNextLoads(int scene)
    {
        Assert.True(Find("next").GetComponent<LeftArrowEffect>().enabled);
        Tap("next");
        Assert.Equal(scene, Engine.LoadedScene);
    }
}
