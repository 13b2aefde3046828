/*
 * Plays each recipe of scene 2 through the Play helpers, using timed waits for the scene's
 * animations. Choose loads the scene, waits out its intro, taps an item, waits for its popup, then
 * opens doors in order. Each recipe test then drags ingredients to fixed drop points and ends by
 * checking that the next arrow loads scene 1. The other tests cover drops outside a target and a
 * tap that comes too early.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The four recipes, through the player's scene 2.</summary>
public class KitchenTests
{
    // Drop points inside s2_drag's rectangles: the work plate and the counter.
    const float PlateX = 0.4f, PlateY = 0.3f, CounterX = 0.65f, CounterY = -0.6f;

    /// <summary>
    /// The item number picks the recipe, the popup time is how long that popup needs, and the door
    /// numbers are the doors tapped in order.
    /// </summary>
    static void Choose(int item, float popup, params int[] doors)
    {
        Load(2);
        Engine.Run(5);
        Tap("item" + item);
        Engine.Run(popup);
        foreach (var door in doors)
            Tap("door" + door);
        Engine.Run(1);
    }

    static void MilkshakeIngredients(int count)
    {
        Choose(1, 3, 1, 2, 3);
        for (int i = 1; i <= count; i++)
        {
            // Each ingredient gets four seconds for its animation before the next one is dropped.
            Drag("ing" + i, PlateX, PlateY);
            Engine.Run(4);
        }
    }

    [Fact]
    public void Milkshake()
    {
        MilkshakeIngredients(3);
        Tap("Blender");
        Engine.Run(3);
        // The glass goes to (2.5, 1.5), which is neither the plate point nor the counter point.
        Drag("emptyglass", 2.5f, 1.5f);
        Engine.Run(3);
        Assert.Equal(1, Alpha("filledglass"));
        AssertNextLoads(1);
    }

    [Fact]
    public void Donut()
    {
        Choose(2, 3, 1, 2);
        Drag("plate", CounterX, CounterY);
        Engine.Run(2);
        Drag("ing1", CounterX, CounterY);
        Engine.Run(5);
        Tap("cream2");
        Tap("sprinkle3");
        Engine.Run(1);
        Tap("done");
        Engine.Run(3);
        Assert.Equal("c2", Sprite("cream"));
        Assert.Equal("t3", Sprite("sprinkle"));
        AssertNextLoads(1);
    }

    [Fact]
    public void Parfait()
    {
        // The parfait popup needs six seconds and all four doors.
        Choose(3, 6, 1, 2, 3, 4);
        Drag("glass", CounterX, CounterY);
        Engine.Run(2);
        for (int i = 1; i <= 6; i++)
        {
            Drag("ing" + i, CounterX, CounterY);
            Engine.Run(6);
        }
        // "parfrait" is the object's name in the scene, and it is spelled that way on purpose
        // here.
        Assert.Equal(1, Alpha("parfrait"));
        // The cream must end up as a child of glassa.
        Assert.Same(Find("glassa").transform, Find("cream").transform.parent);
        AssertNextLoads(1);
    }

    static void CakeToTheOven()
    {
        Choose(4, 3, 1, 2, 4);
        // The tray drops lower on the counter than the other items do.
        Drag("tray", 0.65f, -0.98f);
        Engine.Run(2);
        for (int i = 1; i <= 3; i++)
        {
            Drag("ing" + i, CounterX, CounterY);
            Engine.Run(5);
        }
        Drag("ing4", CounterX, CounterY);
        Engine.Run(5);
        Drag("flourmesh", 0, 3);
        // The flour mesh loses its meshDrag as soon as it is dropped, before any wait.
        Assert.Null(Find("flourmesh").GetComponent<meshDrag>());
        Engine.Run(4);
        Tap("Beater");
        Engine.Run(7);
        Assert.True(Alpha("layer5") >= 1);
        Tap("ovendoorclose");
    }

    [Fact]
    public void Cake()
    {
        CakeToTheOven();
        // Dropping the tray at the oven point bakes the cake, and the oven door's collider must
        // then be off.
        Drag("traya", 3.05f, -0.68f);
        Engine.Run(5);
        Assert.Equal(1, Alpha("baked"));
        Assert.False(Find("ovendoorclose").GetComponent<BoxCollider>().enabled);
        Drag("traya", 0.65f, -0.78f);
        Engine.Run(2);
        AssertNextLoads(1);
    }

    [Fact]
    public void TrayDroppedOutsideTheOvenGoesBackAndStaysDraggable()
    {
        CakeToTheOven();
        var tray = Find("traya");
        var start = tray.transform.position;
        Drag("traya", 1.5f, 1.5f);
        // A drop outside the oven snaps the tray back at once. The second drag shows it can still
        // be dragged.
        Assert.Equal(start, tray.transform.position);
        Drag("traya", 3.05f, -0.68f);
        Engine.Run(5);
        Assert.Equal(1, Alpha("baked"));
    }

    [Fact]
    public void IngredientDroppedOutsideItsRectangleGoesBackAndCanBeDraggedAgain()
    {
        Choose(1, 3, 1, 2, 3);
        var milk = Find("ing1");
        var start = milk.transform.position;
        // The point (-3,-2) is outside the rectangle, so the milk returns. Its s2_drag is kept and
        // only removed by the drop inside.
        Drag("ing1", -3, -2);
        Assert.Equal(start, milk.transform.position);
        Drag("ing1", PlateX, PlateY);
        Assert.Null(milk.GetComponent<s2_drag>());
        Assert.NotEqual(start, milk.transform.position);
    }

    [Fact]
    public void BlenderTappedBeforeTheThirdIngredientDoesNothing()
    {
        MilkshakeIngredients(2);
        Tap("Blender");
        Engine.Run(3);
        // With only two ingredients in, the blender tap neither makes the glass draggable nor
        // starts the loop sound.
        Assert.Null(Find("emptyglass").GetComponent<s2_drag>());
        Assert.Null(SoundManager.instance.loopSource.clip);
    }
}
