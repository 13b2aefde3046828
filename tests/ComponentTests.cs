using System;
using UnityEngine;
using Xunit;

/// <summary>The components a scene attaches, on objects built as a scene would.</summary>
public class ComponentTests
{
    /// <summary>
    /// Places the new object at (x, y) with z left at 0, so the tests can compare whole vectors.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y);
        return o;
    }

    public ComponentTests() => Engine.Load(0);

    [Fact]
    public void DragFollowsThePointerAndRaisesItsEvents()
    {
        var o = Make("item", 1, 1);
        var drag = o.AddComponent<Drag>();
        int down = 0, move = 0, up = 0;
        drag.ActionDownEvent += () => down++;
        drag.ActionMoveEvent += () => move++;
        drag.ActionUpEvent += () => up++;
        // The press lands 0.5 to the right of the object's centre at (1,1). The drag keeps that
        // grab offset, so moving the pointer to (3,2) puts the object at (3-0.5, 2) = (2.5, 2).
        Engine.Press(o, new Vector3(1.5f, 1));
        Engine.Move(new Vector3(3, 2));
        Engine.Release();
        Assert.Equal(new Vector3(2.5f, 2), o.transform.position);
        // Each event must fire exactly once for one press, one move and one release.
        Assert.Equal((1, 1, 1), (down, move, up));
    }

    [Fact]
    public void DragRotationTurnsCounterClockwiseOnlyAndStopsWallSound()
    {
        // The object is found by its name "WallSound", and its sound must be stopped once the
        // pointer is released.
        var wall = Make("WallSound").AddComponent<AudioSource>();
        wall.Play();
        var o = Make("wheel");
        o.AddComponent<DragRotation>();
        Engine.Press(o, new Vector3(1, 0));
        // Around the wheel at the origin, the pointer goes from angle 0 at (1,0) to 90 degrees at
        // (0,1), so the wheel turns to z = 90.
        Engine.Move(new Vector3(0, 1));
        Assert.Equal(90, o.transform.eulerAngles.z, 3);
        // Going back to (1,0) is a clockwise turn, so the angle has to stay at 90.
        Engine.Move(new Vector3(1, 0));
        Assert.Equal(90, o.transform.eulerAngles.z, 3);
        Engine.Release();
        Assert.False(wall.isPlaying);
    }

    [Fact]
    public void CollisionScriptDestroysACrackAndPlaysItsParticles()
    {
        Make("wall").AddComponent<CollisionScript>();
        GameObject.Find("wall").AddComponent<Collider2D>();
        // The array has six slots so that indexes 1 to 5 match the names crackParticle1 to
        // crackParticle5. Slot 0 is never filled.
        var bursts = new ParticleSystem[6];
        for (int i = 1; i <= 5; i++)
            bursts[i] = Make("crackParticle" + i, 10, 10).AddComponent<ParticleSystem>();
        var crack = Make("crack2", 5, 5);
        crack.AddComponent<Collider2D>();
        var copy = Make("crack1 (1)", 5, 5);
        copy.AddComponent<Collider2D>();
        // The cracks start at (5,5), away from the wall at the origin. This first frame passes
        // with no contact, and the contact only comes when a crack is moved onto the wall.
        Engine.Frame();
        crack.transform.position = Vector3.zero;
        Engine.Frame();
        Assert.True(crack == null);
        // Destroying crack2 must start bursts 3, 4 and 5 and leave bursts 1 and 2 stopped.
        Assert.True(bursts[3].isPlaying && bursts[4].isPlaying && bursts[5].isPlaying);
        Assert.False(bursts[1].isPlaying || bursts[2].isPlaying);
        // The copy named "crack1 (1)" must also be destroyed on contact, yet bursts 1 and 2 must
        // stay stopped.
        copy.transform.position = Vector3.zero;
        Engine.Frame();
        Assert.True(copy == null);
        Assert.False(bursts[1].isPlaying || bursts[2].isPlaying);
    }

    [Fact]
    public void EyeLensFollowsThePointerWithinATenth()
    {
        var lens = Make("lens");
        lens.AddComponent<Eye>();
        // The pointer at (3,4) is 5 away from the lens. The lens moves 0.1 along that direction:
        // 0.1 × (3/5, 4/5) = (0.06, 0.08).
        Engine.Move(new Vector3(3, 4));
        Engine.Run(0.5f);
        Assert.Equal(0.06f, lens.transform.localPosition.x, 3);
        Assert.Equal(0.08f, lens.transform.localPosition.y, 3);
        // Straight left at distance 3, the lens still stops at 0.1, which gives (-0.1, 0).
        Engine.Move(new Vector3(-3, 0));
        Engine.Run(0.5f);
        Assert.Equal(-0.1f, lens.transform.localPosition.x, 3);
        Assert.Equal(0, lens.transform.localPosition.y, 3);
    }

    /// <summary>
    /// After the first frame the alpha is 0. Half a second later it is about half, and after 1.1
    /// seconds in all it is about 1.
    /// </summary>
    static void AssertFadesIn<T>(Action<T, tk2dSprite> setImage) where T : Component
    {
        var o = Make("image");
        var sprite = o.AddComponent<tk2dSprite>();
        setImage(o.AddComponent<T>(), sprite);
        Engine.Frame();
        Assert.Equal(0, sprite.color.a);
        Engine.Run(0.5f);
        Assert.InRange(sprite.color.a, 0.45f, 0.55f);
        Engine.Run(0.6f);
        Assert.InRange(sprite.color.a, 0.98f, 1);
    }

    [Fact]
    public void ImageFadeOutFadesInOverASecond() => AssertFadesIn<ImageFadeOut>((f, s) => f.img = s);

    [Fact]
    public void ImageFadeInOutFadesInOverASecond() => AssertFadesIn<ImageFadeInOut>((f, s) => f.img = s);

    /// <summary>
    /// The arrow is expected to reach its full offset at half a second and be back at (1,1) after
    /// one second. Rounding to two decimals absorbs float drift.
    /// </summary>
    static void AssertBounces(GameObject arrow, float dx, float dy)
    {
        Engine.Run(0.5f);
        Assert.Equal((1 + dx, 1 + dy), (MathF.Round(arrow.transform.position.x, 2), MathF.Round(arrow.transform.position.y, 2)));
        Engine.Run(0.5f);
        Assert.Equal((1f, 1f), (MathF.Round(arrow.transform.position.x, 2), MathF.Round(arrow.transform.position.y, 2)));
    }

    [Fact]
    public void DownArrowEffectBouncesDownAndBack()
    {
        var arrow = Make("arrow", 1, 1);
        arrow.AddComponent<DownArrowEffect>();
        AssertBounces(arrow, 0, -0.2f);
    }

    [Fact]
    public void LeftArrowEffectBouncesLeftAndBackOnceEnabled()
    {
        var arrow = Make("next", 1, 1);
        var effect = arrow.AddComponent<LeftArrowEffect>();
        // While disabled, the effect must leave the arrow where it is. The bounce is then checked
        // from the same point once it is enabled.
        effect.enabled = false;
        Engine.Run(0.5f);
        Assert.Equal(new Vector3(1, 1), arrow.transform.position);
        effect.enabled = true;
        AssertBounces(arrow, -0.2f, 0);
    }

    [Fact]
    public void SoundManagerPlaysAndStopsTheLoop()
    {
        var o = Make("SoundManager");
        var sound = o.AddComponent<SoundManager>();
        sound.loopSource = o.AddComponent<AudioSource>();
        var clip = new AudioClip { name = "ovenSound" };
        // Works through the static instance, which must be the SoundManager added above.
        SoundManager.instance.PlayLoop(clip);
        Assert.Same(clip, sound.loopSource.clip);
        Assert.True(sound.loopSource.isPlaying);
        // Stopping must also clear the clip, not just stop playback.
        SoundManager.instance.StopLoop();
        Assert.False(sound.loopSource.isPlaying);
        Assert.Null(sound.loopSource.clip);
    }
}
