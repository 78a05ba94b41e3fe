/*
 * Exercises ten dish kitchens through a test harness that registers and loads scenes. Each test
 * registers a "Kitchen" scene built by one of the kitchen builders, drives the dish's components,
 * then reloads it with Again to check that the saved state is rebuilt. It then loads a generated
 * menu scene to check the dish card's done state and its reset. The builders record the components
 * they make in instance fields, which the test reads after each load. Dish stores are static and
 * outlive a test, so the constructor empties them before each test runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Dish jobs 1 to 10: make the dish in its kitchen, save, load the kitchen again, see the menu card, reset.
/// </summary>
public class DishTests : GameTest
{
    /// <summary>
    /// Card field names, read and written by reflection on every card type; index 0 is the part
    /// shown while undone, and Done relies on this order.
    /// </summary>
    private static readonly string[] Parts = { "dummy", "complete", "tick" };
    /// <summary>
    /// Field names on HotdogPersistance, filled by name through Set; Job07 checks them in this same
    /// order.
    /// </summary>
    private static readonly string[] Hotdogs = { "ketchup", "mayo", "mustard", "onions", "pickles" };
    /// <summary>
    /// Distinct sprites. In the kitchens s1 is the raw topping or item sprite and s2 the cooked
    /// one, while s3 and s4 serve as picks.
    /// </summary>
    private readonly Sprite s1, s2, s3, s4;
    /// <summary>
    /// Counter that gives each Menu call a fresh scene name: the first call registers "Menu1", the
    /// next "Menu2".
    /// </summary>
    private int menus;

    // What the last kitchen load built.
    private Transform dish, candles;
    private Sauce sauce, cheese;
    private ToppingSpawner spawner;
    private PizzaState oven;
    private SpagSauseBase sauceLayer, cheeseLayer;
    private AddToPastaBase adder;
    private Cake cake;
    private Spawner topper, candler;
    private IceCream iceCream;
    private Milkshake shake;
    private PourMilkshake pour;
    private HotdogPersistance hotdog;
    private SushiSlots slots;
    private Sushi sushi;
    private SushiTopping[] ingredients;
    private PancakeSaus pancakeSaus;
    private Pancakes pancakes;
    private WafflesSaus waffleSaus;
    private Waffles waffles;

    /// <summary>
    /// The dish stores are static and keep values across tests. Each is given empty values, and
    /// then its Reset is called where it has one, so no test sees another's dish.
    /// </summary>
    public DishTests()
    {
        s1 = Sprite("s1");
        s2 = Sprite("s2");
        s3 = Sprite("s3");
        s4 = Sprite("s4");
        Pizza.sauce = Pizza.cheese = Pizza.cheeseCooked = null;
        Pizza.Toppings = new List<ToppingStorage>();
        Pizza.isCooked = false;
        Spaghetti.sauce = Spaghetti.cheese = null;
        Spaghetti.Toppings = new List<ToppingStorage>();
        Spaghetti.isDone = false;
        Macaroni.Sauce = Macaroni.Cheese = null;
        Macaroni.Toppings = new List<ToppingStorage>();
        Macaroni.IsDone = false;
        CakeStorage.SaveCake(null, null, null, null);
        CakeStorage.Reset();
        IceCreamStorage.SaveIceCream(null, null);
        IceCreamStorage.Reset();
        // Job06 shows that Reset keeps the flavour, so the flavour is cleared by hand here.
        SavedMilkshake.SaveMilkshake(false, null, null, false);
        SavedMilkshake._flavour = null;
        SavedMilkshake.Reset();
        Hotdog.SetHotdog(null);
        Hotdog.isDone = false;
        SushiSaved.itemAmount = 0;
        SushiSaved.IDS = null;
        SushiSaved.Reset();
        PancakesStorage.Saus = null;
        PancakesStorage.Toppings = new List<ToppingStorage>();
        PancakesStorage.Reset();
        WafflesStorage.Saus = null;
        WafflesStorage.Toppings = new List<ToppingStorage>();
        WafflesStorage.Reset();
    }

    /// <summary>A T on a new object holding an Image.</summary>
    private static T Img<T>(GameObject parent, string name) where T : Component
    {
        // The Image is added first, so when T is Image itself GetComponent returns that same Image
        // and no second one is added.
        GameObject go = Child(parent, name);
        go.AddComponent<Image>();
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    /// <summary>A topping (raw image, cooked child image, small collider) or an item, wired as the scene would.</summary>
    private static GameObject Piece<T>(GameObject parent) where T : Component
    {
        GameObject go = Img<T>(parent, typeof(T).Name).gameObject;
        // A topping cross-fades between its own Image (raw) and a child "Cooked" Image. The small
        // collider lets the dish's trigger see whether the topping is inside it.
        if (go.GetComponent<Topping>() is Topping t)
        {
            t._image = go.GetComponent<Image>();
            t._cookedImage = Img<Image>(go, "Cooked");
            go.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
        }
        if (go.GetComponent<Item>() is Item i)
        {
            i._image = go.GetComponent<Image>();
        }
        return go;
    }

    /// <summary>
    /// The holder is inactive, so the template never counts as a live piece; Job01_Rules asserts
    /// that no active Item or Topping exists before any save.
    /// </summary>
    private static GameObject Prefab<T>(GameObject root) where T : Component
    {
        GameObject holder = Child(root, "Prefabs");
        holder.SetActive(false);
        return Piece<T>(holder);
    }

    /// <summary>A container at (1, 0) that is a 4 by 4 trigger.</summary>
    private static Transform Dish(GameObject root, string name = "Dish")
    {
        BoxCollider2D c = Add<BoxCollider2D>(root, name);
        c.isTrigger = true;
        c.size = new Vector2(4, 4);
        // The dish sits at (1, 0), so a piece placed at a pointer lands one unit left of it in the
        // dish. For example, Mouse(2, 1) gives local (1, 1) and Mouse(0, -1) gives (-1, -1). The 4
        // by 4 trigger covers local x and y from -2 to 2.
        c.transform.localPosition = new Vector3(1, 0, 0);
        return c.transform;
    }

    /// <summary>
    /// Records the new adder in no field; callers keep it. It shares its prefab with the loader, so
    /// added and rebuilt toppings come from one template.
    /// </summary>
    private A Adder<A>(GameObject root) where A : AddToPastaBase
    {
        A add = Img<A>(root, "Add");
        add._prefab = Prefab<Topping>(root);
        add._container = dish;
        add._unCooked = s1;
        add._cooked = s2;
        // The adder's scale becomes the topping's scale: Rebuilt expects 1.5 for toppings added
        // here, against 2 for the pizza spawner.
        add.transform.localScale = new Vector3(1.5f, 1.5f, 1);
        return add;
    }

    /// <summary>
    /// Builds an item spawner for one container. Its 1.5 scale is the item scale that Placed later
    /// checks.
    /// </summary>
    private static Spawner Spawn(GameObject root, Transform container, Sprite sprite)
    {
        Spawner sp = Add<Spawner>(root, "Spawner");
        sp._prefab = Prefab<Item>(root);
        sp._container = container;
        sp._sprite = sprite;
        sp.transform.localScale = new Vector3(1.5f, 1.5f, 1);
        return sp;
    }

    /// <summary>
    /// As a side effect, records the layer in sauceLayer or cheeseLayer. Only the last layer built
    /// of each kind stays reachable.
    /// </summary>
    private T Layer<T>(GameObject root, bool isSauce) where T : SpagSauseBase
    {
        T layer = Img<T>(root, isSauce ? "Sauce" : "Cheese");
        layer.sauce = isSauce;
        layer._fadeInSpeed = 10;
        if (isSauce)
        {
            sauceLayer = layer;
        }
        else
        {
            cheeseLayer = layer;
        }
        return layer;
    }

    private static T[] Kids<T>(Transform t) where T : Component
    {
        // Direct children only, in sibling order, with null where a child lacks T. Tests index the
        // result, relying on the order in which pieces were created.
        return t.Cast<Transform>().Select(c => c.GetComponent<T>()).ToArray();
    }

    private static void Placed(Component item, float x, float y, float scale, Sprite sprite)
    {
        // Unity's Vector3 == compares approximately; the message shows the actual position when
        // the check fails.
        Assert.True(new Vector3(x, y, 0) == item.transform.localPosition, item.transform.localPosition.ToString());
        Assert.Equal(scale, item.transform.localScale.x);
        Assert.Same(sprite, item.GetComponent<Image>().sprite);
    }

    private static void Rebuilt(Topping t, float x, float y, float scale, Sprite raw, bool cooked)
    {
        Placed(t, x, y, scale, raw);
        // The two images are complementary: cooked means raw alpha 0 and cooked alpha 1, and the
        // reverse when raw, to three decimals.
        Assert.Equal(cooked ? 0 : 1, t._image.color.a, 3);
        Assert.Equal(cooked ? 1 : 0, t._cookedImage.color.a, 3);
    }

    private static Sprite Shown(Component c)
    {
        return c.GetComponent<Image>().sprite;
    }

    /// <summary>Registers the kitchen (a camera and what build makes) and loads it.</summary>
    private void Kitchen(Action<GameObject> build)
    {
        // Each kitchen gets a camera before the dish parts are built.
        Scene("Kitchen", root =>
        {
            Add<Camera>(root, "Camera");
            build(root);
        });
        Again();
    }

    /// <summary>Loads the kitchen anew; the game logs no error.</summary>
    private void Again()
    {
        Load("Kitchen");
        // A reload fails the test if the log text contains "Error", so a rebuild that logs an
        // error counts as a failure.
        Assert.DoesNotContain("Error", Log.ToString());
    }

    /// <summary>Loads a menu scene with one card of the type: dummy shown, complete and tick hidden.</summary>
    private Component Menu(Type type)
    {
        Component card = null;
        // Prefix increment, so names start at Menu1 and never repeat within a test.
        string name = "Menu" + ++menus;
        Scene(name, root =>
        {
            card = Child(root, "Card").AddComponent(type);
            foreach (string f in Parts)
            {
                GameObject part = Child(card.gameObject, f);
                part.SetActive(f == Parts[0]);
                // GetField(string) finds only public fields. A card type lacking one of the three
                // names returns null here and the SetValue call throws.
                type.GetField(f).SetValue(card, part);
            }
        });
        Load(name);
        return card;
    }

    private T Menu<T>() where T : Component
    {
        return (T)Menu(typeof(T));
    }

    /// <summary>Whether the card shows the dish done (dummy off, complete and tick on).</summary>
    private static bool Done(Component card)
    {
        // Accepts only the two consistent states. {true, false, false} returns false and {false,
        // true, true} returns true; any other mix fails the assert.
        bool[] on = Parts.Select(f => ((GameObject)card.GetType().GetField(f).GetValue(card)).activeSelf).ToArray();
        Assert.True(on[0] != on[1] && on[1] == on[2]);
        return on[1];
    }

    /// <summary>The card shows undone until clicked and done on the next menu load; then it is reset.</summary>
    private void ClickCard<T>() where T : MainMenuRecipeBase
    {
        // The click takes effect only on the next menu load. The first card must still be undone,
        // and the second, freshly loaded card must show done before it is reset.
        T card = Menu<T>();
        Assert.False(Done(card));
        card.Clicked();
        card = Menu<T>();
        Assert.True(Done(card));
        card.Reset();
    }

    /// <summary>
    /// The oven shares the spawner's prefab and container so cooking reaches the toppings inside
    /// the dish.
    /// </summary>
    private void PizzaKitchen(GameObject root)
    {
        dish = Dish(root);
        sauce = Img<Sauce>(root, "Sauce");
        sauce.sauce = true;
        sauce._fadeInSpeed = 10;
        cheese = Img<Sauce>(root, "Cheese");
        cheese._fadeInSpeed = 10;
        cheese._cookedImage = Img<Image>(root, "CookedCheese");
        // Cooked cheese and the oven overlay start clear; the tests expect white after a cook and
        // clear again after a reset.
        cheese._cookedImage.color = Color.clear;
        spawner = Img<ToppingSpawner>(root, "Spawner");
        spawner._prefab = Prefab<Topping>(root);
        spawner._container = dish;
        spawner._unCooked = s1;
        spawner._cooked = s2;
        spawner.transform.localScale = new Vector3(2, 2, 1);
        oven = Add<PizzaState>(root, "Oven");
        oven._prefab = spawner._prefab;
        oven._container = dish;
        oven.cheese = cheese;
        oven.sauce = sauce;
        // With cook speed 5, Job01 expects the cook finished after half a second, while three
        // steps in Job01_Rules leave it partway.
        oven._cookSpeed = 5;
        oven._cookedImage = Img<Image>(root, "Overlay");
        oven._cookedImage.color = Color.clear;
    }

    private void SpaghettiKitchen(GameObject root)
    {
        dish = Dish(root);
        LoadSpaghetti load = Add<LoadSpaghetti>(root, "Load");
        load.sauce = Layer<SpagSauce>(root, true);
        load.cheese = Layer<SpagSauce>(root, false);
        adder = Adder<AddToPasta>(root);
        // The loader rebuilds with the adder's prefab into the same dish, so saved and added
        // toppings look alike.
        load._prefab = adder._prefab;
        load._container = dish;
    }

    private void MacaroniKitchen(GameObject root)
    {
        dish = Dish(root);
        LoadMacaroni load = Add<LoadMacaroni>(root, "Load");
        load.Sauce = Layer<MacaroniSause>(root, true);
        load.Cheese = Layer<MacaroniSause>(root, false);
        adder = Adder<AddToMacaroni>(root);
        load._prefab = adder._prefab;
        load._container = dish;
    }

    private void CakeKitchen(GameObject root)
    {
        dish = Dish(root);
        // A second trigger at (0, 1) for candles. Mouse(1, 2) then puts a candle at local (1, 1)
        // there, apart from the dish items.
        candles = Dish(root, "Candles");
        candles.localPosition = new Vector3(0, 1, 0);
        cake = Add<Cake>(root, "Cake");
        cake._middleFrosting = Img<Image>(root, "Middle");
        cake._topFrosting = Img<Image>(root, "Top");
        topper = Spawn(root, dish, s1);
        candler = Spawn(root, candles, s2);
        // Storage components live on the container objects themselves.
        cake.storage = dish.gameObject.AddComponent<Storage>();
        cake._container = dish;
        cake._prefab = topper._prefab;
        cake.candleStorage = candles.gameObject.AddComponent<Storage>();
        cake._candleContainer = candles;
        cake._candlePrefab = candler._prefab;
    }

    private void IceCreamKitchen(GameObject root)
    {
        dish = Dish(root);
        iceCream = Add<IceCream>(root, "IceCream");
        iceCream._sauce = Img<Image>(root, "Sauce");
        iceCream.storage = dish.gameObject.AddComponent<Storage>();
        iceCream._container = dish;
        topper = Spawn(root, dish, s1);
        iceCream._prefab = topper._prefab;
    }

    private void MilkshakeKitchen(GameObject root)
    {
        dish = Dish(root);
        shake = Add<Milkshake>(root, "Milkshake");
        shake.cream = Child(root, "Cream");
        // Cream and straw start hidden and the flavour starts as s4. Job01_Rules expects these to
        // survive a load before any save.
        shake.cream.SetActive(false);
        shake.straw = Img<Image>(root, "Straw");
        shake.straw.gameObject.SetActive(false);
        shake.flavour = Img<Image>(root, "Flavour");
        shake.flavour.sprite = s4;
        shake.storage = dish.gameObject.AddComponent<Storage>();
        shake.container = dish;
        topper = Spawn(root, dish, s1);
        shake._prefab = topper._prefab;
        pour = Add<PourMilkshake>(root, "Glass");
        pour.anim = pour.gameObject.AddComponent<Animator>();
        pour.dragReaction = pour.gameObject.AddComponent<DragReaction>();
        pour.milkShake = Img<Image>(root, "Shake");
        // Job06 expects the shake image to take this colour as soon as Pour runs.
        pour.colour = new Color(1, 0, 0, 1);
    }

    private void HotdogKitchen(GameObject root)
    {
        hotdog = Add<HotdogPersistance>(root, "Hotdog");
        foreach (string n in Hotdogs)
        {
            GameObject topping = Child(root, n);
            // Only mayo is on as built, so Job07 can show that the stored toppings override the
            // scene's state.
            topping.SetActive(n == "mayo");
            Set(hotdog, n, topping);
        }
        // HotdogStart is given the persistence object whose toppings it sets on load.
        Add<HotdogStart>(root, "Start")._hotdog = hotdog;
    }

    private static Image[] SushiSlots(GameObject root)
    {
        // Four hidden slot images; a slot becomes visible only once something fills it.
        return Enumerable.Range(0, 4).Select(i =>
        {
            Image slot = Img<Image>(root, "Slot");
            slot.gameObject.SetActive(false);
            return slot;
        }).ToArray();
    }

    private void SushiKitchen(GameObject root)
    {
        slots = Add<SushiSlots>(root, "Mat");
        slots.slots = SushiSlots(root);
        sushi = Add<Sushi>(root, "Roll");
        // The mat and the roll each get their own four slots; Job08 fills the mat's and reads the
        // roll's after a reload.
        sushi.slots = SushiSlots(root);
        sushi.sprites = new[] { s1, s2, s3 };
        // Each ingredient's ID is its sprite index: ID 0 is s1, ID 1 is s2 and ID 2 is s3.
        ingredients = sushi.sprites.Select((s, i) =>
        {
            SushiTopping t = Add<SushiTopping>(root, s.name);
            t.ID = i;
            t.sprite = s;
            return t;
        }).ToArray();
    }

    private void PancakeKitchen(GameObject root)
    {
        dish = Dish(root);
        pancakeSaus = Img<PancakeSaus>(root, "Saus");
        // Pancake fields are set by name through Set rather than assigned directly.
        Set(pancakeSaus, "_fadeInSpeed", 10f);
        adder = Adder<AddToPancakes>(root);
        LoadPancakes load = Add<LoadPancakes>(root, "Load");
        Set(load, "_prefab", adder._prefab);
        Set(load, "_container", dish);
        Set(load, "_saus", pancakeSaus);
        pancakes = Add<Pancakes>(root, "Pancakes");
    }

    private void WaffleKitchen(GameObject root)
    {
        dish = Dish(root);
        waffleSaus = Img<WafflesSaus>(root, "Saus");
        // The waffle fields take names without the underscore used by the pancake ones.
        Set(waffleSaus, "fadeInSpeed", 10f);
        adder = Adder<AddToWaffles>(root);
        LoadWaffles load = Add<LoadWaffles>(root, "Load");
        Set(load, "prefab", adder._prefab);
        Set(load, "container", dish);
        Set(load, "saus", waffleSaus);
        waffles = Add<Waffles>(root, "Waffles");
    }

    /// <summary>Sauce, cheese and two toppings at the pointer (one dragged off), cooked in the kitchen loaded anew (OnCooked before the cooked state), rebuilt cooked, ticked, reset.</summary>
    [Fact]
    public void Job01_Pizza_MadeCookedRebuiltTickedAndReset()
    {
        Kitchen(PizzaKitchen);
        sauce.Selection(s3);
        cheese.Selection(s4);
        cheese.SetCookedSprite(s2);
        // The pointer at (2, 1) gives a topping at local (1, 1); the second pointer at (1, -1)
        // gives (0, -1).
        Mouse(2, 1);
        spawner.AddTopping();
        Mouse(1, -1);
        spawner.AddTopping();
        EngineHost.Step();
        // Moves the second topping to world (9, 0), outside the dish's trigger, so after a step it
        // is gone from both the dish and Pizza.Toppings.
        Kids<Topping>(dish)[1].transform.position = new Vector3(9, 0, 0);
        EngineHost.Step();
        Assert.Single(Kids<Topping>(dish));
        Assert.Single(Pizza.Toppings);
        Again();
        Rebuilt(Assert.Single(Kids<Topping>(dish)), 1, 1, 2, s1, false);
        Assert.Same(s3, Shown(sauce));
        Assert.Same(s4, Shown(cheese));
        int cooked = 0;
        bool seen = true;
        // The listener records Pizza.isCooked at the moment it fires. seen being false shows that
        // OnCooked runs before the cooked flag is set.
        oven.OnCooked.AddListener(() => { cooked++; seen = Pizza.isCooked; });
        oven.Cook();
        EngineHost.StepSeconds(0.5f);
        Assert.Equal(1, cooked);
        Assert.False(seen);
        Assert.Equal(0, cheese.GetComponent<Image>().color.a, 2);
        Assert.Equal(1, cheese._cookedImage.color.a, 2);
        Again();
        Rebuilt(Assert.Single(Kids<Topping>(dish)), 1, 1, 2, s1, true);
        // After the reload, the overlay and the cooked cheese are fully shown, and the cheese uses
        // s2 from SetCookedSprite.
        Assert.Equal(Color.white, oven._cookedImage.color);
        Assert.Same(s2, cheese._cookedImage.sprite);
        Assert.Equal(Color.white, cheese._cookedImage.color);
        MainMenuPizza card = Menu<MainMenuPizza>();
        Assert.True(Done(card));
        // The card's Reset clears the pizza store as well as the tick: the next kitchen load has
        // no toppings, no sauce and a clear overlay.
        card.Reset();
        Assert.False(Done(Menu<MainMenuPizza>()));
        Again();
        Assert.Empty(Kids<Topping>(dish));
        Assert.Null(Shown(sauce));
        Assert.Equal(Color.clear, oven._cookedImage.color);
    }

    /// <summary>Sauces and an added topping, plus a topping placed in the scene registered by its moves, rebuilt; ticked on click; reset.</summary>
    [Fact]
    public void Job02_Spaghetti_SaucesAddedAndMovedToppingsRebuiltTickedAndReset()
    {
        Topping placed = null;
        Kitchen(root =>
        {
            SpaghettiKitchen(root);
            // This topping sits in the scene root, not the dish. It enters the store only through
            // Moved.
            placed = Piece<Topping>(root).GetComponent<Topping>();
            placed._image.sprite = s4;
            placed.transform.localPosition = new Vector3(5, 3, 0);
        });
        sauceLayer.Selection(s3);
        cheeseLayer.Selection(s4);
        Mouse(2, 1);
        adder.AddTopping();
        placed.transform.localPosition = new Vector3(0, 2, 0);
        // Two Moved calls leave one stored entry at the last position: the rebuild has two
        // toppings, with this one at (-1, 2), scale 1 and sprite s4.
        placed.Moved();
        placed.transform.localPosition = new Vector3(-1, 2, 0);
        placed.Moved();
        EngineHost.Step(10);
        Again();
        Topping[] tops = Kids<Topping>(dish);
        Assert.Equal(2, tops.Length);
        Rebuilt(tops[0], 1, 1, 1.5f, s1, false);
        Rebuilt(tops[1], -1, 2, 1, s4, false);
        Assert.Same(s3, Shown(sauceLayer));
        Assert.Same(s4, Shown(cheeseLayer));
        ClickCard<MainMenuSpaghetti>();
        Again();
        Assert.Empty(Kids<Topping>(dish));
        Assert.Null(Shown(sauceLayer));
        Assert.Null(Shown(cheeseLayer));
    }

    /// <summary>Sauce, cheese (a null pick keeps it) and toppings rebuilt; ticked on click; reset.</summary>
    [Fact]
    public void Job03_Macaroni_SaucesAndToppingsRebuiltTickedAndReset()
    {
        Kitchen(MacaroniKitchen);
        sauceLayer.Selection(s3);
        cheeseLayer.Selection(s4);
        // A null pick leaves the earlier cheese, so s4 is still shown after the reload.
        cheeseLayer.Selection(null);
        Mouse(2, 1);
        adder.AddTopping();
        Mouse(0, -1);
        adder.AddTopping();
        EngineHost.Step(10);
        Again();
        Topping[] tops = Kids<Topping>(dish);
        Assert.Equal(2, tops.Length);
        // Mouse(0, -1) less the dish's (1, 0) offset gives the second topping at (-1, -1).
        Rebuilt(tops[1], -1, -1, 1.5f, s1, false);
        Assert.Same(s3, Shown(sauceLayer));
        Assert.Same(s4, Shown(cheeseLayer));
        ClickCard<MainMenuMacaroni>();
        Again();
        Assert.Empty(Kids<Topping>(dish));
        Assert.Null(Shown(cheeseLayer));
    }

    /// <summary>Frostings, spawned toppings (one moved) and a candle saved twice, rebuilt once each in their own containers; ticked; reset.</summary>
    [Fact]
    public void Job04_Cake_SavedTwiceRebuiltOnceInTheirContainersTickedAndReset()
    {
        Kitchen(CakeKitchen);
        cake._middleFrosting.sprite = s3;
        cake._topFrosting.sprite = s4;
        Mouse(2, 1);
        topper.Spawn();
        Mouse(0, -1);
        topper.Spawn();
        Mouse(1, 2);
        candler.Spawn();
        EngineHost.Step();
        Item moved = Kids<Item>(dish)[1];
        // The second item is moved to local (-2, 0) and registered with Moved, so the save holds
        // that position rather than its spawn point.
        moved.transform.localPosition = new Vector3(-2, 0, 0);
        moved.Moved();
        cake.SaveCake();
        // Saving twice must not duplicate: the reload yields two items in the dish and one candle,
        // not twice as many.
        cake.SaveCake();
        Again();
        Item[] items = Kids<Item>(dish);
        Assert.Equal(2, items.Length);
        Placed(items[0], 1, 1, 1.5f, s1);
        Placed(items[1], -2, 0, 1.5f, s1);
        Placed(Assert.Single(Kids<Item>(candles)), 1, 1, 1.5f, s2);
        Assert.Same(s3, cake._middleFrosting.sprite);
        Assert.Same(s4, cake._topFrosting.sprite);
        // Saving alone marks the cake done; no click is needed.
        Assert.True(Done(Menu<MainMenuCake>()));
        // Reset is called on the cake from a fresh load, then checked on a new menu and a further
        // reload.
        Again();
        cake.Reset();
        Assert.False(Done(Menu<MainMenuCake>()));
        Again();
        Assert.Empty(Kids<Item>(dish));
        Assert.Empty(Kids<Item>(candles));
        Assert.Null(cake._middleFrosting.sprite);
    }

    /// <summary>Sauce and a spawned item saved, rebuilt, ticked; reset.</summary>
    [Fact]
    public void Job05_IceCream_SauceAndItemRebuiltTickedAndReset()
    {
        Kitchen(IceCreamKitchen);
        iceCream._sauce.sprite = s3;
        Mouse(2, 1);
        topper.Spawn();
        EngineHost.Step();
        // The item spawned at (2, 1) is rebuilt at local (1, 1) with the spawner's 1.5 scale.
        iceCream.SaveIceCream();
        Again();
        Placed(Assert.Single(Kids<Item>(dish)), 1, 1, 1.5f, s1);
        Assert.Same(s3, iceCream._sauce.sprite);
        Assert.True(Done(Menu<MainMenuIceCream>()));
        Again();
        iceCream.Reset();
        Assert.False(Done(Menu<MainMenuIceCream>()));
        Again();
        Assert.Empty(Kids<Item>(dish));
        Assert.Null(iceCream._sauce.sprite);
    }

    /// <summary>Poured (drag blocked while filling), flavoured, cream, straw and an item saved, rebuilt, ticked; reset keeps only the flavour.</summary>
    [Fact]
    public void Job06_Milkshake_PouredFlavouredRebuiltTickedAndReset()
    {
        Kitchen(MilkshakeKitchen);
        pour.Pour();
        // While filling, the glass plays "GlassFilling" and dragging is off; after 0.3 seconds
        // dragging is back and "Filled" has played.
        Assert.Equal("GlassFilling", pour.anim.playedState);
        Assert.False(pour.dragReaction.ActiveState);
        Assert.Equal(pour.colour, pour.milkShake.color);
        EngineHost.StepSeconds(0.3f);
        Assert.True(pour.dragReaction.ActiveState);
        Assert.Equal("Filled", pour.anim.playedState);
        shake.flavour.sprite = s3;
        shake.SetFlavour();
        shake.cream.SetActive(true);
        shake.straw.sprite = s2;
        shake.straw.gameObject.SetActive(true);
        Mouse(2, 1);
        topper.Spawn();
        EngineHost.Step();
        shake.SaveMilkshake();
        Again();
        Assert.True(shake.cream.activeSelf);
        Assert.True(shake.straw.gameObject.activeSelf);
        Assert.Same(s2, shake.straw.sprite);
        Assert.Same(s3, shake.flavour.sprite);
        Placed(Assert.Single(Kids<Item>(dish)), 1, 1, 1.5f, s1);
        Assert.True(Done(Menu<MainMenuMilkShake>()));
        Again();
        // Reset clears cream, straw and items but leaves the flavour, which stays s3 after the
        // reload.
        shake.Reset();
        Assert.False(Done(Menu<MainMenuMilkShake>()));
        Again();
        Assert.False(shake.cream.activeSelf);
        Assert.False(shake.straw.gameObject.activeSelf);
        Assert.Empty(Kids<Item>(dish));
        Assert.Same(s3, shake.flavour.sprite);
    }

    /// <summary>Toppings switched on and off, stored, restored by HotdogStart over the scene's own state; ticked.</summary>
    [Fact]
    public void Job07_Hotdog_ToppingsStoredRestoredOnStartAndTicked()
    {
        Kitchen(HotdogKitchen);
        hotdog.ketchup.SetActive(true);
        hotdog.pickles.SetActive(true);
        hotdog.mayo.SetActive(false);
        hotdog.SetHotdog();
        Again();
        // Ketchup and pickles on, the rest off: the stored state wins over the mayo the scene
        // switched on.
        Assert.Equal(new[] { true, false, false, false, true }, new[] { hotdog.ketchup, hotdog.mayo, hotdog.mustard, hotdog.onions, hotdog.pickles }.Select(g => g.activeSelf));
        Assert.True(Done(Menu<MainMenuHotdog>()));
    }

    /// <summary>Five ingredients offered, four slots filled, saved, shown again by their IDs; ticked.</summary>
    [Fact]
    public void Job08_Sushi_FourIngredientsSavedShownAgainAndTicked()
    {
        Kitchen(SushiKitchen);
        // Five adds into four slots. IDs 2, 0, 1, 2 fill them with s3, s1, s2, s3, and the fifth
        // add leaves them unchanged.
        foreach (int id in new[] { 2, 0, 1, 2, 0 })
        {
            slots.AddIngredient(ingredients[id]);
        }
        Assert.Equal(new[] { s3, s1, s2, s3 }, slots.slots.Select(i => i.sprite));
        slots.Save();
        Again();
        Assert.Equal(new[] { s3, s1, s2, s3 }, sushi.slots.Select(i => i.sprite));
        Assert.All(sushi.slots, i => Assert.True(i.gameObject.activeSelf));
        Assert.True(Done(Menu<MainMenuSushi>()));
    }

    /// <summary>Sauce fades in and completes, a topping added, saved, rebuilt, ticked; click and reset clear the card and the dish.</summary>
    [Fact]
    public void Job09_Pancakes_SauceAndToppingRebuiltTickedAndReset()
    {
        Kitchen(PancakeKitchen);
        pancakeSaus.Selection(s3);
        Mouse(2, 1);
        adder.AddTopping();
        // With fade speed 10 the sauce is not complete after three steps but is after six.
        EngineHost.Step(3);
        Assert.False(pancakeSaus.IsComplete);
        EngineHost.Step(3);
        Assert.True(pancakeSaus.IsComplete);
        pancakes.Save();
        Again();
        Rebuilt(Assert.Single(Kids<Topping>(dish)), 1, 1, 1.5f, s1, false);
        Assert.Same(s3, Shown(pancakeSaus));
        Assert.Equal(Color.white, pancakeSaus.GetComponent<Image>().color);
        PanckagesMenu card = Menu<PanckagesMenu>();
        Assert.True(Done(card));
        // Reset on the same card shows undone at once, and a fresh menu stays undone.
        card.Clicked();
        card.Reset();
        Assert.False(Done(card));
        Assert.False(Done(Menu<PanckagesMenu>()));
        Again();
        Assert.Empty(Kids<Topping>(dish));
        Assert.Null(Shown(pancakeSaus));
    }

    /// <summary>Sauce and toppings saved, rebuilt, ticked; Waffles.Reset unticks but keeps the dish; the card's Reset clears it.</summary>
    [Fact]
    public void Job10_Waffles_SauceAndToppingsRebuiltTickedAndReset()
    {
        Kitchen(WaffleKitchen);
        waffleSaus.Selection(s3);
        Mouse(2, 1);
        adder.AddTopping();
        Mouse(0, -1);
        adder.AddTopping();
        // Five steps are enough for the waffle sauce at fade speed 10 to complete.
        EngineHost.Step(5);
        Assert.True(waffleSaus.IsComplete);
        waffles.Save();
        Again();
        Assert.Equal(2, Kids<Topping>(dish).Length);
        Rebuilt(Kids<Topping>(dish)[1], -1, -1, 1.5f, s1, false);
        Assert.Same(s3, Shown(waffleSaus));
        Assert.True(Done(Menu<WafflesMenu>()));
        Again();
        // Waffles.Reset unticks the card, yet the reload still has both toppings; only the card's
        // Reset empties the dish and sauce.
        waffles.Reset();
        WafflesMenu card = Menu<WafflesMenu>();
        Assert.False(Done(card));
        Again();
        Assert.Equal(2, Kids<Topping>(dish).Length);
        card.Reset();
        Again();
        Assert.Empty(Kids<Topping>(dish));
        Assert.Null(Shown(waffleSaus));
    }

    /// <summary>Resets that clear only a flag: the spaghetti card keeps its tick, a reset sushi still shows, the cake store keeps its frostings.</summary>
    [Fact]
    public void Job02_Rules_Reset_KeepsWhatOnlyTheFlagGuards()
    {
        // Three kitchens share one scene, so dish ends up as the cake's container, while the sushi
        // and spaghetti fields still hold their parts.
        Kitchen(root =>
        {
            SushiKitchen(root);
            SpaghettiKitchen(root);
            CakeKitchen(root);
        });
        slots.AddIngredient(ingredients[1]);
        slots.Save();
        sauceLayer.Selection(s3);
        cake._middleFrosting.sprite = s3;
        cake.SaveCake();
        cake.Reset();
        // Resetting sushi unticks its card but keeps the saved IDs: the roll still shows ID 1's s2
        // in a visible slot.
        SushiSaved.Reset();
        // The spaghetti card's Reset clears its store, so the sauce is gone after the reload, yet
        // the card still shows done.
        ClickCard<MainMenuSpaghetti>();
        Assert.True(Done(Menu<MainMenuSpaghetti>()));
        Assert.False(Done(Menu<MainMenuSushi>()));
        Assert.False(Done(Menu<MainMenuCake>()));
        Again();
        Assert.Null(Shown(sauceLayer));
        Assert.Same(s2, sushi.slots[0].sprite);
        Assert.True(sushi.slots[0].gameObject.activeSelf);
        Assert.Null(cake._middleFrosting.sprite);
        // The cake's Reset hides the frosting in the scene while CakeStorage still holds s3.
        Assert.Same(s3, CakeStorage._middleFrosting);
    }

    /// <summary>Kitchens loaded before any save keep what the scene built; every card shows its dummy.</summary>
    [Fact]
    public void Job01_Rules_LoadBeforeAnySave_KeepsTheSceneAsBuilt()
    {
        Kitchen(root =>
        {
            PizzaKitchen(root);
            CakeKitchen(root);
            IceCreamKitchen(root);
            MilkshakeKitchen(root);
            HotdogKitchen(root);
            SushiKitchen(root);
            PancakeKitchen(root);
            cake._middleFrosting.sprite = s4;
            iceCream._sauce.sprite = s4;
        });
        Assert.Same(s4, cake._middleFrosting.sprite);
        Assert.Same(s4, iceCream._sauce.sprite);
        Assert.Same(s4, shake.flavour.sprite);
        Assert.False(shake.cream.activeSelf);
        // With no hotdog stored, the load logs "Null hotdog" and the scene keeps mayo on.
        Assert.Contains("Null hotdog", Log.ToString());
        Assert.True(hotdog.mayo.activeSelf);
        Assert.All(sushi.slots, i => Assert.False(i.gameObject.activeSelf));
        Assert.Equal(Color.clear, oven._cookedImage.color);
        Assert.Null(Shown(sauce));
        Assert.Null(Shown(pancakeSaus));
        // Prefabs sit under inactive holders, so any active piece here would have come from a
        // rebuild that should not happen.
        Assert.DoesNotContain(Resources.FindObjectsOfTypeAll<Transform>(), t => t.gameObject.activeInHierarchy && (t.GetComponent<Item>() || t.GetComponent<Topping>()));
        Type[] cards = { typeof(MainMenuPizza), typeof(MainMenuSpaghetti), typeof(MainMenuMacaroni), typeof(MainMenuCake), typeof(MainMenuIceCream),
            typeof(MainMenuMilkShake), typeof(MainMenuHotdog), typeof(MainMenuSushi), typeof(PanckagesMenu), typeof(WafflesMenu) };
        Assert.All(cards, t => Assert.False(Done(Menu(t))));
    }

    /// <summary>A spaghetti or a macaroni topping leaving the dish's trigger is dropped from its own store and destroyed.</summary>
    [Fact]
    public void Job02_Rules_ToppingLeavingTheDish_IsRemovedFromItsStore()
    {
        Topping spag = null, mac = null;
        Kitchen(root =>
        {
            dish = Dish(root);
            spag = Piece<Topping>(dish.gameObject).GetComponent<Topping>();
            mac = Piece<Topping>(dish.gameObject).GetComponent<Topping>();
            // The macaroni topping is marked by its pasta type; the other keeps the default and
            // goes to the spaghetti store.
            Set(mac, "_pastaType", Topping.PastaType.Macaroni);
        });
        spag.Moved();
        mac.Moved();
        Assert.Single(Spaghetti.Toppings);
        Assert.Single(Macaroni.Toppings);
        // Local (9, 0) lies outside the dish's ±2 trigger, so after a step the spaghetti topping
        // leaves only its own store and is destroyed.
        spag.transform.localPosition = new Vector3(9, 0, 0);
        EngineHost.Step();
        Assert.Empty(Spaghetti.Toppings);
        Assert.Single(Macaroni.Toppings);
        // Unity's == reports a destroyed object as null.
        Assert.True(spag == null);
        mac.transform.localPosition = new Vector3(0, 9, 0);
        EngineHost.Step();
        Assert.Empty(Macaroni.Toppings);
        Assert.Empty(Kids<Topping>(dish));
    }

    /// <summary>Cooking fades the overlay and toppings together (cheese only with a cooked sprite); leaving mid-cook keeps the pizza raw.</summary>
    [Fact]
    public void Job01_Rules_CookFades_LeavingMidCookKeepsItRaw()
    {
        ToppingStorage stored = new ToppingStorage();
        // Seeds a stored topping before the load: raw s1, cooked s2, at (0, 1), scale 1 and not
        // cooked, as Rebuilt later confirms.
        stored.Initialization(s1, s2, new Vector3(0, 1, 0), 1, false);
        Pizza.Toppings.Add(stored);
        // The cheese has a sprite but no cooked sprite, so cooking leaves the cooked cheese image
        // clear.
        Pizza.cheese = s4;
        Kitchen(PizzaKitchen);
        oven.Cook();
        EngineHost.Step(3);
        Topping t = Assert.Single(Kids<Topping>(dish));
        // Three steps leave the overlay and the topping partway through the fade, with raw and
        // cooked alphas still summing to 1.
        Assert.InRange(oven._cookedImage.color.a, 0.2f, 0.8f);
        Assert.InRange(t._cookedImage.color.a, 0.2f, 0.8f);
        Assert.Equal(1, t._image.color.a + t._cookedImage.color.a, 3);
        Assert.Equal(Color.clear, cheese._cookedImage.color);
        Assert.False(Pizza.isCooked || stored.isCooked);
        // Reloading mid-cook sets neither cooked flag, and the topping is rebuilt raw.
        Again();
        Assert.False(Pizza.isCooked || stored.isCooked);
        Rebuilt(Assert.Single(Kids<Topping>(dish)), 0, 1, 1, s1, false);
    }
}
