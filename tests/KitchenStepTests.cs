/*
 * Drives kitchen step components through one job at a time. Each test builds its objects under an
 * inactive root with the base-class helpers, then activates the root so every component wakes
 * together. It then calls their public handlers and methods directly instead of sending real
 * input. Time moves only through EngineHost.Step and StepSeconds, so each assert sits at a known
 * frame or elapsed time. Events are watched through listeners that bump local counters or strings,
 * which tells "never fired" apart from "fired twice". Overlaps come from box colliders at chosen
 * world points, and Mouse aims at world points through the camera that Cam places.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

/// <summary>Kitchen step jobs 20 to 28: objectives, painting, drag and drop, reactions, cooking, effects, show/hide, collisions, scrolling.</summary>
public class KitchenStepTests : GameTest
{
    /// <summary>
    /// Compares by distance with a 0.001 tolerance, because positions reached by dragging, moving
    /// or snapping come out of float math; on failure the message prints both vectors.
    /// </summary>
    private static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 1e-3f, expected + " vs " + actual);
    }

    /// <summary>A 1x1 box collider at world (x, y).</summary>
    private static BoxCollider2D Box(GameObject root, string name, float x, float y, bool trigger = false)
    {
        // With 1x1 boxes, centres (0, 0) and (0.5, 0) overlap by half a unit while (0, 0) and (0,
        // 4) stay apart; the tests rely on this to place things touching or not.
        BoxCollider2D box = Add<BoxCollider2D>(root, name);
        box.isTrigger = trigger;
        box.transform.position = new Vector3(x, y, 0);
        return box;
    }

    private static void Cam(GameObject root)
    {
        // Puts the camera where Mouse assumes it, at the origin looking along z from -10. Mouse(2,
        // 0) then becomes pixel (665.6, 384) and lands on world (2, 0).
        Add<Camera>(root, "Camera").transform.position = new Vector3(0, 0, -10);
    }

    /// <summary>The group completes once, after click, wait, move, state, progressive, pour and both animations have.</summary>
    [Fact]
    public void Job20_StepObjectives_GroupCompletesWhenEveryObjectiveDoes()
    {
        // Every objective kind hangs off one group, and the root stays inactive until all are
        // wired, so none starts with half its fields set.
        GameObject root = Root();
        var group = Add<ObjectivesGroup>(root, "Group");
        var click = Add<ClickObjective>(root, "Click");
        var wait = Add<WaitObjective>(root, "Wait");
        var move = Add<MoveToObjective>(root, "Spoon");
        // With the bowl at (2, 1, 5) the spoon has about 2.2 units to cover in x and y. The z of 5
        // does not matter, because the final assert casts to Vector2 before comparing with
        // _accuracy.
        move._speed = 10;
        Transform bowl = Child(root, "Bowl").transform;
        bowl.position = new Vector3(2, 1, 5);
        var state = Add<StateChecKObjective>(root, "State");
        GameObject lid = Child(root, "Lid");
        // _objects is assigned through reflection as the Inspector would. Switching the lid off
        // later is what the state objective is expected to notice.
        Set(state, "_objects", new[] { lid });
        var steps = Add<ProgressiveObjective>(root, "Steps");
        steps._objectives = new Reaction[] { Add<DisplayReaction>(root, "Step1"), Add<DisplayReaction>(root, "Step2") };
        var pour = Add<PooringObjective>(root, "Pour");
        // The pour object starts inactive with a one-second particle run. The test expects
        // StartPooring to activate and play it, and the objective to stay open at 0.6 s and be
        // done by 1.0 s.
        pour._particleSystem = pour.gameObject.AddComponent<ParticleSystem>();
        pour._particleSystem.duration = 1;
        pour.gameObject.SetActive(false);
        var whisk = Add<PlayAnimation>(root, "Whisk");
        whisk._animator = Add<Animator>(root, "Mixer");
        // The controller carries one clip, pour1, 0.5 s long. The test still expects the whisk to
        // be incomplete at 0.6 s and complete by 1.0 s, and checks that pour1 is the state played.
        whisk._animator.runtimeAnimatorController = new RuntimeAnimatorController
        {
            animationClips = new[] { new AnimationClip { name = "pour1", length = 0.5f } }
        };
        var shake = Add<PlayLegacyAnimation>(root, "Shake");
        // A 0.2 s legacy clip, short enough to be complete at the 0.6 s check.
        shake.gameObject.AddComponent<Animation>().clip = new AnimationClip { length = 0.2f };
        shake.AnimationName = "shake";
        group._objectives = new List<BaseObjective> { click, wait, move, state, steps, pour, whisk, shake };
        // Counting instead of flagging proves the group fires exactly once, not once per finished
        // objective.
        int done = 0;
        group.OnComplete.AddListener(() => done++);
        root.SetActive(true);
        // One frame so every component's start logic runs before the calls below.
        EngineHost.Step();

        click.OnPointerClick(null);
        wait.WaitFor(0.5f);
        move.Move(bowl);
        pour.StartPooring();
        whisk.Play();
        shake.Play();
        // The first NextTarget swaps the shown step from Step1 to Step2; the second finishes the
        // progressive objective.
        steps.NextTarget();
        Assert.True(steps._objectives[1].gameObject.activeSelf && !steps._objectives[0].gameObject.activeSelf);
        steps.NextTarget();
        lid.SetActive(false);
        EngineHost.Step();
        // The bowl moves after Move has started. The last assert measures against its new spot (3,
        // 1), so the spoon is expected to chase the live target, not the point where it first was.
        bowl.position = new Vector3(3, 1, 5);
        // At 0.6 s six objectives are done and only pour and whisk remain, so the group must still
        // be silent.
        EngineHost.StepSeconds(0.6f);
        Assert.True(click.IsComplete && wait.IsComplete && move.IsComplete && state.IsComplete && steps.IsComplete && shake.IsComplete);
        Assert.False(pour.IsComplete || whisk.IsComplete);
        Assert.Equal(0, done);
        // Elapsed time is now 1.0 s, the pour's particle duration, and the group reports exactly
        // once.
        EngineHost.StepSeconds(0.4f);
        Assert.Equal(1, done);
        Assert.True(pour.gameObject.activeSelf && pour._particleSystem.isPlaying);
        Assert.Equal("pour1", whisk._animator.playedState);
        Assert.Equal("shake", shake.Animation.playedClip);
        Assert.True(((Vector2)(bowl.position - move.transform.position)).magnitude <= move._accuracy);
    }

    /// <summary>The group waits for its last objective, a disabled click counts for nothing while DisableObjective blocks the canvas group, and re-enabling the group does not double its listeners.</summary>
    [Fact]
    public void Job20_Rules_ObjectivesGroup_WaitsForEveryObjectiveAndIgnoresDisabledClicks()
    {
        // Two click objectives; B also carries a DisableObjective tied to a CanvasGroup on B's own
        // object.
        GameObject root = Root();
        var group = Add<ObjectivesGroup>(root, "Group");
        var a = Add<ClickObjective>(root, "A");
        var b = Add<ClickObjective>(root, "B");
        var blocker = b.gameObject.AddComponent<DisableObjective>();
        CanvasGroup canvas = blocker.canvasGroup = b.gameObject.AddComponent<CanvasGroup>();
        group._objectives = new List<BaseObjective> { a, b };
        int done = 0;
        group.OnComplete.AddListener(() => done++);
        root.SetActive(true);

        a.OnPointerClick(null);
        // With B and its blocker disabled, B's click is ignored and the canvas group stops being
        // interactable and blocking raycasts, so the group keeps waiting.
        b.enabled = blocker.enabled = false;
        b.OnPointerClick(null);
        Assert.False(b.IsComplete || canvas.interactable || canvas.blocksRaycasts);
        Assert.Equal(0, done);
        // Re-enabling restores both canvas flags, and B's click now completes the group.
        b.enabled = blocker.enabled = true;
        Assert.True(canvas.interactable && canvas.blocksRaycasts);
        b.OnPointerClick(null);
        Assert.Equal(1, done);
        // The group's object is cycled off and on, then the already complete A is clicked, which
        // must raise OnComplete once more. A second subscription made on enable would push done to
        // 3 instead of 2.
        group.gameObject.SetActive(false);
        group.gameObject.SetActive(true);
        a.OnPointerClick(null);
        Assert.Equal(2, done);
    }

    /// <summary>The brush takes the swatch's colour, paints only the part of the same name, switches the arrows and completes once all parts are painted.</summary>
    [Fact]
    public void Job21_Painting_BrushPicksColourPaintsPartsAndCompletes()
    {
        GameObject root = Root();
        // The swatch is at x -4, the parts are at 0 and 3, and the brush is a trigger at (0, 4).
        // Nothing overlaps until the brush is moved onto one of them.
        var red = Box(root, "Red", -4, 0).gameObject.AddComponent<PaintColor>();
        red.color = new Color(1, 0, 0, 1);
        Image top = Box(root, "top", 0, 0).gameObject.AddComponent<Image>();
        Image mid = Box(root, "mid", 3, 0).gameObject.AddComponent<Image>();
        Color heard = Color.white;
        top.gameObject.AddComponent<PaintObject>().OnPaintEvent.AddListener(c => heard = c);
        mid.gameObject.AddComponent<PaintObject>();
        BoxCollider2D brush = Box(root, "Brush", 0, 4, true);
        var paint = brush.gameObject.AddComponent<PaintObjective>();
        Image tip = brush.gameObject.AddComponent<Image>();
        // The brush tip image and the list of parts are private fields set by reflection; the tip
        // is what takes the picked colour.
        Set(paint, "_paint", tip);
        Set(paint, "_toPaint", new List<Image> { top, mid });
        GameObject[] arrows = paint.arrows = new[] { Child(root, "ArrowToColours"), Child(root, "ArrowToParts") };
        int done = 0;
        paint.OnComplete.AddListener(() => done++);
        root.SetActive(true);
        EngineHost.Step();
        // After the first frame both parts sit at alpha 0.99, the unpainted look that later checks
        // compare against.
        Assert.Equal(0.99f, top.color.a);

        // Moving the brush onto the red swatch turns the tip red and switches the arrows from the
        // colours to the parts.
        brush.transform.position = new Vector3(-4, 0, 0);
        EngineHost.Step();
        Assert.Equal(red.color, tip.color);
        Assert.True(!arrows[0].activeSelf && arrows[1].activeSelf);
        // Moving the brush onto top turns only top red and makes its OnPaintEvent report red. Mid
        // stays at 0.99 and the arrows flip back.
        brush.transform.position = new Vector3(0, 0, 0);
        EngineHost.Step();
        Assert.Equal(red.color, top.color);
        Assert.Equal(red.color, heard);
        Assert.Equal(0.99f, mid.color.a);
        Assert.True(arrows[0].activeSelf && !arrows[1].activeSelf);
        Assert.Equal(0, done);
        // Painting mid, the last part, completes the objective.
        brush.transform.position = new Vector3(3, 0, 0);
        EngineHost.Step();
        Assert.Equal(red.color, mid.color);
        Assert.True(paint.IsComplete && done > 0);
    }

    /// <summary>A cherry dragged onto the plate hands over its sprite, raises the drop events (first time once) and snaps back.</summary>
    [Fact]
    public void Job22_DragAndDrop_DropOnTargetHandsOverSpriteAndSnapsBack()
    {
        GameObject root = Root();
        Cam(root);
        // The plate image starts disabled; a drop should enable it and give it the cherry's
        // sprite.
        var target = Box(root, "Plate", 2, 0).gameObject.AddComponent<DropTarget>();
        Image plate = target.gameObject.AddComponent<Image>();
        plate.enabled = false;
        Set(target, "_image", plate);
        int dropped = 0, first = 0, itemDropped = 0;
        target.OnDropped.AddListener(() => dropped++);
        target.OnDroppedFirstTime.AddListener(() => first++);
        var item = Add<DragDropReaction>(root, "Cherry");
        // The cherry's start point, which every drop is expected to return it to.
        item.transform.localPosition = new Vector3(-3, -2, 0);
        item.Sprite = Sprite("cherry");
        item.OnDropped.AddListener(() => itemDropped++);
        root.SetActive(true);
        EngineHost.Step();

        // Runs two full drags. Each one begins, points at world (2, 0), drags so the cherry sits
        // on the plate, and steps a frame so the overlap registers. It then ends the drag, moves
        // the pointer away and steps again.
        for (int i = 0; i < 2; i++)
        {
            item.OnBeginDrag(null);
            Mouse(2, 0);
            item.OnDrag(null);
            Near(new Vector3(2, 0, 0), item.transform.position);
            EngineHost.Step();
            item.OnEndDrag(null);
            Mouse(-5, -3);
            EngineHost.Step();
        }
        Assert.True(plate.enabled);
        Assert.Same(item.Sprite, plate.sprite);
        // Expects two drops, one first-time drop and two drops reported by the cherry itself.
        Assert.Equal(new[] { 2, 1, 2 }, new[] { dropped, first, itemDropped });
        Near(new Vector3(-3, -2, 0), item.transform.localPosition);
    }

    /// <summary>A drop away from the target, or after the pointer left it, only snaps back; an inactive drag neither follows nor drops; DragReaction follows and snaps back only when asked.</summary>
    [Fact]
    public void Job22_Rules_Drag_RefusedWhileInactiveAndDropWithoutTargetOnlySnapsBack()
    {
        GameObject root = Root();
        Cam(root);
        var target = Box(root, "Plate", 2, 0).gameObject.AddComponent<DropTarget>();
        Image plate = target.gameObject.AddComponent<Image>();
        plate.enabled = false;
        Set(target, "_image", plate);
        var item = Add<DragDropReaction>(root, "Cherry");
        item.Sprite = Sprite("cherry");
        var spoon = Add<DragReaction>(root, "Spoon");
        spoon.transform.localPosition = new Vector3(1, 1, 0);
        int ends = 0;
        item.EndDrag.AddListener(() => ends++);
        spoon.EndDrag.AddListener(() => ends++);
        root.SetActive(true);
        EngineHost.Step();

        // The first drag ends at world (-2, 3), clear of the plate at (2, 0). There is no drop,
        // only the snap back and one EndDrag.
        item.OnBeginDrag(null);
        Mouse(-2, 3);
        item.OnDrag(null);
        EngineHost.Step();
        item.OnEndDrag(null);
        // The second drag has no OnDrag call, so the cherry never moves. The pointer passes over
        // the plate and leaves before the end, and still nothing drops.
        item.OnBeginDrag(null);
        Mouse(2, 0);
        EngineHost.Step();
        Mouse(-2, 3);
        EngineHost.Step();
        item.OnEndDrag(null);
        Assert.False(plate.enabled);
        Assert.Equal(2, ends);
        // With ActiveState off, the drag neither follows the pointer (the cherry stays at the
        // origin), drops, nor raises EndDrag, so ends stays 2.
        item.ActiveState = false;
        item.OnBeginDrag(null);
        Mouse(2, 0);
        EngineHost.Step();
        item.OnDrag(null);
        Near(Vector3.zero, item.transform.localPosition);
        item.OnEndDrag(null);
        Assert.False(plate.enabled);
        Assert.Equal(2, ends);

        // The spoon follows the pointer, still at (2, 0), even without OnBeginDrag. On end it
        // snaps back to (1, 1) and raises EndDrag, so ends becomes 3.
        spoon.OnDrag(null);
        Near(new Vector3(2, 0, 0), spoon.transform.position);
        spoon.OnEndDrag(null);
        Near(new Vector3(1, 1, 0), spoon.transform.localPosition);
        // While inactive, the spoon neither moves nor raises EndDrag.
        spoon.ActiveState = false;
        spoon.OnDrag(null);
        spoon.OnEndDrag(null);
        Near(new Vector3(1, 1, 0), spoon.transform.localPosition);
        Assert.Equal(3, ends);
        spoon.ActiveState = true;
        // With _snapBack off, the spoon stays where the drag left it.
        spoon._snapBack = false;
        spoon.OnDrag(null);
        spoon.OnEndDrag(null);
        Near(new Vector3(2, 0, 0), spoon.transform.localPosition);
    }

    /// <summary>Two pieces entering the bin count to the target, which activates the group (display, execute, activate, cleanup); wait, complete and both fades fire.</summary>
    [Fact]
    public void Job23_Reactions_CollisionCountsThenGroupAndTimedReactionsFire()
    {
        GameObject root = Root();
        var activate = Add<ActivateReaction>(root, "Activate");
        var display = Add<DisplayReaction>(root, "Display");
        var execute = Add<ExecuteReaction>(root, "Execute");
        var cleanup = Add<CleanupReaction>(root, "Tray");
        Child(cleanup.gameObject, "Crumb1");
        Child(cleanup.gameObject, "Crumb2");
        var group = Add<ReactionsGroup>(root, "Group");
        // The group holds the four reactions; setting its ActiveState is what drives them.
        group._reactions = new Reaction[] { activate, display, execute, cleanup };
        string executed = "";
        execute.OnActivated.AddListener(() => executed += "+");
        execute.OnDeactivated.AddListener(() => executed += "-");
        var count = Add<CountReaction>(root, "Count");
        // The count needs two AddCurrent calls, and its completion switches the group on.
        Set(count, "_target", 2);
        count.OnCompleted.AddListener(() => group.ActiveState = true);
        // The bin is a trigger at the origin, and each collider entering it adds one. Cherry at
        // (5, 0) and nut at (5, 5) start outside.
        Box(root, "Bin", 0, 0, true).gameObject.AddComponent<OnEnterCollisionReaction>().TriggerEnter.AddListener(count.AddCurrent);
        Transform cherry = Box(root, "Cherry", 5, 0).transform, nut = Box(root, "Nut", 5, 5).transform;
        var wait = Add<WaitReaction>(root, "Wait");
        wait.WaitTime = 0.5f;
        int waited = 0, completed = 0, faded = 0;
        wait.OnComplete.AddListener(() => waited++);
        // The cut sits on an inactive object, so only its done flag matters, and CompleteReaction
        // watches that flag.
        GameObject off = Child(root, "Cutting");
        off.SetActive(false);
        var cut = off.AddComponent<GrilledCheeseCut>();
        var complete = Add<CompleteReaction>(root, "Complete");
        Set(complete, "_cut", cut);
        UnityEvent onComplete = new UnityEvent(), onFaded = new UnityEvent();
        onComplete.AddListener(() => completed++);
        onFaded.AddListener(() => faded++);
        Set(complete, "_onComplete", onComplete);
        var fade = Add<FadeReaction>(root, "FadeIn");
        Image fadeImage = fade.gameObject.AddComponent<Image>();
        Set(fade, "_fadeIn", true);
        Set(fade, "_speed", 5);
        Set(fade, "_onComplete", onFaded);
        var hint = Add<NewFadeReaction>(root, "Hint");
        Image hintImage = hint.gameObject.AddComponent<Image>();
        // With _hideOnStart the hint is transparent as soon as the root activates, before any
        // frame has run.
        Set(hint, "_hideOnStart", true);
        Set(hint, "_time", 0.5f);
        root.SetActive(true);
        Assert.Equal(0f, hintImage.color.a);
        EngineHost.Step();

        // Switching the group off hides display but leaves the activate object on. The test then
        // switches that object off itself, so a later activation can be seen.
        group.ActiveState = false;
        Assert.True(activate.gameObject.activeSelf && !display.gameObject.activeSelf);
        activate.gameObject.SetActive(false);
        // Both pieces jump into the bin in the same frame, giving two enters and a count of 2. By
        // the end of that frame the group is on, execute has logged one deactivation then one
        // activation, and cleanup has removed both crumbs.
        cherry.position = nut.position = Vector3.zero;
        hint.Show();
        EngineHost.Step();
        Assert.True(group.ActiveState && activate.gameObject.activeSelf && display.gameObject.activeSelf);
        Assert.Equal("-+", executed);
        Assert.Equal(0, cleanup.transform.childCount);
        Assert.Equal(0, faded);
        // After 0.6 s the 0.5 s wait has fired once, the fade-in has reached full alpha and
        // reported, and the hint's 0.5 s show is complete.
        EngineHost.StepSeconds(0.6f);
        Assert.Equal(1, waited);
        Assert.True(fadeImage.color.a >= 1 && faded > 0);
        Assert.Equal(1f, hintImage.color.a);
        // Two frames after the cut reports done, CompleteReaction invokes its event once and
        // clears done again.
        cut.done = true;
        EngineHost.Step(2);
        Assert.Equal(1, completed);
        Assert.False(cut.done);
    }

    /// <summary>The cooked overlay and a group of toppings fade over time; the overlay reports once and the topping's record turns cooked.</summary>
    [Fact]
    public void Job24_CookingOverlay_FadesInAndCooksToppings()
    {
        GameObject root = Root();
        var cooking = Add<Cooking>(root, "Pan");
        Image overlay = Add<Image>(root, "Cooked");
        // The overlay and cook speed are private fields; the overlay's alpha is the visible
        // cooking progress.
        Set(cooking, "_coocked", overlay);
        Set(cooking, "_cookSpeed", 2f);
        int cooked = 0;
        cooking.OnCompleted.AddListener(() => cooked++);
        var group = Add<CookGroup>(root, "Toppings");
        group._cookSpeed = 2;
        group._toppings = new Topping[2];
        for (int i = 0; i < 2; i++)
        {
            Topping t = group._toppings[i] = Add<Topping>(root, "Topping" + i);
            t._image = t.gameObject.AddComponent<Image>();
            t._cookedImage = Add<Image>(t.gameObject, "CookedTopping");
        }
        root.SetActive(true);
        // Only the first topping gets a record through Initialization, and its isCooked flag is
        // what the last assert reads.
        group._toppings[0].Initialization(Sprite("raw"), Sprite("done"), Vector3.zero, 1, false);

        cooking.Cook();
        group.Cook();
        // At 0.3 s the overlay sits between 0.5 and 0.75 alpha and has not reported. By 0.6 s it
        // is opaque and has reported once.
        EngineHost.StepSeconds(0.3f);
        Assert.Equal(0, cooked);
        Assert.InRange(overlay.color.a, 0.5f, 0.75f);
        Assert.False(group._toppings[0]._topping.isCooked);
        EngineHost.StepSeconds(0.3f);
        Assert.Equal(1, cooked);
        Assert.True(overlay.color.a > 0.99f);
        // Each topping crossfades: its cooked image becomes opaque and its raw image clear. The
        // first topping's record also turns cooked.
        foreach (Topping t in group._toppings)
        {
            Assert.True(t._cookedImage.color.a > 0.99f && t._image.color.a < 0.01f);
        }
        Assert.True(group._toppings[0]._topping.isCooked);
    }

    /// <summary>BounceAwake grows the popup from zero, BounceOut shrinks it; wobble, fade, tray, animators and stars do their part.</summary>
    [Fact]
    public void Job25_AnimationsAndEffects_BounceWobbleFadeTrayAnimatorsAndStars()
    {
        GameObject root = Root();
        GameObject popup = Child(root, "Popup");
        popup.AddComponent<RectTransform>();
        // The popup starts at scale 2. BounceAwake is expected to collapse x and y to zero in the
        // first frame while keeping z. By 1.5 s it should grow back to (2, 2, 2) and remove its
        // iTween.
        popup.transform.localScale = new Vector3(2, 2, 2);
        popup.AddComponent<BounceAwake>();
        var wobble = Add<ScaleWobble>(root, "Star");
        wobble.startScale = Vector3.one;
        wobble.pulseScale = 0.1f;
        // The wobble's x scale is checked to four decimals against 1 + cos(2 × unscaled time) ×
        // 0.1.
        wobble.speed = 2;
        var fade = Add<Fade>(root, "Curtain");
        Image curtain = fade.gameObject.AddComponent<Image>();
        fade.speed = 5;
        var tray = Add<Tray>(root, "Tray");
        // The tray is expected to hide itself at start; Show brings it back and plays in2, and
        // Hide plays out2. The shelf starts inactive, and Show still activates it.
        tray._right = true;
        Animator trayAnim = tray.gameObject.AddComponent<Animator>();
        var shelf = Add<Tray>(root, "Shelf");
        shelf._right = true;
        Animator shelfAnim = shelf.gameObject.AddComponent<Animator>();
        shelf.gameObject.SetActive(false);
        var egg = Add<AutoPlayAnim>(root, "Egg");
        egg.anim = egg.gameObject.AddComponent<Animator>();
        var door = Add<AnimationBoolControl>(root, "Door");
        door.anim = door.gameObject.AddComponent<Animator>();
        var stars = Add<StarActivate>(root, "Stars");
        stars._particle = stars.gameObject.AddComponent<ParticleSystem>();
        // Emission is off before activation, and StarActivate is expected to turn it on.
        stars._particle.enableEmission = false;
        root.SetActive(true);
        EngineHost.Step();
        Near(new Vector3(0, 0, 2), popup.transform.localScale);
        Assert.False(tray.gameObject.activeSelf);
        Assert.True(stars._particle.enableEmission);
        Assert.Equal("egg", egg.anim.playedState);

        fade.FadeOut();
        tray.Show();
        shelf.Show();
        // The key is chosen first, then ChangeBool(true) is called; the test expects the animator
        // bool named open to be true.
        door.ChangeKey("open");
        door.ChangeBool(true);
        EngineHost.StepSeconds(1.5f);
        Near(new Vector3(2, 2, 2), popup.transform.localScale);
        Assert.Null(popup.GetComponent<iTween>());
        Assert.Equal(1 + Math.Cos(Time.unscaledTime * 2) * 0.1, wobble.transform.localScale.x, 4);
        Assert.True(curtain.color.a < 0.02f);
        Assert.True(tray.gameObject.activeSelf);
        Assert.Equal("in2", trayAnim.playedState);
        Assert.True(shelf.gameObject.activeSelf);
        Assert.Equal("in2", shelfAnim.playedState);
        tray.Hide();
        Assert.Equal("out2", trayAnim.playedState);
        Assert.True(door.anim.GetBool("open"));
        // BounceOut shrinks the popup back to zero x and y over the next 1.5 s.
        popup.GetComponent<Bounce>().BounceOut();
        EngineHost.StepSeconds(1.5f);
        Near(new Vector3(0, 0, 2), popup.transform.localScale);
    }

    /// <summary>Toggle flips, SwitchSprite swaps or hides on a repeat, DisplayHandler starts clear, Cut shows the cut bun only after cutting.</summary>
    [Fact]
    public void Job26_ShowHideSwap_ToggleSwitchSpriteDisplayAndCut()
    {
        GameObject root = Root();
        var toggle = Add<Toggle>(root, "Menu");
        var sign = Add<SwitchSprite>(root, "Sign");
        sign.image = sign.gameObject.AddComponent<Image>();
        var display = Add<DisplayHandler>(root, "Glow");
        Image glow = display.gameObject.AddComponent<Image>();
        var cut = Add<Cut>(root, "Knife");
        cut.nextButton = Child(root, "Next");
        cut.bunCut = Child(root, "BunCut");
        cut.bunUncut = Child(root, "Bun");
        cut.nextButton.SetActive(false);
        cut.bunCut.SetActive(false);
        root.SetActive(true);
        // DisplayHandler leaves the glow transparent on activation, and Display(true) later makes
        // it opaque.
        Assert.Equal(0f, glow.color.a);

        // Each call flips the active state of Toggle's own object.
        toggle.ToggleActiveState();
        Assert.False(toggle.gameObject.activeSelf);
        toggle.ToggleActiveState();
        Assert.True(toggle.gameObject.activeSelf);
        Sprite a = Sprite("a"), b = Sprite("b");
        // The same sprite given twice hides the sign, and a different sprite shows it again. With
        // deactivateDuplicate off, a repeat keeps it shown.
        sign.ChangeImage(a);
        Assert.Same(a, sign.image.sprite);
        sign.ChangeImage(a);
        Assert.False(sign.gameObject.activeSelf);
        sign.ChangeImage(b);
        Assert.True(sign.gameObject.activeSelf);
        Assert.Same(b, sign.image.sprite);
        sign.deactivateDuplicate = false;
        sign.ChangeImage(b);
        Assert.True(sign.gameObject.activeSelf);
        display.Display(true);
        Assert.Equal(1f, glow.color.a);
        // Before CutObject the check leaves Next hidden. Afterwards it shows Next and the cut bun
        // and hides the whole one.
        cut.IsObjectCut();
        Assert.False(cut.nextButton.activeSelf);
        cut.CutObject();
        cut.IsObjectCut();
        Assert.True(cut.nextButton.activeSelf && cut.bunCut.activeSelf && !cut.bunUncut.activeSelf);
    }

    /// <summary>CheckCollision hits only on overlap, SnapPosition moves the referenced object, PastryBehaviour shows its image once, for pastry only.</summary>
    [Fact]
    public void Job27_CollisionHelpers_CheckSnapAndPastry()
    {
        GameObject root = Root();
        // The cutter at (0, 0) and the dough at (0.5, 0) overlap, so Check hits. After Snap moves
        // the dough to (4, 1) they are apart, and the count stays 1.
        var check = Box(root, "Cutter", 0, 0).gameObject.AddComponent<CheckCollision>();
        BoxCollider2D dough = Box(root, "Dough", 0.5f, 0);
        check.collision = dough;
        int hits = 0, triggered = 0;
        check.OnHit.AddListener(() => hits++);
        var snap = Add<SnapPosition>(root, "Slot");
        snap.transform.position = new Vector3(4, 1, 0);
        snap.position = dough.transform;
        // The tray is a trigger at (-4, 0) with a hidden image. The spoon has no Pastry component;
        // the croissant has one.
        var pastry = Box(root, "Tray", -4, 0, true).gameObject.AddComponent<PastryBehaviour>();
        Image shown = pastry.gameObject.AddComponent<Image>();
        shown.enabled = false;
        pastry.OnTriggered.AddListener(() => triggered++);
        Transform spoon = Box(root, "Spoon", -8, 3).transform;
        Transform croissant = Box(root, "Croissant", -8, 0).transform;
        croissant.gameObject.AddComponent<Pastry>();
        root.SetActive(true);
        EngineHost.Step();

        check.Check();
        Assert.Equal(1, hits);
        snap.Snap();
        Near(new Vector3(4, 1, 0), dough.transform.position);
        check.Check();
        Assert.Equal(1, hits);
        // The spoon entering the tray leaves the image hidden.
        spoon.position = new Vector3(-4, 0, 0);
        EngineHost.Step();
        Assert.False(shown.enabled);
        // The croissant enters and leaves twice; the image shows and OnTriggered fires once only.
        for (int i = 0; i < 2; i++)
        {
            croissant.position = new Vector3(-4, 0, 0);
            EngineHost.Step();
            croissant.position = new Vector3(-8, 0, 0);
            EngineHost.Step();
        }
        Assert.True(shown.enabled);
        Assert.Equal(1, triggered);
    }

    /// <summary>Each tap adds force to the velocity, and a position on the edge is pulled inward first.</summary>
    [Fact]
    public void Job28_MenuScrolling_PushesVelocityAndLeavesEdges()
    {
        GameObject root = Root();
        ScrollRect scroll = Add<ScrollRect>(root, "Recipes");
        var force = scroll.gameObject.AddComponent<ApplyScrollForce>();
        force.force = 100;
        root.SetActive(true);
        EngineHost.Step();

        // From the corner (1, 0), two lefts and one up pull the position in by 0.01 to (0.99,
        // 0.01). Each tap adds 100, giving x +200 and y -100.
        scroll.normalizedPosition = new Vector2(1, 0);
        force.ScrollLeft();
        force.ScrollLeft();
        force.ScrollUp();
        Assert.Equal(new Vector2(0.99f, 0.01f), scroll.normalizedPosition);
        Assert.Equal(new Vector2(200, -100), scroll.velocity);
        // Velocity carries over between taps. From (200, -100), right takes 100 off x and down
        // adds 100 to y, giving (100, 0), while the new corner (0, 1) is pulled in to (0.01,
        // 0.99).
        scroll.normalizedPosition = new Vector2(0, 1);
        force.ScrollRight();
        force.ScrollDown();
        Assert.Equal(new Vector2(0.01f, 0.99f), scroll.normalizedPosition);
        Assert.Equal(new Vector2(100, 0), scroll.velocity);
    }
}
