/*
 * Builds every scene of the project in code: Register maps build indices 1 to 6 to the builder
 * methods below, and Engine.Load runs one of them after destroying the previous scene's objects.
 * The builders layer small helpers: Obj places a named object under an optional parent, Sprite
 * adds a renderer with alpha and uniform scale, Button adds a collider and a tk2dButton aimed at
 * the scene script, and Animated adds an Animator. Many objects start at alpha 0, scale 0,
 * inactive or with a disabled button or Animator, so that the scene scripts can reveal them.
 * Scenes 2 to 5 each call Effects for their sound and particle objects, since a scene load
 * destroys the previous scene's ones.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds, in code, the objects, components and inspector values that each scene's scripts look
/// up, in place of Unity's scene files. Build indices 0 and 7 are not part of this project.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Engine.Register writes into a dictionary, so registering an index again replaces its
    /// builder. Loading an index with no builder only clears the old scene.
    /// </summary>
    public static void Register()
    {
        Engine.Register(1, Mood);
        Engine.Register(2, Kitchen);
        Engine.Register(3, Conversation);
        Engine.Register(4, Dressup);
        Engine.Register(5, Landscape);
        Engine.Register(6, Drawing);
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to the parent. With no
    /// parent the object is a root and x and y are world coordinates; z is always 0.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y);
        return o;
    }

    /// <summary>
    /// The colour stays white and only alpha varies. Scale sets x and y and leaves z at 1, so scale
    /// 0 gives a sprite of zero size.
    /// </summary>
    static GameObject Sprite(string name, float x = 0, float y = 0, float alpha = 1, float scale = 1, GameObject parent = null)
    {
        var o = Obj(name, x, y, parent);
        o.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
        o.transform.localScale = new Vector3(scale, scale, 1);
        return o;
    }

    // A sprite with a collider and a tk2dButton that sends the method, and the argument if any.
    static GameObject Button(string name, GameObject target, string method, object argument = null, bool on = true, float x = 0, float y = 0, float scale = 1, GameObject parent = null)
    {
        // With on false, tk2dButton returns from OnMouseDown without sending, but the BoxCollider
        // still lets Engine deliver mouse events. A null argument sends the message alone; a
        // number such as i + 1 arrives as the target method's single parameter.
        var o = Sprite(name, x, y, 1, scale, parent);
        o.AddComponent<BoxCollider>();
        var button = o.AddComponent<tk2dButton>();
        button.targetObject = target;
        button.messageName = method;
        button.argument = argument;
        button.enabled = on;
        return o;
    }

    /// <summary>
    /// The Animator is disabled unless on is true. Returning the same object lets a call wrap
    /// Button or Sprite directly.
    /// </summary>
    static GameObject Animated(GameObject o, bool on = false)
    {
        o.AddComponent<Animator>().enabled = on;
        return o;
    }

    /// <summary>
    /// Each particle object is a root at the origin, and its ParticleSystem starts out not playing.
    /// </summary>
    static void Particles(params string[] names)
    {
        foreach (var name in names)
            Obj(name).AddComponent<ParticleSystem>();
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// The int is appended to the string, so Clips("cheerUp") gives clips named cheerUp1, cheerUp2
    /// and cheerUp3.
    /// </summary>
    static AudioClip[] Clips(string name) => new[] { Clip(name + 1), Clip(name + 2), Clip(name + 3) };

    // What scenes 2-5 share: the SoundManager and the effect particles.
    static void Effects()
    {
        // Both AudioSources sit on the SoundManager object itself. GetComponent<AudioSource> there
        // returns the first one, which is effectSource.
        var o = Obj("SoundManager");
        var sound = o.AddComponent<SoundManager>();
        sound.effectSource = o.AddComponent<AudioSource>();
        sound.loopSource = o.AddComponent<AudioSource>();
        sound.cabinetDoor = Clip("cabinetDoor");
        sound.blenderSound = Clip("blenderSound");
        sound.beaterSound = Clip("beaterSound");
        sound.ovenSound = Clip("ovenSound");
        sound.LetsPlay = Clip("LetsPlay");
        sound.LetsGetCreative = Clip("LetsGetCreative");
        sound.arrayOfCheerUps = Clips("cheerUp");
        sound.arrayRandomSounds = Clips("random");
        Particles("flowers", "emoji", "endtask", "hit1", "hit2", "hit3", "hit4");
        // Find succeeds because endtask was just created as an active root. The AudioSource is its
        // own, separate from the SoundManager's two.
        GameObject.Find("endtask").AddComponent<AudioSource>();
    }

    // The next arrow waits off screen; its LeftArrowEffect is enabled once it has slid in.
    static void Next(GameObject script)
    {
        // x 7 is a world position, since the arrow has no parent. The LeftArrowEffect is added
        // disabled, and Engine calls Start only on enabled behaviours, so its bounce is not set up
        // until it is enabled.
        Button("next", script, "next", x: 7).AddComponent<LeftArrowEffect>().enabled = false;
    }

    static void Girl()
    {
        // All seven layers are created at (0, -0.5) in this order. Dressup and Landscape both call
        // this, so both scenes have the same layer names at the same place.
        foreach (var layer in new[] { "hair", "backhair", "shoe", "bag", "dress", "pant", "top" })
            Sprite(layer, 0, -0.5f);
    }

    static void Mood()
    {
        var script = Obj("s1_Mood");
        var obj = Obj("Obj");
        // The bar is a child of Obj at the origin, so it sits at world (-1.9, -2). Its size starts
        // with a width of 0 and a height of 0.26.
        Sprite("bar", -1.9f, -2, parent: obj).GetComponent<SpriteRenderer>().size = new Vector2(0, 0.26f);
        Obj("title", 0.22f, 4);
        // The music button starts at scale 0, with its button disabled and its Animator off.
        Animated(Button("music", script, "tapMusicBtn", on: false, x: -4, y: 2.5f, scale: 0));
        string[] hearts = { "foodHeart", "socialHeart", "creativeHeart" };
        // For i = 0, 1, 2 the hearts send tapOption with 1, 2 or 3 and sit at x -4, -2 and 0. Each
        // starts at scale 0 and disabled.
        for (int i = 0; i < 3; i++)
            Animated(Button(hearts[i], script, "tapOption", i + 1, false, 2 * i - 4, -1.5f, 0));
        foreach (var name in new[] { "food", "social", "creative", "arrw", "Off" })
            Sprite(name, alpha: 0);
        // The fill sprites start at width 1.24 and height 0.
        foreach (var name in new[] { "food_Fill", "social_Fill", "creative_Fill" })
            Sprite(name).GetComponent<SpriteRenderer>().size = new Vector2(1.24f, 0);
        // The handle On is created after the mood script's lookups would run, and it starts
        // disabled at (3, -2).
        Button("On", script, "tapHandle", on: false, x: 3, y: -2);

        // The moods hang below MainObj, so the rising wheel carries each of them past the Pointer.
        var mood = script.AddComponent<s1_Mood>();
        mood.Obj = obj;
        mood.moods = new List<GameObject>();
        mood.expressions = new List<Sprite>();
        var wheel = Obj("MainObj");
        // Mood i sits at world y -i, from mood1 at -1 down to mood6 at -6. The Pointer's 1 by 0.2
        // box and a mood's 1 by 0.5 box overlap in Engine's physics only when their y values
        // differ by less than (0.5 + 0.2) / 2 = 0.35. At build, mood1 is 1 away, so no trigger
        // fires.
        for (int i = 1; i <= 6; i++)
        {
            var face = Sprite("mood" + i, 0, -i, parent: wheel);
            face.tag = "colliders";
            face.AddComponent<Collider2D>().size = new Vector2(1, 0.5f);
            mood.moods.Add(face);
            // expressions is built in step with moods, so expressions[k] is named expression(k +
            // 1) and pairs with moods[k].
            mood.expressions.Add(new Sprite { name = "expression" + i });
        }
        var pointer = Obj("Pointer");
        // Engine's physics sends OnTriggerEnter2D to every MonoBehaviour on the Pointer, which
        // here is only ExpressionCol.
        pointer.AddComponent<ExpressionCol>();
        pointer.AddComponent<Collider2D>().size = new Vector2(1, 0.2f);
        Sprite("expression", 3, 1);
        var music = Obj("BgSound").AddComponent<AudioSource>();
        music.clip = Clip("BgSound");
        // The background music is marked playing while the scene is built, before any script's
        // Start runs.
        music.Play();
        Obj("TsAdsManager").AddComponent<TsAdsManager>();
    }

    // An ingredient set, inactive until its recipe is chosen; the ingredients wait above the counter.
    static GameObject IngredientSet(string name, int count)
    {
        // Ingredient i sits at x 0.9i - 5 and y 2: ing1 at -4.1, ing2 at -3.2 and so on, each
        // tagged ings. The set is deactivated only after its children exist, so GameObject.Find,
        // which needs activeInHierarchy, cannot see any of them until the set is activated.
        var set = Obj(name);
        for (int i = 1; i <= count; i++)
            Sprite("ing" + i, 0.9f * i - 5, 2, parent: set).tag = "ings";
        set.SetActive(false);
        return set;
    }

    /// <summary>
    /// This takes the first count children in creation order. Ingredients(ingSet4, 3) gives ing1 to
    /// ing3 and leaves out ing4. A count above the child count throws out of GetChild.
    /// </summary>
    static List<GameObject> Ingredients(GameObject set, int count)
    {
        var list = new List<GameObject>();
        for (int i = 0; i < count; i++)
            list.Add(set.transform.GetChild(i).gameObject);
        return list;
    }

    static void Kitchen()
    {
        var script = Obj("s2_Kitchen");
        var kitchen = script.AddComponent<s2_Kitchen>();
        Effects();
        Particles("donutdecor", "donutstars", "flourpar");

        kitchen.ingSet1 = IngredientSet("ingSet1", 3);
        for (int i = 1; i <= 3; i++)
            Sprite("scoop" + i, alpha: 0, parent: kitchen.ingSet1);
        kitchen.ingSet2 = IngredientSet("ingSet2", 1);
        // ingSet2 has one ingredient, ing1, which gets the cream and sprinkle overlays.
        var donut = kitchen.ingSet2.transform.GetChild(0).gameObject;
        Sprite("cream", alpha: 0, parent: donut);
        Sprite("sprinkle", alpha: 0, parent: donut);
        kitchen.ingSet3 = IngredientSet("ingSet3", 6);
        // Child 2 is ing3 and child 3 is ing4 of ingSet3. ing4 gets both a cream and a label.
        Sprite("lid", parent: kitchen.ingSet3.transform.GetChild(2).gameObject);
        Sprite("cream", parent: kitchen.ingSet3.transform.GetChild(3).gameObject);
        Sprite("label", parent: kitchen.ingSet3.transform.GetChild(3).gameObject);
        for (int i = 1; i <= 2; i++)
            Sprite("cookie" + i, alpha: 0, parent: kitchen.ingSet3);
        kitchen.ingSet4 = IngredientSet("ingSet4", 4);
        // The cake runs as selection 4 through set2Ings; its flour packet ing4 comes later.
        kitchen.set1Ings = Ingredients(kitchen.ingSet1, 3);
        kitchen.set2Ings = Ingredients(kitchen.ingSet4, 3);
        kitchen.set3Ings = Ingredients(kitchen.ingSet3, 6);
        kitchen.set4Ings = new List<GameObject>();

        Sprite("layer", alpha: 0);
        Sprite("Base", scale: 0);
        for (int i = 1; i <= 4; i++)
        {
            // For i from 1 to 4, item i and door i sit at x -3, -1, 1 and 3, with the doors lower
            // at y -2.5. The items start at scale 0 and all eight buttons start disabled.
            Animated(Button("item" + i, script, "selectItem", i, false, 2 * i - 5, 0, 0));
            Button("door" + i, script, "tapDoors", i, false, 2 * i - 5, -2.5f);
        }
        foreach (var name in new[] { "arrw1", "arrw2", "arrw3", "arrw4", "arrw", "arrw_1", "arrw_2", "arrw_3", "milkanim", "yogurtanim", "baking" })
            Animated(Sprite(name, alpha: 0));
        foreach (var name in new[] { "arrwIndi", "arrwIndi2", "arrwIndi3", "arrwIndi4", "arrwIndi5", "Door Open", "Door Open2" })
            Sprite(name, alpha: 0);
        Sprite("expression", 4, 2.5f);
        Obj("cap", 0.4f, 1.2f);
        Button("Blender", script, "tapBlender", on: false, x: 0.4f, y: 0.8f);

        // Each draggable waits more than 1 unit from its target, outside the drop rectangles.
        Sprite("emptyglass", -1.5f, -2.2f);
        // The third number passed to Sprite is alpha. The visible emptyglass at (-1.5, -2.2) and
        // its hidden target emptyglassa at (2.5, 1.5) are about 5.45 units apart.
        Animated(Sprite("emptyglassa", 2.5f, 1.5f, 0));
        Sprite("filledglass", 2.5f, 1.5f, 0);
        Sprite("tray", -3, -2);
        // traya is invisible, and pan, layer1 to layer5 and baked are its children at its own
        // position, so they move with it. layer1 to layer4 start at scale 0 and layer5 and baked
        // at alpha 0.
        var tray = Sprite("traya", 0.65f, -0.98f, 0);
        Sprite("pan", parent: tray);
        for (int i = 1; i <= 4; i++)
            Sprite("layer" + i, scale: 0, parent: tray);
        Sprite("layer5", alpha: 0, parent: tray);
        Sprite("baked", alpha: 0, parent: tray);
        Sprite("oilpouring", 1.2f, 0, scale: 0);
        Sprite("flour", 0.9f, -0.3f, scale: 0);
        Sprite("flourmesh", -7, 3);
        Button("Beater", script, "tapBeater", on: false, x: -7, y: -3);
        // The closed oven door is the button, and the open door sprite shares its position at
        // alpha 0.
        Button("ovendoorclose", script, "tapOvenBtn", on: false, x: 3.05f, y: -0.68f);
        Sprite("ovendooropen", 3.05f, -0.68f, 0);

        Sprite("popup", 0, 1, scale: 0);
        for (int i = 1; i <= 6; i++)
            Sprite("ing" + i + "_a", i - 3.5f, 1, scale: 0);
        Sprite("glass", -3, -2);
        // glassfill is a child of the invisible glassa, so it follows glassa wherever it moves.
        Sprite("glassfill", parent: Sprite("glassa", 0.65f, -0.6f, 0));
        Sprite("parfrait", 0.65f, -0.6f, 0);
        Sprite("plate", -3, -2);
        Sprite("platea", 0.65f, -0.6f, 0);

        Sprite("popupdonut", 0, 1, scale: 0);
        for (int i = 1; i <= 4; i++)
            Animated(Button("cream" + i, script, "tapCream", i, false, i - 2.5f, 1.5f, 0));
        for (int i = 1; i <= 3; i++)
            Animated(Button("sprinkle" + i, script, "tapSprinkle", i, false, i - 2, 0.5f, 0));
        Sprite("creamlayer", alpha: 0);
        Sprite("sprinklelayer", alpha: 0);
        Animated(Button("done", script, "tapDone", on: false, y: -0.5f));
        Next(script);
    }

    static void Conversation()
    {
        var script = Obj("s3_Conversation");
        script.AddComponent<s3_Conversation>();
        Effects();
        // The two popups sit left and right of centre at scale 0.
        Sprite("popup1", -1.5f, 0.5f, scale: 0);
        Sprite("popup2", 1.5f, 0.5f, scale: 0);
        Next(script);
    }

    static void Dressup()
    {
        var script = Obj("s4_Dressup");
        var dressup = script.AddComponent<s4_Dressup>();
        Effects();
        string[] kinds = { "Bag", "Dress", "Pant", "Top" };
        var sets = new GameObject[4];
        for (int s = 0; s < 4; s++)
        {
            // Set 1 starts at x -2.92 and the others at -3.64. Each holds six enabled buttons,
            // 1.28 apart, that send tapBag, tapDress, tapPant or tapTop with 1 to 6. Only set1
            // stays active, so the other sets' buttons cannot be found until shown.
            sets[s] = Obj("set" + (s + 1), s == 0 ? -2.92f : -3.64f);
            for (int i = 1; i <= 6; i++)
                Button(kinds[s] + i, script, "tap" + kinds[s], i, x: 1.28f * (i - 1), parent: sets[s]);
            sets[s].SetActive(s == 0);
        }
        // Rod1 lies under set2, at world (-3.68, 0.85), and is hidden along with it.
        Obj("Rod1", -0.04f, 0.85f, sets[1]);
        dressup.set1 = sets[0];
        dressup.set2 = sets[1];
        dressup.set3 = sets[2];
        dressup.set4 = sets[3];
        // The two change buttons are the only ones here whose Animator starts enabled.
        Animated(Button("changebtn", script, "NextBtn", x: 4, y: -2.5f), true);
        Animated(Button("changebtn2", script, "BackBtn", x: -4, y: -2.5f), true);
        Button("hairbtn", script, "tapHairBtn", x: 4, y: 2);
        Button("shoebtn", script, "tapShoeBtn", x: 4, y: 1);
        Girl();
        // AdImage is built inactive and becomes visible only when its ShowImage component
        // activates it.
        dressup.AdImage = Obj("AdImage");
        dressup.AdImage.AddComponent<ShowImage>();
        dressup.AdImage.SetActive(false);
        Next(script);
    }

    static void Landscape()
    {
        // The object and component names keep the spelling s5_Lanscape.
        var script = Obj("s5_Lanscape");
        script.AddComponent<s5_Lanscape>();
        Effects();
        Girl();
        for (int i = 1; i <= 3; i++)
            Sprite("grl" + i, 8, -0.6f);
        Button("Button", script, "tapBtn", on: false, x: -4, y: 2.5f);
        // Resources.Load gives null when the png is absent, and the show command then prints "-"
        // for this sprite.
        Sprite("bg").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("6 Landscapes/Landscape 1");
        // bg2 is turned 90 degrees about z.
        Sprite("bg2").transform.localRotation = Quaternion.Euler(0, 0, 90);
        Next(script);
    }

    static void Drawing()
    {
        var script = Obj("s6_Drawing");
        // The drawing script is the only one in a namespace. This scene calls no Effects, so it
        // has no SoundManager.
        script.AddComponent<unitycoder_MobilePaint.s6_Drawing>();
        Obj("title", 0, 4);
        for (int i = 1; i <= 5; i++)
            Button("option" + i, script, "tapDrawing", i, false, 2 * i - 6, 0, 0);
    }
}
