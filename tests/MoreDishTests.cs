/*
 * Follows each dish from kitchen to menu card. A test builds the kitchen under an inactive root,
 * places toppings with an adder where Mouse points, and saves them into the dish's static storage.
 * It then registers and loads a second scene whose loader rebuilds toppings into a dish from those
 * records. Each ends on a menu card that must show done and clear on Reset or Clicked. Storages
 * are static and outlive scene loads and other tests, so every test starts with ResetAll. Scene
 * builders run inside Load, so what they create is captured through locals and read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Dish jobs 11 to 19 (omelette to turkey) and the rules they rest on.</summary>
public class MoreDishTests : GameTest
{
    /// <summary>
    /// The camera at z -10 keeps Mouse on world points. The dish is a child at the origin, so a
    /// topping placed at world (1, 1) gets local position (1, 1).
    /// </summary>
    private static Transform Dish(GameObject root)
    {
        Add<Camera>(root, "Camera").transform.position = new Vector3(0, 0, -10);
        return Child(root, "Dish").transform;
    }

    /// <summary>A dish whose trigger lets a topping dragged off it leave.</summary>
    private static Transform Plate(GameObject root)
    {
        // The 4x4 trigger spans -2 to 2 on both axes, so moving a topping to (5, 5) takes it off
        // the plate.
        Transform dish = Dish(root);
        BoxCollider2D plate = dish.gameObject.AddComponent<BoxCollider2D>();
        plate.isTrigger = true;
        plate.size = new Vector2(4, 4);
        return dish;
    }

    /// <summary>
    /// The template sits under an inactive holder so it never wakes itself. Each copy carries an
    /// image, a collider, and a Topping with a Cooked image child, plus extras such as the remove
    /// handlers.
    /// </summary>
    private static GameObject Prefab(GameObject root, params Type[] extra)
    {
        GameObject holder = Child(root, "Prefabs");
        holder.SetActive(false);
        GameObject p = Child(holder, "Topping");
        p.AddComponent<Image>();
        p.AddComponent<BoxCollider2D>();
        p.AddComponent<Topping>()._cookedImage = Add<Image>(p, "Cooked");
        foreach (Type t in extra)
        {
            p.AddComponent(t);
        }
        return p;
    }

    /// <summary>
    /// The sprites named raw and cooked are what Rebuilt later checks on every rebuilt topping.
    /// </summary>
    private static T Adder<T>(GameObject root, Transform dish, params Type[] extra) where T : AddToPastaBase
    {
        GameObject go = Child(root, typeof(T).Name);
        go.AddComponent<Image>();
        T add = go.AddComponent<T>();
        add._prefab = Prefab(root, extra);
        add._container = dish;
        add._unCooked = Sprite("raw");
        add._cooked = Sprite("cooked");
        return add;
    }

    /// <summary>
    /// AddTopping places at the pointer, so the mouse must move first.
    /// </summary>
    private static void Place(AddToPastaBase add, float x, float y)
    {
        Mouse(x, y);
        add.AddTopping();
    }

    private static Topping[] Toppings(Transform dish)
    {
        return Enumerable.Range(0, dish.childCount).Select(i => dish.GetChild(i).GetComponent<Topping>()).ToArray();
    }

    /// <summary>
    /// xy holds one (x, y) pair per topping in child order; the count must match and the positions
    /// must be exact. For example, Rebuilt(dish, 1, 1, 3, 0) expects two toppings, at (1, 1, 0) and
    /// (3, 0, 0).
    /// </summary>
    private static void Rebuilt(Transform dish, params float[] xy)
    {
        Topping[] t = Toppings(dish);
        Assert.Equal(xy.Length / 2, t.Length);
        for (int i = 0; i < t.Length; i++)
        {
            Assert.True(t[i].transform.localPosition == new Vector3(xy[2 * i], xy[2 * i + 1], 0));
            Assert.Equal("raw", t[i]._image.sprite.name);
            Assert.Equal("cooked", t[i]._cookedImage.sprite.name);
        }
    }

    /// <summary>
    /// The loader's _prefab and _container are set by reflection, and wire sets any extra fields.
    /// dish is assigned when the scene is built during Load, so it is only valid after Load
    /// returns.
    /// </summary>
    private static Transform Rebuild<L>(string name, Action<L, GameObject, Transform> wire = null) where L : MonoBehaviour
    {
        Transform dish = null;
        Scene(name, root =>
        {
            dish = Dish(root);
            L load = Add<L>(root, "Load");
            Set(load, "_prefab", Prefab(root));
            Set(load, "_container", dish);
            wire?.Invoke(load, root, dish);
        });
        Load(name);
        return dish;
    }

    /// <summary>
    /// Complete and tick start hidden, so a card shows done only if its own code turns them on.
    /// </summary>
    private static T Card<T>(GameObject root) where T : MainMenuRecipeBase
    {
        T menu = Add<T>(root, typeof(T).Name);
        menu.dummy = Child(menu.gameObject, "Dummy");
        menu.complete = Child(menu.gameObject, "Complete");
        menu.tick = Child(menu.gameObject, "Tick");
        menu.complete.SetActive(false);
        menu.tick.SetActive(false);
        return menu;
    }

    private static T Menu<T>(string name = "Menu") where T : MainMenuRecipeBase
    {
        T menu = null;
        Scene(name, root => menu = Card<T>(root));
        Load(name);
        return menu;
    }

    /// <summary>
    /// Done means dummy hidden with complete and tick shown; not done is the reverse.
    /// </summary>
    private static void Shows(MainMenuRecipeBase m, bool done)
    {
        Assert.Equal(new[] { !done, done, done }, new[] { m.dummy.activeSelf, m.complete.activeSelf, m.tick.activeSelf });
    }

    private static void DoneThenReset(MainMenuRecipeBase menu)
    {
        Shows(menu, true);
        menu.Reset();
        Shows(menu, false);
    }

    /// <summary>
    /// The storages are static and outlive earlier tests. Each one is reset, and the lists, counts,
    /// flags and sprites it holds are also set directly.
    /// </summary>
    private static void ResetAll()
    {
        OmeletteStorage.Reset();
        OmeletteStorage.fillingCount = 0;
        RemoveFromOmelette.Saved = RemoveFromEasterToppings.Saved = false;
        EasterStorage.Reset();
        GrilledCheeseSandwichStorage.Reset();
        CroissantsStorage.Reset();
        CroissantsStorage.Toppings = new List<ToppingStorage>();
        ChristmasHamStorage.Reset();
        ChristmasHamStorage.Toppings = new List<ToppingStorage>();
        BonbonsStorage.Reset();
        FishSticksStorage.Reset();
        FishSticksStorage.Sauce = FishSticksStorage.Lemon = null;
        PumkinPieStorage.Reset();
        PumkinPieStorage.DecorationSprite = null;
        TurkeyStorage.Reset();
    }

    private static void Run(GameObject root)
    {
        root.SetActive(true);
        EngineHost.Step();
    }

    private static AddToPastaBase[] Adders(GameObject root, Transform dish)
    {
        return new AddToPastaBase[] { Adder<AddToOmelette>(root, dish), Adder<AddToEasterToppings>(root, dish), Adder<AddToGrilledCheeseSandwich>(root, dish),
            Adder<AddToCroissants>(root, dish), Adder<AddToBonbons>(root, dish), Adder<AddToChristmasHam>(root, dish) };
    }

    /// <summary>
    /// The second omelette scene adds cook and show components on the same dish, plus three spots,
    /// the second at (3, 3), for ShowOmeletteToppings to park toppings on.
    /// </summary>
    private static Transform OmeletteTable(out ShowOmeletteToppings show, out Transform[] spots)
    {
        ShowOmeletteToppings s = null;
        Transform[] p = null;
        Transform dish = Rebuild<LoadOmelettes>("Omelette2", (load, r, d) =>
        {
            Set(Add<CookOmeletteToppings>(r, "Cook"), "_container", d);
            s = Add<ShowOmeletteToppings>(r, "Show");
            Set(s, "_container", d);
            p = new[] { Child(r, "Spot0").transform, Child(r, "Spot1").transform, Child(r, "Spot2").transform };
            p[1].localPosition = new Vector3(3, 3, 0);
            Set(s, "_positions", p);
        });
        show = s;
        spots = p;
        return dish;
    }

    [Fact]
    public void Job11_Omelette_ToppingsSavedRebuiltCookedShown_MenuReset()
    {
        ResetAll();
        GameObject root = Root();
        Transform plate = Plate(root);
        AddToOmelette add = Adder<AddToOmelette>(root, plate, typeof(RemoveFromOmelette));
        Omelettes omelette = Add<Omelettes>(root, "Omelette");
        Run(root);
        // Three fillings, at (1, 1), (-2, 0.5) and (0, 0), each counted.
        Place(add, 1, 1);
        omelette.AddToFillingCount();
        Place(add, -2, 0.5f);
        omelette.AddToFillingCount();
        Place(add, 0, 0);
        omelette.AddToFillingCount();
        EngineHost.Step();
        // The third filling is dragged off the egg; its count goes with it.
        plate.GetChild(2).position = new Vector3(5, 5, 0);
        EngineHost.Step();
        // A fourth filling at (3, 0) goes on after the drag-off, so the saved order is (1, 1),
        // (-2, 0.5), (3, 0).
        Place(add, 3, 0);
        omelette.Save();

        Transform dish = OmeletteTable(out ShowOmeletteToppings show, out Transform[] spots);
        Topping[] t = Toppings(dish);
        Rebuilt(dish, 1, 1, -2, 0.5f, 3, 0);
        // After 0.5 s of cooking, the first two records and images are cooked and the third stays
        // raw.
        EngineHost.StepSeconds(0.5f);
        Assert.Equal(new[] { true, true, false }, OmeletteStorage.Toppings.Select(s => s.isCooked));
        Assert.All(t.Take(2), x => Assert.True(x._cookedImage.color.a > 0.99f && x._image.color.a < 0.01f));
        Assert.Equal(1f, t[2]._image.color.a);
        // Show moves the cooked toppings onto spots. The dish keeps only the raw one, spots 0 and
        // 1 get one each, and the second lands at world (3, 3).
        show.Show();
        Assert.Equal(new[] { t[2].transform }, dish.Cast<Transform>());
        Assert.Equal(new[] { 1, 1, 0 }, spots.Select(s => s.childCount));
        Assert.Same(spots[1], t[1].transform.parent);
        Assert.True(t[1].transform.position == new Vector3(3, 3, 0));

        // The card shows done; Reset empties the toppings and Clicked clears IsInitialized.
        OmeletteMenu menu = Menu<OmeletteMenu>();
        DoneThenReset(menu);
        Assert.Empty(OmeletteStorage.Toppings);
        menu.Clicked();
        Assert.False(OmeletteStorage.IsInitialized);
    }

    [Fact]
    public void Job12_EasterEggs_ToppingsColoursAndStripeBandRebuilt_MenuReset()
    {
        ResetAll();
        GameObject root = Root();
        AddToEasterToppings add = Adder<AddToEasterToppings>(root, Dish(root), typeof(RemoveFromEasterToppings));
        EasterToppings egg = Add<EasterToppings>(root, "Egg");
        Run(root);
        // Six distinct colours, red 0.1 to 0.6, so each assert can tell which setter fed which
        // image.
        Color[] c = Enumerable.Range(1, 6).Select(i => new Color(i / 10f, 0, 0)).ToArray();
        Place(add, 0.5f, -1);
        add.SetTopEggColor(c[0]);
        add.SetMiddleEggColor(c[1]);
        add.SetBottomEggColor(c[2]);
        add.SetTopStripeColor(c[3]);
        add.SetMiddleStripeColor(c[4]);
        add.SetBottomStripeColor(c[5]);
        // With the Middle stripe type only band 1 should show, and stripes 3 to 5 carry the three
        // stripe colours.
        add.SetStripeType(EasterStorage.Middle);
        egg.Save();

        LoadEasterToppings loader = null;
        GameObject[] bands = new GameObject[3];
        Transform dish = Rebuild<LoadEasterToppings>("Easter2", (load, r, d) =>
        {
            loader = load;
            load.eggParts = new[] { Add<Image>(r, "Top"), Add<Image>(r, "Middle"), Add<Image>(r, "Bottom") };
            load.stripes = new Image[9];
            for (int i = 0; i < 9; i++)
            {
                // bands[i / 3] is made once per group of three, so band k holds stripes 3k to
                // 3k+2, all starting hidden.
                bands[i / 3] = bands[i / 3] ?? Child(r, "Band" + i / 3);
                bands[i / 3].SetActive(false);
                load.stripes[i] = Add<Image>(bands[i / 3], "Stripe");
            }
        });
        Rebuilt(dish, 0.5f, -1);
        Assert.Equal(c.Take(3), loader.eggParts.Select(i => i.color));
        Assert.Equal(new[] { false, true, false }, bands.Select(b => b.activeSelf));
        Assert.Equal(c.Skip(3), loader.stripes.Skip(3).Take(3).Select(i => i.color));

        EasterMenu menu = Menu<EasterMenu>();
        DoneThenReset(menu);
        Assert.Empty(EasterStorage.Toppings);
        // The menu reset empties the toppings but keeps the egg colours.
        Assert.Equal(c[0], EasterStorage.EggColors[EasterStorage.Top]);

        // An egg saved with no stickers still comes back painted.
        EasterStorage.Save();
        // Reloading runs the builder again, which reassigns loader, so the colour check reads the
        // new scene.
        Load("Easter2");
        Assert.Equal(c.Take(3), loader.eggParts.Select(i => i.color));
    }

    [Fact]
    public void Job13_FishSticks_SauceAndLemonShownAfterSave_MenuReset()
    {
        ResetAll();
        GameObject root = Root();
        AddToFishSticks add = Add<AddToFishSticks>(root, "Add");
        FishSticks fish = Add<FishSticks>(root, "Fish");
        Run(root);
        // The sprites reach storage through the adder; after Save, the loader is expected to show
        // both images with these sprites.
        add.SetSauceSprite(Sprite("ketchup"));
        add.SetLemonSprite(Sprite("lemon"));
        fish.Save();

        Image sauce = null, lemon = null;
        Scene("FishSticks2", r =>
        {
            LoadFishsticks load = Add<LoadFishsticks>(r, "Load");
            Set(load, "_sauceImage", sauce = Add<Image>(r, "Sauce"));
            Set(load, "_lemonImage", lemon = Add<Image>(r, "Lemon"));
            sauce.gameObject.SetActive(false);
            lemon.gameObject.SetActive(false);
        });
        Load("FishSticks2");
        Assert.True(sauce.gameObject.activeSelf && lemon.gameObject.activeSelf);
        Assert.Equal(new[] { "ketchup", "lemon" }, new[] { sauce.sprite.name, lemon.sprite.name });

        FishSticksMenu menu = Menu<FishSticksMenu>();
        DoneThenReset(menu);
        // Reset clears both sprites.
        Assert.True(FishSticksStorage.Sauce == null && FishSticksStorage.Lemon == null);
    }

    /// <summary>
    /// Builds the bread-cutting step. Knife2, arrow and hit start hidden, and the
    /// CompleteReaction's event calls nextStep once the cut reports done.
    /// </summary>
    private static GrilledCheeseCut Cutting()
    {
        GameObject root = Root();
        GrilledCheeseCut cut = Add<GrilledCheeseCut>(root, "Cut");
        cut.cam = Add<Camera>(root, "Camera");
        cut.cam.transform.position = new Vector3(0, 0, -10);
        cut.knife = Child(root, "Knife").transform;
        cut.knife2 = Child(root, "Knife2").transform;
        cut.cChick = Add<Image>(root, "Bread").transform;
        cut.cChickSp = new[] { Sprite("whole"), Sprite("marked"), Sprite("half"), Sprite("quarters") };
        cut.Arrow = new[] { Child(root, "Arrow").transform };
        cut.Hit1 = Child(root, "Hit").transform;
        foreach (Transform t in new[] { cut.knife2, cut.Arrow[0], cut.Hit1 })
        {
            t.gameObject.SetActive(false);
        }
        CompleteReaction complete = Add<CompleteReaction>(root, "Complete");
        UnityEvent e = new UnityEvent();
        e.AddListener(cut.nextStep);
        Set(complete, "_cut", cut);
        Set(complete, "_onComplete", e);
        Run(root);
        return cut;
    }

    [Fact]
    public void Job14_GrilledCheese_CutLeadsToToppingsRebuiltWithSecondSlice_MenuReset()
    {
        ResetAll();
        AddToGrilledCheeseSandwich add = null;
        GrilledCheeseSandwich sandwich = null;
        // This scene is registered but not yet loaded; add and sandwich are set only when the
        // cutting step loads it.
        Scene("GrilledCheeseSandwich2", r =>
        {
            add = Adder<AddToGrilledCheeseSandwich>(r, Dish(r));
            sandwich = Add<GrilledCheeseSandwich>(r, "Sandwich");
        });
        GrilledCheeseCut cut = Cutting();
        Assert.True(cut.Arrow[0].gameObject.activeSelf);
        // Pointing at (1, 0) and clicking the knife hides arrow and knife, shows the hit marker,
        // marks the bread and puts knife2 at (1, 0).
        Mouse(1, 0);
        cut.clickKnife();
        Assert.Equal(new[] { false, false, true }, new[] { cut.Arrow[0], cut.knife, cut.Hit1 }.Select(t => t.gameObject.activeSelf));
        Assert.Equal("marked", cut.cChick.GetComponent<Image>().sprite.name);
        Assert.True(cut.knife2.position == new Vector3(1, 0, 0));
        Mouse(2, -1);
        cut.dragChick();
        Assert.True(cut.knife2.gameObject.activeSelf && cut.knife2.position == new Vector3(2, -1, 0));
        // The first cut halves the bread but does not load the next scene. Three cuts are needed,
        // after which one frame loads GrilledCheeseSandwich2.
        cut.cutChick();
        EngineHost.Step();
        Assert.Equal("half", cut.cChick.GetComponent<Image>().sprite.name);
        Assert.NotEqual("GrilledCheeseSandwich2", Application.loadedLevelName);
        cut.cutChick();
        cut.cutChick();
        Assert.Equal("quarters", cut.cChick.GetComponent<Image>().sprite.name);
        EngineHost.Step();
        Assert.Equal("GrilledCheeseSandwich2", Application.loadedLevelName);

        Place(add, 0, 1);
        Place(add, 1, -1);
        sandwich.Save();
        GameObject slice = null;
        // The second slice starts hidden, and the loader is expected to show it.
        Transform dish = Rebuild<LoadGrilledCheeseSandwich>("GrilledCheeseSandwich3", (load, r, d) =>
        {
            slice = Child(r, "Slice");
            slice.SetActive(false);
            Set(load, "_secondSlice", slice);
        });
        Rebuilt(dish, 0, 1, 1, -1);
        Assert.True(slice.activeSelf);

        GrilledCheeseSandwichMenu menu = Menu<GrilledCheeseSandwichMenu>();
        DoneThenReset(menu);
        menu.Clicked();
        Assert.False(GrilledCheeseSandwichStorage.IsInitialized);
        Assert.Empty(GrilledCheeseSandwichStorage.Toppings);
    }

    [Fact]
    public void Job15_Croissants_RollingPinFlattensDoughThenToppingsRebuilt_MenuReset()
    {
        ResetAll();
        GameObject root = Root();
        Transform dish = Dish(root);
        AddToCroissants add = Adder<AddToCroissants>(root, dish);
        Croissants croissant = Add<Croissants>(root, "Croissant");
        Dough dough = Add<Dough>(root, "Dough");
        // The 2x1 dough collider sits at the origin, while the pin, a trigger, starts at (4, -3)
        // away from it.
        dough.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(2, 1);
        dough._finalScale = new Vector2(1.22f, 1.22f);
        GameObject toppingStep = Child(root, "ToppingStep");
        toppingStep.SetActive(false);
        dough.OnComplete.AddListener(() => toppingStep.SetActive(true));
        RollingPin pin = Add<RollingPin>(root, "Pin");
        pin.transform.localPosition = new Vector3(4, -3, 0);
        pin.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        pin._dough = dough;
        Run(root);

        PointerEventData drag = new PointerEventData(null);
        // Each OnDrag moves the pin to the pointer at the origin, over the dough.
        Mouse(0, 0);
        for (int i = 0; i < 2; i++)
        {
            pin.OnDrag(drag);
            EngineHost.Step();
        }
        // Idle frames follow two passes, and the x scale is 1.05.
        EngineHost.Step(3);
        Assert.Equal(1.05f, dough.transform.localScale.x, 4);
        for (int i = 0; i < 3; i++)
        {
            pin.OnDrag(drag);
            EngineHost.Step();
        }
        // Five passes leave the dough open. The sixth completes it at x scale 1.25 with z kept at
        // 1, and its listener opens the topping step.
        Assert.False(dough.IsComplete || toppingStep.activeSelf);
        pin.OnDrag(drag);
        EngineHost.Step();
        Assert.True(dough.IsComplete && toppingStep.activeSelf);
        Assert.Equal(1.25f, dough.transform.localScale.x, 4);
        Assert.Equal(1f, dough.transform.localScale.z);
        // Ending the drag returns the pin to (4, -3).
        pin.OnEndDrag(drag);
        Assert.True(pin.transform.localPosition == new Vector3(4, -3, 0));

        Place(add, 0.5f, 0.5f);
        croissant.Save();
        Rebuilt(Rebuild<LoadCroissants>("Croissants2"), 0.5f, 0.5f);

        CroissantsMenu menu = Menu<CroissantsMenu>();
        DoneThenReset(menu);
        Assert.Empty(CroissantsStorage.Toppings);
    }

    /// <summary>
    /// The adder is built with no container; the test that needs one sets it afterwards. One top
    /// image and one swirl image start hidden.
    /// </summary>
    private static BonbonsDecorationsHelper Decorations(GameObject root)
    {
        BonbonsDecorationsHelper h = Add<BonbonsDecorationsHelper>(root, "Decorations");
        h.AddToBonbons = Adder<AddToBonbons>(root, null);
        h.WhiteTop = Sprite("whiteTop");
        h.StrawberrySwirl = Sprite("strawberry");
        h.ChocolateTop = new[] { Add<Image>(root, "Top") };
        h.Swirl = new[] { Add<Image>(root, "Swirl") };
        h.ChocolateTop[0].gameObject.SetActive(false);
        h.Swirl[0].gameObject.SetActive(false);
        return h;
    }

    /// <summary>
    /// Milk names the chocolate sprite checked after loading, and each mould gets its own
    /// decorations helper.
    /// </summary>
    private static Mold Mould(GameObject root, string name)
    {
        Mold m = Add<Mold>(root, name);
        m.Milk = Sprite("milk");
        m.Chocolates = new[] { Add<Image>(m.gameObject, "Chocolate") };
        m.Helper = Decorations(m.gameObject);
        return m;
    }

    [Fact]
    public void Job16_Bonbons_MouldChocolateTopSwirlAndToppingsRebuilt_MenuReset()
    {
        ResetAll();
        GameObject root = Root();
        Transform dish = Dish(root);
        BonbonsDecorationsHelper deco = Decorations(root);
        AddToBonbons add = deco.AddToBonbons;
        add._container = dish;
        Bonbons bonbon = Add<Bonbons>(root, "Bonbon");
        Run(root);
        // Picks a heart mould, milk chocolate, a white top and a strawberry swirl; the helper
        // shows its top and swirl at once.
        add.SetMoldType((int)MoldType.Heart);
        add.SetChocolateTypeUsed((int)ChocolateType.Milk);
        deco.SetChocolateTop((int)ChocolateTop.White);
        deco.SetChocolateSwirl((int)SwirlTop.Strawberry);
        Assert.True(deco.ChocolateTop[0].gameObject.activeSelf && deco.Swirl[0].gameObject.activeSelf);
        Place(add, -1, 1);
        bonbon.Save();

        Mold[] molds = null;
        dish = Rebuild<LoadBonbons>("Bonbons2", (load, r, d) =>
        {
            // Only the chosen Heart mould is expected active, with milk chocolate, a white top and
            // a strawberry swirl, while Flower's helper stays hidden.
            molds = new[] { load.MoldType_Flower = Mould(r, "Flower"), load.MoldType_Heart = Mould(r, "Heart"), load.MoldType_Round = Mould(r, "Round") };
        });
        Rebuilt(dish, -1, 1);
        Assert.Equal(new[] { false, true, false }, molds.Select(m => m.gameObject.activeSelf));
        Mold heart = molds[1];
        Assert.Equal("milk", heart.Chocolates[0].sprite.name);
        Assert.True(heart.Helper.ChocolateTop[0].gameObject.activeSelf && heart.Helper.Swirl[0].gameObject.activeSelf);
        Assert.Equal(new[] { "whiteTop", "strawberry" }, new[] { heart.Helper.ChocolateTop[0].sprite.name, heart.Helper.Swirl[0].sprite.name });
        Assert.False(molds[0].Helper.ChocolateTop[0].gameObject.activeSelf);

        BonbonsMenu menu = Menu<BonbonsMenu>();
        DoneThenReset(menu);
        // Reset keeps the mould choice; Clicked clears it to None.
        Assert.Equal(MoldType.Heart, BonbonsStorage.MoldTypeUsed);
        menu.Clicked();
        Assert.True(BonbonsStorage.MoldTypeUsed == MoldType.None && !BonbonsStorage.IsInitialized);
    }

    [Fact]
    public void Job17_ChristmasHam_ToppingsRebuilt_MenuReset()
    {
        ResetAll();
        GameObject root = Root();
        AddToChristmasHam add = Adder<AddToChristmasHam>(root, Dish(root));
        ChristmasHam ham = Add<ChristmasHam>(root, "Ham");
        Run(root);
        // Two toppings, expected back in the order they were placed.
        Place(add, 1.5f, 0);
        Place(add, -1, -1);
        ham.Save();
        Rebuilt(Rebuild<LoadChristmasHam>("ChristmasHam2"), 1.5f, 0, -1, -1);

        ChristmasHamMenu menu = Menu<ChristmasHamMenu>();
        DoneThenReset(menu);
        Assert.Empty(ChristmasHamStorage.Toppings);
        menu.Clicked();
        Assert.False(ChristmasHamStorage.IsInitialized);
    }

    [Fact]
    public void Job18_PumpkinPie_DecorationKeptForKitchenAndLoad_MenuReset()
    {
        ResetAll();
        PumkinPie pie = null;
        Scene("PumkinPie", r =>
        {
            pie = Add<PumkinPie>(r, "Pie");
            pie.Decoration = Add<Image>(r, "Decoration");
            pie.Decoration.sprite = Sprite("plain");
            pie.Decoration.gameObject.AddComponent<SwitchSprite>().image = pie.Decoration;
        });
        Load("PumkinPie");
        Assert.Equal("plain", pie.Decoration.sprite.name);
        // The decoration is changed through SwitchSprite, then saved.
        pie.Decoration.GetComponent<SwitchSprite>().ChangeImage(Sprite("cream"));
        pie.Save();
        Image shown = null;
        Scene("PumkinPie2", r => Add<LoadPumkinPie>(r, "Load").Decoration = shown = Add<Image>(r, "Decoration"));
        Load("PumkinPie2");
        Assert.Equal("cream", shown.sprite.name);
        // Reloading the kitchen scene shows the saved cream decoration in place of plain.
        Load("PumkinPie");
        Assert.Equal("cream", pie.Decoration.sprite.name);

        PumkinPieMenu menu = Menu<PumkinPieMenu>();
        DoneThenReset(menu);
        menu.Clicked();
        Assert.False(PumkinPieStorage.IsInitialized);
        // Clicked clears IsInitialized yet keeps the decoration sprite.
        Assert.Equal("cream", PumkinPieStorage.DecorationSprite.name);
    }

    [Fact]
    public void Job19_Turkey_SavedShowsTick_MenuReset()
    {
        ResetAll();
        Turkey turkey = null;
        Scene("Turkey", r => turkey = Add<Turkey>(r, "Turkey"));
        Load("Turkey");
        turkey.Save();
        TurkeyMenu menu = Menu<TurkeyMenu>();
        // Unlike the other cards, a saved turkey keeps dummy shown and complete hidden, with only
        // the tick on.
        Assert.Equal(new[] { true, false, true }, new[] { menu.dummy.activeSelf, menu.complete.activeSelf, menu.tick.activeSelf });
        menu.Reset();
        Assert.False(menu.tick.activeSelf);
        menu.Clicked();
        // After Clicked, a freshly loaded menu scene shows no tick.
        Assert.False(Menu<TurkeyMenu>("Menu2").tick.activeSelf);
    }

    /// <summary>Each kitchen's reset clears the saved flag (and the omelette's filling count); some stores keep their toppings or choices.</summary>
    [Fact]
    public void Job11_Rules_KitchenResetClearsSavedFlagAndKeepsSomeChoices()
    {
        ResetAll();
        GameObject root = Root();
        Transform dish = Dish(root);
        // Six adders, in the order omelette, Easter, grilled cheese, croissants, bonbons, ham;
        // each places one topping at (1, 1).
        AddToPastaBase[] adds = Adders(root, dish);
        Omelettes omelette = Add<Omelettes>(root, "Omelette");
        EasterToppings egg = Add<EasterToppings>(root, "Egg");
        GrilledCheeseSandwich sandwich = Add<GrilledCheeseSandwich>(root, "Sandwich");
        Croissants croissant = Add<Croissants>(root, "Croissant");
        Bonbons bonbon = Add<Bonbons>(root, "Bonbon");
        ChristmasHam ham = Add<ChristmasHam>(root, "Ham");
        FishSticks fish = Add<FishSticks>(root, "Fish");
        PumkinPie pie = Add<PumkinPie>(root, "Pie");
        pie.Decoration = Add<Image>(root, "Decoration");
        Turkey turkey = Add<Turkey>(root, "Turkey");
        Run(root);
        foreach (AddToPastaBase add in adds)
        {
            Place(add, 1, 1);
        }
        omelette.AddToFillingCount();
        ((AddToEasterToppings)adds[1]).SetTopEggColor(Color.black);
        ((AddToBonbons)adds[4]).SetMoldType((int)MoldType.Round);
        Add<AddToFishSticks>(root, "AddFish").SetSauceSprite(Sprite("ketchup"));
        pie.Decoration.sprite = Sprite("cream");
        omelette.Save(); egg.Save(); sandwich.Save(); croissant.Save(); bonbon.Save(); ham.Save(); fish.Save(); pie.Save(); turkey.Save();

        // Every store's IsInitialized goes false. Croissants and ham keep their one topping while
        // the others empty, and the filling count and Saved flags clear. The Easter colour, sauce
        // and decoration stay, and the mould returns to None.
        omelette.ResetProgress(); egg.ResetProgress(); sandwich.ResetProgress(); croissant.ResetProgress(); bonbon.ResetProgress();
        ham.ResetProgress(); fish.ResetProgress(); pie.Reset(); turkey.Reset();
        Assert.DoesNotContain(true, new[] { OmeletteStorage.IsInitialized, EasterStorage.IsInitialized, GrilledCheeseSandwichStorage.IsInitialized,
            CroissantsStorage.IsInitialized, BonbonsStorage.IsInitialized, ChristmasHamStorage.IsInitialized, FishSticksStorage.IsInitialized,
            PumkinPieStorage.IsInitialized, TurkeyStorage.IsInitialized });
        Assert.Equal(new[] { 0, 0, 0, 1, 0, 1 }, new[] { OmeletteStorage.Toppings, EasterStorage.Toppings, GrilledCheeseSandwichStorage.Toppings,
            CroissantsStorage.Toppings, BonbonsStorage.Toppings, ChristmasHamStorage.Toppings }.Select(l => l.Count));
        Assert.Equal(0, OmeletteStorage.fillingCount);
        Assert.False(RemoveFromOmelette.Saved || RemoveFromEasterToppings.Saved);
        Assert.Equal(Color.black, EasterStorage.EggColors[EasterStorage.Top]);
        Assert.Equal(MoldType.None, BonbonsStorage.MoldTypeUsed);
        Assert.Equal("ketchup", FishSticksStorage.Sauce.name);
        Assert.Equal("cream", PumkinPieStorage.DecorationSprite.name);
    }

    /// <summary>Before any save the loaders rebuild nothing and the cards stay plain, but ham and croissants rebuild anyway and the pie loses its decoration.</summary>
    [Fact]
    public void Job11_Rules_LoadBeforeAnySave()
    {
        ResetAll();
        GameObject root = Root();
        Transform dish = Dish(root);
        AddToPastaBase[] adds = Adders(root, dish);
        Run(root);
        foreach (AddToPastaBase add in adds)
        {
            Place(add, 1, 1);
        }
        ((AddToBonbons)adds[4]).SetMoldType((int)MoldType.Flower);
        // The sauce goes into storage directly, with no save.
        FishSticksStorage.SetSaus(Sprite("ketchup"));

        Transform[] dishes = new Transform[6];
        GameObject slice = null;
        Image sauce = null, decoration = null;
        Mold flower = null;
        Scene("Loads", r =>
        {
            GameObject prefab = Prefab(r);
            MonoBehaviour[] loads = { Add<LoadOmelettes>(r, "O"), Add<LoadEasterToppings>(r, "E"), Add<LoadGrilledCheeseSandwich>(r, "G"),
                Add<LoadCroissants>(r, "C"), Add<LoadBonbons>(r, "B"), Add<LoadChristmasHam>(r, "H") };
            for (int i = 0; i < 6; i++)
            {
                Set(loads[i], "_prefab", prefab);
                // Each loader gets its own dish at the same index, so only dishes 3 (croissants)
                // and 5 (ham) are expected to get a topping.
                Set(loads[i], "_container", dishes[i] = Child(r, "Dish").transform);
            }
            Set(loads[2], "_secondSlice", slice = Child(r, "Slice"));
            slice.SetActive(false);
            ((LoadBonbons)loads[4]).MoldType_Flower = flower = Mould(r, "Flower");
            LoadFishsticks fish = Add<LoadFishsticks>(r, "F");
            Set(fish, "_sauceImage", sauce = Add<Image>(r, "Sauce"));
            sauce.gameObject.SetActive(false);
            decoration = Add<Image>(r, "Decoration");
            decoration.sprite = Sprite("plain");
            Add<LoadPumkinPie>(r, "P").Decoration = decoration;
        });
        Load("Loads");
        Assert.Equal(new[] { 0, 0, 0, 1, 0, 1 }, dishes.Select(d => d.childCount));
        // The flower mould is shown but has no chocolate sprite, slice and sauce stay hidden, and
        // the pie loader clears the decoration.
        Assert.True(flower.gameObject.activeSelf && flower.Chocolates[0].sprite == null);
        Assert.False(slice.activeSelf || sauce.gameObject.activeSelf);
        Assert.Null(decoration.sprite);

        MainMenuRecipeBase[] cards = null;
        Scene("Menu", r => cards = new MainMenuRecipeBase[] { Card<OmeletteMenu>(r), Card<EasterMenu>(r), Card<FishSticksMenu>(r), Card<GrilledCheeseSandwichMenu>(r),
            Card<CroissantsMenu>(r), Card<BonbonsMenu>(r), Card<ChristmasHamMenu>(r), Card<PumkinPieMenu>(r), Card<TurkeyMenu>(r) });
        Load("Menu");
        // With nothing saved, every card shows plain.
        Assert.All(cards, c => Shows(c, false));
    }

    /// <summary>A topping dragged off the dish leaves the omelette and Easter stores before a save, but stays stored after one.</summary>
    [Fact]
    public void Job11_Rules_ToppingDraggedOffLeavesStoreOnlyBeforeSave()
    {
        ResetAll();
        GameObject root = Root();
        Transform dish = Plate(root);
        AddToOmelette omelette = Adder<AddToOmelette>(root, dish, typeof(RemoveFromOmelette));
        AddToEasterToppings egg = Adder<AddToEasterToppings>(root, dish, typeof(RemoveFromEasterToppings));
        Omelettes save = Add<Omelettes>(root, "Omelette");
        Run(root);
        // Two omelette toppings and one Easter topping, in that child order.
        Place(omelette, 1, 1);
        Place(omelette, 0, 0);
        Place(egg, -1, 0);
        EngineHost.Step();
        Topping[] t = Toppings(dish);
        // t[0] and t[2] leave the 4x4 plate and drop out of the dish and their stores, so the
        // omelette store keeps only t[1]'s record and the Easter store is empty.
        t[0].transform.position = new Vector3(5, 5, 0);
        t[2].transform.position = new Vector3(5, -5, 0);
        EngineHost.Step();
        Assert.Equal(1, dish.childCount);
        Assert.Equal(new[] { t[1]._topping }, OmeletteStorage.Toppings);
        Assert.Empty(EasterStorage.Toppings);

        // After Save, the same drag removes t[1] from the dish, but its record stays stored.
        save.Save();
        t[1].transform.position = new Vector3(5, 5, 0);
        EngineHost.Step();
        Assert.Equal(0, dish.childCount);
        Assert.Equal(new[] { t[1]._topping }, OmeletteStorage.Toppings);
    }
}
