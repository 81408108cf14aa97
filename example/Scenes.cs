// The engine's part: the menu (level 0) and the game (level 1) built in code, blank placeholders
// for art, and the touches that the event system hands to the inventory's slots.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Holds the builders for the two levels and helpers that make named objects; each builder runs
/// when FrameRunner loads its level, after the previous level's objects are removed.
/// </summary>
public static class Scenes
{
    public const float Frame = 1 / 30f;

    public static void Register()
    {
        FrameRunner.Register(0, Menu);
        FrameRunner.Register(1, Game);
    }

    /// <summary>
    /// Makes a UI object under parent with a RectTransform, which replaces the default Transform;
    /// Find and the frame updates skip an inactive one and all of its children.
    /// </summary>
    static GameObject Ui(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static T Ui<T>(string name, GameObject parent, bool active = true) where T : Component => Ui(name, parent, active).AddComponent<T>();

    static GameObject Make(string name, float x, float y, float z, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// size is the full extent on each axis, so an x of 1 spans half a unit on either side of the
    /// centre.
    /// </summary>
    static BoxCollider Box(GameObject go, float x, float y, float z)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        return box;
    }

    static void Menu()
    {
        GameObject menu = new GameObject("Menu");
        menu.AddComponent<AudioSource>();
        MainMenu main = menu.AddComponent<MainMenu>();
        main.loadCan = new GameObject("Loading").AddComponent<Canvas>();
        main.loadCan.enabled = false;
        main.loadBar = Ui<Image>("LoadBar", main.loadCan.gameObject);
        main.loadButt = Ui<Button>("LoadButton", menu);
        main.gameAccountName = "ExampleStudio";
        main.gamePackageName = "com.example.survival";
    }

    static void Game()
    {
        // A slab 1 unit thick centred at y -0.5 puts the floor's top at y 0, where the player's
        // box (y 0 to 2) rests.
        GameObject floor = Make("Floor", 0, -0.5f, 0);
        floor.tag = "Floor";
        Box(floor, 400, 1, 400);

        // Kept out of the scene, the arrow is never updated or found by name; PlayerController
        // copies it in with Instantiate, and each copy keeps the name Arrow.
        GameObject arrow = FrameRunner.Prefab(new GameObject("Arrow"));
        arrow.AddComponent<Rigidbody>();
        Box(arrow, 0.1f, 0.1f, 0.1f);
        arrow.AddComponent<ArrowDistance>().Damage = 25;

        GameObject player = Make("Player", 0, 1, 0);
        player.tag = "Player";
        Box(player, 1, 2, 1);
        PlayerController playerController = player.AddComponent<PlayerController>();
        playerController.arrowPrefab = arrow;
        new GameObject("AttackButton").AddComponent<test>().player = playerController;

        // Disabling the canvas only clears its enabled flag, so the Inventory under it stays
        // active and PlayerController.Start can still find it by tag.
        Canvas bag = new GameObject("Bag").AddComponent<Canvas>();
        bag.enabled = false;
        GameObject inv = Ui("Inventory", bag.gameObject);
        inv.tag = "Inventory";
        InventoryController inventory = inv.AddComponent<InventoryController>();
        // There are eight slots; InventoryController.Start gives each one an index and an empty
        // Item entry in the same order.
        inventory.Slots = new GameObject[8];
        for (int i = 0; i < inventory.Slots.Length; i++)
        {
            GameObject slot = inventory.Slots[i] = Ui("Slot" + i, inv);
            slot.transform.localPosition = new Vector3(70 * i, 0, 0);
            Ui<Image>("Icon", slot);
            Ui<Text>("Count", slot);
            slot.AddComponent<SlotScript>();
        }
        inventory.tooltip = Ui("Tooltip", inv, false);
        inventory.tooltipText = Ui<Text>("TooltipText", inventory.tooltip);
        inventory.dragIcon = Ui<Image>("DragIcon", inv, false).gameObject;

        GameObject ui = new GameObject("UI");
        ui.AddComponent<Animator>();
        UIController controller = ui.AddComponent<UIController>();
        controller.mainPanel = bag;
        controller.countText = Ui<Text>("AmoCount", bag.gameObject);
        controller.AmoCount = 12;
        controller.buttonSprites = new Sprite[8];
        controller.Layers = new GameObject[4];
        controller.buttonImages = new Image[4];
        controller.Buttons = new GameObject[4];
        for (int i = 0; i < 8; i++) controller.buttonSprites[i] = new Sprite { name = "Tab" + i };
        for (int i = 0; i < 4; i++)
        {
            controller.Layers[i] = Ui("Layer" + i, bag.gameObject, i == 0);
            controller.buttonImages[i] = Ui<Image>("TabButton" + i, bag.gameObject);
            controller.Buttons[i] = controller.buttonImages[i].gameObject;
        }
        controller.closer = Ui("Closer", ui);
        controller.SaveLock = Ui("SaveLock", ui, false);
        controller.pauseLayer = Ui("PauseLayer", ui, false);
        controller.TimerImg = Ui<Image>("Timer", ui, false);
        controller.TimerImgObj = controller.TimerImg.gameObject;

        GameObject map = Ui("Map0", ui, false);
        MapController mapController = map.AddComponent<MapController>();
        mapController.zeroFunc = new GameObject("MapZero").transform;
        mapController.playerMarker = Ui("Marker", map).transform;
        controller.Map = new[] { map, Ui("Map1", ui, false) };

        // The tag set here is copied to any Instantiate copy, so the example's Beast tag search
        // counts those copies; the prefab itself stays out of the scene and is not counted.
        GameObject beast = FrameRunner.Prefab(new GameObject("Beast") { tag = "Beast" });
        // The centre is raised by 1 so the box, 2 high, spans y 0 to 2 above the beast's origin.
        Box(beast, 1, 2, 1).center = new Vector3(0, 1, 0);
        beast.AddComponent<BeastController>();
        SpawnController spawner = new GameObject("Spawner").AddComponent<SpawnController>();
        spawner.beastPrefab = new[] { beast };
        spawner.MaxBeast = 3;
        spawner.playerPos = player.transform;

        Make("Ship", 300, -0.5f, 0).AddComponent<ShipController>().speed = 10;
        Make("Cloud", 0, 60, 0).AddComponent<SkyEngine>();
        // Components given to the constructor get Awake before Make sets the position.
        Make("Water", 0, -1, 0, typeof(MeshRenderer), typeof(WaterFlow));
        GameObject glow = Make("Glow", 5, 1, 5, typeof(MeshRenderer));
        glow.AddComponent<ShaderParameterBinder>().Name = "_Illumination";
        glow.AddComponent<SelfIllumination>().kek = 0.5f;
        GameObject fire = Make("Fire", -5, 0, 5);
        // Physics.Raycast skips a disabled collider, so the fire blocks no ray.
        Box(fire, 1, 1, 1).enabled = false;
        fire.AddComponent<AddFire>();
        // Reparenting keeps the world position, so the Flame stays at (-5, 0.5, 5) and becomes
        // child 0, which the next line deactivates.
        Make("Flame", -5, 0.5f, 5).transform.parent = fire.transform;
        fire.transform.GetChild(0).gameObject.SetActive(false);
        Make("Billboard", 5, 2, -5).AddComponent<ObjectRotation>();
        GameObject tree = Make("Tree", 0, 1, -2.5f);
        Box(tree, 1, 2, 1);
        // When the Tree's resHealth falls to 0, PlayerController adds this Wood (id 1, which is in
        // the inventory's catalogue) resCount times.
        tree.AddComponent<ResourceController>().items.Add(new Item("Wood", 1, "Crafting resource", 0, 1, Item.ItemType.Craft, 0, 0, 0));
        Make("Effect", 0, 3, 0).AddComponent<Destroy>();
        Make("Crate", -5, 0, -5).AddComponent<SavedObject>().objectID = 1;
    }

    // Presses one slot, drags and lifts over another (null: over none), then the release frame.
    public static void Drag(SlotScript from, SlotScript to)
    {
        PointerEventData data = new PointerEventData();
        from.OnPointerDown(data);
        from.OnDrag(data);
        from.OnPointerExit(data);
        to?.OnPointerEnter(data);
        from.OnPointerUp(data);
        to?.OnDrop(data);
        // It is set after the handlers so that InventoryController sees the release in the next
        // frame's Update and puts back an item that no slot took; FrameRunner clears the flag at
        // the end of that frame.
        Input.mouseButtonUp = true;
        FrameRunner.Frame(Frame);
    }
}
