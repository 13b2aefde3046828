/*
 * Plays scenes 3 to 6 through the Play helpers. Panels steps the dress-up panels forward or back
 * with waits, and DressUp builds a full outfit that the landscape test carries into the next
 * scene. The checks cover sprite names, alphas, button states and GameManager fields, plus the
 * scene that the next arrow or the Escape key loads.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The conversation, dress-up, landscape and drawing menu, through the player's scenes.</summary>
public class SceneTests
{
    /// <summary>
    /// Each tap gets one second for the panel to slide before the next tap.
    /// </summary>
    static void Panels(string arrow, int taps)
    {
        for (int i = 0; i < taps; i++)
        {
            Tap(arrow);
            Engine.Run(1);
        }
    }

    // Hair, shoes, bag, pants and top, then back to the first dress page for a dress.
    static void DressUp()
    {
        Load(4);
        // One frame lets the scene set up before the first tap.
        Engine.Frame();
        Tap("hairbtn");
        Tap("shoebtn");
        Tap("Bag2");
        // Four steps forward reach the pants, one more reaches the tops, and three back reach the
        // dress page.
        Panels("changebtn", 4);
        Tap("Pant2");
        Panels("changebtn", 1);
        Tap("Top4");
        Panels("changebtn2", 3);
        Tap("Dress3");
        Engine.Run(1);
    }

    [Fact]
    public void ConversationShowsThePopupsThenTheNextArrow()
    {
        Load(3);
        Engine.Run(7);
        Assert.Equal(1, Find("popup2").transform.localScale.x, 3);
        AssertNextLoads(4);
    }

    [Fact]
    public void DressUpPicksAllSixKindsThenTheNextArrow()
    {
        DressUp();
        Assert.True(Find("AdImage").activeSelf);
        Panels("changebtn", 3);
        // Picking a top after a dress must clear dressAndPant.
        Tap("Top1");
        Assert.False(GameManager.Instance.dressAndPant);
        AssertNextLoads(5);
    }

    [Fact]
    public void HairAndShoeButtonsWrapAfterSix()
    {
        Load(4);
        for (int i = 0; i < 6; i++)
        {
            Tap("hairbtn");
            Tap("shoebtn");
        }
        // After six taps each, the sixth hair and shoe are shown with the back hair visible. The
        // seventh tap wraps to the first one and hides the back hair.
        Assert.Equal(("hair6", "Shoe6", 1f), (Sprite("hair"), Sprite("shoe"), Alpha("backhair")));
        Tap("hairbtn");
        Tap("shoebtn");
        Assert.Equal(("hair1", "Shoe1", 0f), (Sprite("hair"), Sprite("shoe"), Alpha("backhair")));
    }

    [Fact]
    public void PanelsGoForwardToTopsAndBackToBags()
    {
        Load(4);
        Panels("changebtn", 3);
        Assert.False(Find("Dress1").GetComponent<BoxCollider>().enabled);
        Panels("changebtn", 2);
        Assert.NotNull(Find("Top1"));
        // At the last panel the forward arrow is dimmed to 0.4 alpha and disabled.
        Assert.Equal((0.4f, false), (Alpha("changebtn"), Enabled("changebtn")));
        Panels("changebtn2", 3);
        Assert.True(Find("Dress1").GetComponent<BoxCollider>().enabled);
        Panels("changebtn2", 1);
        Assert.NotNull(Find("Bag1"));
        Assert.Equal((0.4f, false), (Alpha("changebtn2"), Enabled("changebtn2")));
        Assert.True(Enabled("changebtn"));
        // One step forward and one back must come back to the bag panel.
        Panels("changebtn", 1);
        Panels("changebtn2", 1);
        Assert.NotNull(Find("Bag1"));
    }

    [Fact]
    public void BackArrowAtTheFirstPanelDoesNothing()
    {
        Load(4);
        Engine.Frame();
        Tap("changebtn2");
        Engine.Run(1);
        // A back tap on the first panel must leave the counter at 0.
        Assert.Equal(0, Find("s4_Dressup").GetComponent<s4_Dressup>().F1Counter);
        Assert.NotNull(Find("Bag1"));
    }

    [Fact]
    public void DressTappedWhileItsColliderIsOffChangesNothing()
    {
        Load(4);
        Panels("changebtn", 3);
        // Three steps forward turn off Dress1's collider, so the tap changes nothing, while Dress4
        // on the same panel still works.
        Tap("Dress1");
        Assert.Null(Sprite("dress"));
        Tap("Dress4");
        Assert.Equal("Dress4", Sprite("dress"));
    }

    [Fact]
    public void LandscapeShowsTheOutfitAndCyclesTheBackgrounds()
    {
        DressUp();
        Tap("next");
        Engine.Run(2);
        // The landscape shows the chosen dress at full alpha and hides the pants.
        Assert.Equal(("Dress3", 1f, 0f), (Sprite("dress"), Alpha("dress"), Alpha("pant")));
        Tap("Button");
        Engine.Run(1.5f);
        Assert.Equal("Landscape 2", Sprite("bg"));
        // Five taps in all must come back round to Landscape 1.
        for (int i = 0; i < 4; i++)
        {
            Tap("Button");
            Engine.Run(1.5f);
        }
        Assert.Equal("Landscape 1", Sprite("bg"));
        Tap("next");
        Assert.Equal(1, Engine.LoadedScene);
    }

    [Fact]
    public void DrawingOptionStoresTheShapeAndEscapeReturns()
    {
        Load(6);
        Engine.Run(4);
        Tap("option4");
        // Option 4 stores shape 4 and loads scene 7.
        Assert.Equal((4, 7), (GameManager.Instance.shapeSelection, Engine.LoadedScene));
        Load(6);
        // Escape in scene 6 goes to scene 1, not scene 0.
        Engine.Key(KeyCode.Escape);
        Assert.Equal(1, Engine.LoadedScene);
    }
}
