/*
 * Builds three scenes in code and plays one pizza through them, then reports whether the play
 * finished. Main registers a builder for each scene name with EngineHost and loads Home. It then
 * acts as the player: Tap invokes a stored Button's onClick, and EngineHost.Step or StepSeconds
 * moves game time forward. Each builder fills the static fields that Main reads for its checks.
 * The exit code is 0 only when the Home card shows the finished pizza and every topping was
 * cooked.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for one short play: builds the Home, Pizza and Oven scenes as scene
/// files would, then plays a pizza from the menu to the oven and back, and checks the menu's pizza
/// card and the cooked toppings.
/// </summary>
public static class Program
{
    /// <summary>
    /// Maps a button name to a Button in the scene built last; each scene builder clears it first,
    /// so a name from an earlier scene is no longer found.
    /// </summary>
    private static readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();
    /// <summary>
    /// Replaced on each Home build, so the final check reads the card from the second visit to
    /// Home, not the first.
    /// </summary>
    private static MainMenuPizza card;
    private static GameObject loadingScreen;
    /// <summary>
    /// Set by BuildOven to the oven cheese layer's cooked image, so Main can read its sprite after
    /// baking.
    /// </summary>
    private static Image cheeseCooked;

    public static int Main()
    {
        // Built once, outside every scene builder, so loading a scene does not make another one;
        // Main reads its first child, Screen, to see whether it shows.
        BuildLoadingScreen();
        // Each builder is registered under the same name that Application.LoadLevel and
        // SwitchScene are given later.
        EngineHost.RegisterScene("Home", BuildHome);
        EngineHost.RegisterScene("Pizza", BuildPizza);
        EngineHost.RegisterScene("Oven", BuildOven);

        Say("Game starts at Home");
        Application.LoadLevel("Home");
        EngineHost.Step(2);
        // The result of this first look is not used; only the ShowCard call in the final check
        // decides the exit code.
        ShowCard();

        Tap("Pizza card");
        EngineHost.Step(2);
        Say("Now in " + Application.loadedLevelName);

        Tap("Tomato sauce");
        // A second of game time passes between layers; Layer builds each one fully transparent, at
        // alpha 0.
        EngineHost.StepSeconds(1f);
        Tap("Mozzarella");
        EngineHost.StepSeconds(1f);

        // The pointer is moved before each Pepperoni tap, so the two taps happen at different
        // screen points.
        Point(440, 420);
        Tap("Pepperoni");
        Point(600, 330);
        Tap("Pepperoni");
        EngineHost.Step(2);
        Say("Toppings on the pizza: " + Pizza.Toppings.Count);

        Tap("Oven");
        EngineHost.Step(2);
        Say("Now in " + Application.loadedLevelName);
        Tap("Bake");
        EngineHost.StepSeconds(1.5f);
        // Counted after 1.5 seconds of baking; the final check needs this number to equal the full
        // topping count.
        int cooked = Pizza.Toppings.FindAll(t => t.isCooked).Count;
        Say("Cooked toppings: " + cooked + " of " + Pizza.Toppings.Count);
        // True only when the oven's cheese cooked image holds a sprite with the name given to
        // MakeSprite by the kitchen's Mozzarella button.
        Say("Cheese cooked image holds mozzarella cooked: " + (cheeseCooked.sprite != null && cheeseCooked.sprite.name == "mozzarella cooked"));
        Say("Pizza cooked: " + Pizza.isCooked);

        Tap("Home");
        // Read one frame after the Home tap, before the three-second wait, to show the Screen
        // child's state while Home loads through the loading screen.
        EngineHost.Step(1);
        Say("Loading screen showing: " + loadingScreen.transform.GetChild(0).gameObject.activeSelf);
        EngineHost.StepSeconds(3f);
        Say("Now in " + Application.loadedLevelName + ", loading screen showing: "
            + loadingScreen.transform.GetChild(0).gameObject.activeSelf);

        // Needs the finished card, at least one topping, and every topping counted in the oven
        // cooked; for example, 2 toppings with 2 cooked passes, while 2 with 1 cooked fails.
        bool done = ShowCard() && Pizza.Toppings.Count > 0 && cooked == Pizza.Toppings.Count;
        Say(done ? "Play complete" : "Play NOT complete");
        return done ? 0 : 1;
    }

    private static void Say(string text)
    {
        Console.WriteLine("> " + text);
    }

    private static void Point(float x, float y)
    {
        Say("Pointer at (" + x + ", " + y + ")");
        EngineHost.SetMousePosition(new Vector3(x, y, 0));
    }

    /// <summary>Clicks a button of the current scene, as the player's tap would.</summary>
    private static void Tap(string name)
    {
        Say("Player taps '" + name + "'");
        // The dictionary indexer throws KeyNotFoundException when the name is not a button of the
        // current scene.
        buttons[name].onClick.Invoke();
        // Every tap already steps one frame, so the Step calls in Main add frames on top of this
        // one.
        EngineHost.Step(1);
    }

    private static bool ShowCard()
    {
        Say("Pizza card: dummy " + card.dummy.activeSelf + ", complete " + card.complete.activeSelf + ", tick " + card.tick.activeSelf);
        // Finished means the dummy is hidden and both complete and tick show; BuildHome starts
        // complete and tick hidden.
        return !card.dummy.activeSelf && card.complete.activeSelf && card.tick.activeSelf;
    }

    private static GameObject Root(string name)
    {
        GameObject root = new GameObject(name);
        // Roots start inactive, so components added while building get no Awake until each
        // builder's final SetActive(true), after their fields are wired.
        root.SetActive(false);
        return root;
    }

    private static GameObject Child(GameObject parent, string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        // worldPositionStays false keeps the child's local position, rotation and scale as they
        // were, relative to the new parent.
        go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    private static Image Picture(GameObject parent, string name, float alpha = 1f)
    {
        Image image = Child(parent, name).AddComponent<Image>();
        // A white tint leaves the sprite's colours as they are; alpha 0 makes the image invisible.
        image.color = new Color(1, 1, 1, alpha);
        return image;
    }

    private static void AddButton(GameObject parent, string name, UnityAction onClick)
    {
        Button button = Child(parent, name).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        // Indexer assignment, so a repeated name replaces the earlier button instead of throwing.
        buttons[name] = button;
    }

    /// <summary>Wires a private [SerializeField], as the scene file would.</summary>
    private static void Set(object target, string field, object value)
    {
        // GetField searches only the runtime type's non-public instance fields; a wrong name
        // returns null, and the SetValue call then throws NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>The loading screen with FakeAd beside it; its Awake keeps it with DontDestroyOnLoad.</summary>
    private static void BuildLoadingScreen()
    {
        loadingScreen = Root("LoadingScreen");
        // Screen starts inactive; Main reads this child's activeSelf to tell whether the loading
        // screen is showing.
        GameObject screen = Child(loadingScreen, "Screen", false);
        GameObject overlay = Child(screen, "BlackOverlay");
        GameObject background = Child(screen, "Background");
        GameObject spinner = Child(screen, "Animation");
        spinner.AddComponent<Image>();
        LoopAnimation loop = spinner.AddComponent<LoopAnimation>();
        loop.Image = spinner.GetComponent<Image>();
        loop.Duration = 1f;

        LoadingScreen ls = loadingScreen.AddComponent<LoadingScreen>();
        loadingScreen.AddComponent<FakeAd>();
        Set(ls, "_screen", screen);
        Set(ls, "_backOverlay", overlay);
        Set(ls, "_background", background);
        Set(ls, "_defaultAnimation", loop);
        // Activated last, after Set has wired the private fields, so the components' Awake runs
        // with those fields in place.
        loadingScreen.SetActive(true);
    }

    private static void BuildHome()
    {
        buttons.Clear();
        GameObject root = Root("Home");
        card = Child(root, "PizzaCard").AddComponent<MainMenuPizza>();
        card.dummy = Picture(card.gameObject, "Dummy").gameObject;
        card.complete = Picture(card.gameObject, "Complete").gameObject;
        // Complete and tick start hidden; the play passes only if they show after the pizza is
        // baked.
        card.complete.SetActive(false);
        card.tick = Picture(card.gameObject, "Tick").gameObject;
        card.tick.SetActive(false);
        SwitchScene switcher = Child(root, "SceneSwitcher").AddComponent<SwitchScene>();
        AddButton(root, "Pizza card", () => switcher.LoadLevel("Pizza"));
        root.SetActive(true);
    }

    /// <summary>What both pizza scenes hold: the camera, the topping prefab, the base (a trigger, so a
    /// topping dragged off it is removed) and the toppings' container.</summary>
    private static GameObject PizzaBase(GameObject root, out GameObject prefab, out Transform toppings)
    {
        GameObject cam = Child(root, "Main Camera");
        cam.AddComponent<Camera>();
        // Placed ten units back on z, so the camera faces the objects at z 0.
        cam.transform.localPosition = new Vector3(0, 0, -10);

        // The topping prefab, kept under an inactive holder.
        GameObject holder = Child(root, "Prefabs", false);
        prefab = Picture(holder, "Topping").gameObject;
        // The cooked overlay is a child of the prefab at alpha 0 and is handed to Topping as its
        // _cookedImage.
        Image cookedTopping = Picture(prefab, "Cooked", 0f);
        prefab.AddComponent<BoxCollider2D>();
        prefab.AddComponent<Topping>()._cookedImage = cookedTopping;

        GameObject pizzaBase = Picture(root, "Base").gameObject;
        BoxCollider2D trigger = pizzaBase.AddComponent<BoxCollider2D>();
        trigger.isTrigger = true;
        // A 6 by 6 box in the base's local units.
        trigger.size = new Vector2(6, 6);
        toppings = Child(root, "Toppings").transform;
        return pizzaBase;
    }

    /// <summary>A sauce or cheese layer; the cheese has its cooked image.</summary>
    private static Sauce Layer(GameObject root, string name, bool isSauce)
    {
        // Each layer starts at alpha 0, so it stays invisible until Sauce changes it.
        GameObject go = Picture(root, name, 0f).gameObject;
        Sauce layer = go.AddComponent<Sauce>();
        layer.sauce = isSauce;
        layer._fadeInSpeed = 2f;
        if (!isSauce)
        {
            layer._cookedImage = Picture(go, name + "Cooked", 0f);
        }
        return layer;
    }

    /// <summary>The kitchen: sauce, cheese and toppings are made here, then the pizza goes to the oven.</summary>
    private static void BuildPizza()
    {
        buttons.Clear();
        GameObject root = Root("Pizza");
        PizzaBase(root, out GameObject prefab, out Transform toppings);
        Sauce sauce = Layer(root, "Sauce", true);
        sauce.OnComplete.AddListener(() => Say("Sauce layer done"));
        Sauce cheese = Layer(root, "Cheese", false);
        cheese.OnComplete.AddListener(() => Say("Cheese layer done"));

        ToppingSpawner spawner = Picture(root, "Spawner").gameObject.AddComponent<ToppingSpawner>();
        spawner._prefab = prefab;
        spawner._container = toppings;
        // The sprites are named here; the names are the only link to the checks Main makes later.
        spawner._unCooked = EngineHost.MakeSprite("pepperoni");
        spawner._cooked = EngineHost.MakeSprite("pepperoni cooked");

        SwitchScene switcher = Child(root, "SceneSwitcher").AddComponent<SwitchScene>();
        AddButton(root, "Tomato sauce", () => sauce.Selection(EngineHost.MakeSprite("tomato")));
        AddButton(root, "Mozzarella", () =>
        {
            cheese.Selection(EngineHost.MakeSprite("mozzarella"));
            // Sets the kitchen cheese's cooked sprite; Main later checks for this name on the
            // oven's cheese cooked image.
            cheese.SetCookedSprite(EngineHost.MakeSprite("mozzarella cooked"));
        });
        // The method group converts to UnityAction; each tap calls AddTopping once, after Main has
        // moved the pointer.
        AddButton(root, "Pepperoni", spawner.AddTopping);
        AddButton(root, "Oven", () => switcher.LoadLevel("Oven"));
        root.SetActive(true);
    }

    /// <summary>The oven: PizzaState rebuilds the saved pizza on its own base and bakes it.</summary>
    private static void BuildOven()
    {
        buttons.Clear();
        GameObject root = Root("Oven");
        GameObject pizzaBase = PizzaBase(root, out GameObject prefab, out Transform toppings);
        PizzaState state = pizzaBase.AddComponent<PizzaState>();
        state._prefab = prefab;
        state._container = toppings;
        state.sauce = Layer(root, "Sauce", true);
        state.cheese = Layer(root, "Cheese", false);
        // Taken right after Layer builds the oven's cheese, so Main reads the same image object
        // that the oven's cheese layer holds.
        cheeseCooked = state.cheese._cookedImage;
        state._cookSpeed = 1f;
        state._cookedImage = Picture(pizzaBase, "BaseCooked", 0f);
        state.OnCooked.AddListener(() => Say("Oven: pizza done"));

        SwitchScene switcher = Child(root, "SceneSwitcher").AddComponent<SwitchScene>();
        AddButton(root, "Bake", state.Cook);
        // Home loads through the loading screen, unlike the plain LoadLevel calls used for Pizza
        // and Oven.
        AddButton(root, "Home", () => switcher.LoadLevelWithLoadingScreen("Home"));
        root.SetActive(true);
    }
}
