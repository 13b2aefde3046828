/*
 * Runs scene 1 from a fresh load in each test. The checks cover the timed start, the wheel spin,
 * the music toggle, and which scene each heart and the Escape key load. Most tests wait eight
 * seconds first, because the buttons only become tappable after the start.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The start and the mood menu, through the player's scene 1.</summary>
public class MoodTests
{
    public MoodTests()
    {
        Load(1);
    }

    [Fact]
    public void StartFillsTheBarThenMakesTheMenuTappable()
    {
        // At 3.5 seconds the "Obj" object is still there. By 8 seconds in all it is gone and every
        // menu button is enabled.
        Engine.Run(3.5f);
        Assert.NotNull(Find("Obj"));
        Engine.Run(4.5f);
        Assert.Null(Find("Obj"));
        Assert.True(new[] { "On", "music", "foodHeart", "socialHeart", "creativeHeart" }.All(Enabled));
    }

    [Fact]
    public void WheelSpinsReturnsAndShowsAnExpression()
    {
        Engine.Run(8);
        var moods = s1_Mood.instance.moods;
        // The y values are sorted, so the spin must bring back the same set of slots even if the
        // moods end up in different places.
        var slots = moods.Select(m => m.transform.localPosition.y).OrderBy(y => y).ToList();
        Tap("On");
        Assert.False(Enabled("On"));
        Engine.Run(6.5f);
        Assert.True(Enabled("On"));
        Assert.Equal(Vector3.zero, Find("MainObj").transform.localPosition);
        Assert.Equal(slots, moods.Select(m => m.transform.localPosition.y).OrderBy(y => y).ToList());
        Assert.Contains(Find("expression").GetComponent<SpriteRenderer>().sprite, s1_Mood.instance.expressions);
    }

    [Fact]
    public void MusicButtonStopsThenPlaysTheBackgroundSound()
    {
        Engine.Run(8);
        var music = Find("BgSound").GetComponent<AudioSource>();
        Tap("music");
        Assert.False(music.isPlaying || music.enabled);
        Tap("music");
        Assert.True(music.isPlaying && music.enabled);
    }

    [Fact]
    public void HeartsLoadTheirScenesAndEscapeLoadsZero()
    {
        foreach (var (heart, scene) in new[] { ("foodHeart", 2), ("socialHeart", 3), ("creativeHeart", 6) })
        {
            // Each heart loads its scene away from scene 1, so scene 1 is reloaded and waited out
            // before each tap.
            Load(1);
            Engine.Run(8);
            Tap(heart);
            Assert.Equal(scene, Engine.LoadedScene);
        }
        Load(1);
        // Escape works right after loading, with no wait needed.
        Engine.Key(KeyCode.Escape);
        Assert.Equal(0, Engine.LoadedScene);
    }

    [Fact]
    public void HeartTappedBeforeItIsEnabledDoesNothing()
    {
        // At two seconds the hearts are not enabled yet, so the tap must leave scene 1 loaded.
        Engine.Run(2);
        Tap("foodHeart");
        Engine.Run(1);
        Assert.Equal(1, Engine.LoadedScene);
    }
}
