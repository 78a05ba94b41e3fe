using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for one short play: builds the Home and Pizza scenes as scene files
/// would, then plays a pizza from the menu to the oven and back, and checks the menu's pizza card.
/// </summary>
public static class Program
{
    private static readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();
    private static MainMenuPizza card;
    private static GameObject loadingScreen;

    public static int Main()
    {
        BuildLoadingScreen();
        EngineHost.RegisterScene("Home", BuildHome);
        EngineHost.RegisterScene("Pizza", BuildPizza);

        Say("Game starts at Home");
        Application.LoadLevel("Home");
        EngineHost.Step(2);
        ShowCard();

        Tap("Pizza card");
        EngineHost.Step(2);
        Say("Now in " + Application.loadedLevelName);

        Tap("Tomato sauce");
        EngineHost.StepSeconds(1f);
        Tap("Mozzarella");
        EngineHost.StepSeconds(1f);

        Point(440, 420);
        Tap("Pepperoni");
        Point(600, 330);
        Tap("Pepperoni");
        EngineHost.Step(2);
        Say("Toppings on the pizza: " + Pizza.Toppings.Count);

        Tap("Oven");
        EngineHost.StepSeconds(1.5f);
        Say("Pizza cooked: " + Pizza.isCooked);

        Tap("Home");
        EngineHost.Step(1);
        Say("Loading screen showing: " + loadingScreen.transform.GetChild(0).gameObject.activeSelf);
        EngineHost.StepSeconds(3f);
        Say("Now in " + Application.loadedLevelName + ", loading screen showing: "
            + loadingScreen.transform.GetChild(0).gameObject.activeSelf);

        bool done = ShowCard();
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
        buttons[name].onClick.Invoke();
        EngineHost.Step(1);
    }

    private static bool ShowCard()
    {
        Say("Pizza card: dummy " + card.dummy.activeSelf + ", complete " + card.complete.activeSelf + ", tick " + card.tick.activeSelf);
        return !card.dummy.activeSelf && card.complete.activeSelf && card.tick.activeSelf;
    }

    private static GameObject Root(string name)
    {
        GameObject root = new GameObject(name);
        root.SetActive(false);
        return root;
    }

    private static GameObject Child(GameObject parent, string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    private static Image Picture(GameObject parent, string name, float alpha = 1f)
    {
        Image image = Child(parent, name).AddComponent<Image>();
        image.color = new Color(1, 1, 1, alpha);
        return image;
    }

    private static void AddButton(GameObject parent, string name, UnityAction onClick)
    {
        Button button = Child(parent, name).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        buttons[name] = button;
    }

    /// <summary>Wires a private [SerializeField], as the scene file would.</summary>
    private static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>The loading screen with FakeAd beside it; its Awake keeps it with DontDestroyOnLoad.</summary>
    private static void BuildLoadingScreen()
    {
        loadingScreen = Root("LoadingScreen");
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
        loadingScreen.SetActive(true);
    }

    private static void BuildHome()
    {
        buttons.Clear();
        GameObject root = Root("Home");
        card = Child(root, "PizzaCard").AddComponent<MainMenuPizza>();
        card.dummy = Picture(card.gameObject, "Dummy").gameObject;
        card.complete = Picture(card.gameObject, "Complete").gameObject;
        card.complete.SetActive(false);
        card.tick = Picture(card.gameObject, "Tick").gameObject;
        card.tick.SetActive(false);
        SwitchScene switcher = Child(root, "SceneSwitcher").AddComponent<SwitchScene>();
        AddButton(root, "Pizza card", () => switcher.LoadLevel("Pizza"));
        root.SetActive(true);
    }

    private static void BuildPizza()
    {
        buttons.Clear();
        GameObject root = Root("Pizza");
        GameObject cam = Child(root, "Main Camera");
        cam.AddComponent<Camera>();
        cam.transform.localPosition = new Vector3(0, 0, -10);

        // The topping prefab, kept under an inactive holder.
        GameObject holder = Child(root, "Prefabs", false);
        GameObject prefab = Picture(holder, "Topping").gameObject;
        Image cookedTopping = Picture(prefab, "Cooked", 0f);
        prefab.AddComponent<BoxCollider2D>();
        prefab.AddComponent<Topping>()._cookedImage = cookedTopping;

        // The pizza base: a trigger, so a topping dragged off it is removed.
        GameObject pizzaBase = Picture(root, "Base").gameObject;
        BoxCollider2D trigger = pizzaBase.AddComponent<BoxCollider2D>();
        trigger.isTrigger = true;
        trigger.size = new Vector2(6, 6);
        Image baseCooked = Picture(pizzaBase, "BaseCooked", 0f);

        Sauce sauce = Picture(root, "Sauce", 0f).gameObject.AddComponent<Sauce>();
        sauce.sauce = true;
        sauce._fadeInSpeed = 2f;
        sauce.OnComplete.AddListener(() => Say("Sauce layer done"));
        GameObject cheeseObject = Picture(root, "Cheese", 0f).gameObject;
        Sauce cheese = cheeseObject.AddComponent<Sauce>();
        cheese._fadeInSpeed = 2f;
        cheese._cookedImage = Picture(cheeseObject, "CheeseCooked", 0f);
        cheese.OnComplete.AddListener(() => Say("Cheese layer done"));

        GameObject toppings = Child(root, "Toppings");
        GameObject spawnerObject = Picture(root, "Spawner").gameObject;
        ToppingSpawner spawner = spawnerObject.AddComponent<ToppingSpawner>();
        spawner._prefab = prefab;
        spawner._container = toppings.transform;
        spawner._unCooked = EngineHost.MakeSprite("pepperoni");
        spawner._cooked = EngineHost.MakeSprite("pepperoni cooked");

        PizzaState state = pizzaBase.AddComponent<PizzaState>();
        state._prefab = prefab;
        state._container = toppings.transform;
        state.sauce = sauce;
        state.cheese = cheese;
        state._cookSpeed = 1f;
        state._cookedImage = baseCooked;
        state.OnCooked.AddListener(() => Say("Oven: pizza done"));

        SwitchScene switcher = Child(root, "SceneSwitcher").AddComponent<SwitchScene>();
        AddButton(root, "Tomato sauce", () => sauce.Selection(EngineHost.MakeSprite("tomato")));
        AddButton(root, "Mozzarella", () =>
        {
            cheese.Selection(EngineHost.MakeSprite("mozzarella"));
            cheese.SetCookedSprite(EngineHost.MakeSprite("mozzarella cooked"));
        });
        AddButton(root, "Pepperoni", spawner.AddTopping);
        AddButton(root, "Oven", state.Cook);
        AddButton(root, "Home", () => switcher.LoadLevelWithLoadingScreen("Home"));
        root.SetActive(true);
    }
}
