/*
 * Checks level 1 game systems through their UI entry points and the frame runner: inventory and
 * map panels that pause time, pause and save, the timed bonus offer, beast spawning, ship steering
 * limits, drifting clouds, effects and item icons. Each test reloads the level first, and several
 * read Time.timeScale to see whether a panel paused the game.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Counts the live objects tagged Beast.
    /// </summary>
    static int Beasts() => GameObject.FindGameObjectsWithTag("Beast").Length;

    [Fact]
    public void BagPausesSwitchesTabsAndCloseTakesUpTheInventory()
    {
        UIController ui = Play.Game();
        // Building is set first so the test can see that opening the bag clears it.
        PlayerController.Inst.building = true;
        ui.BagButton();
        Assert.True(Time.timeScale == 0 && ui.mainPanel.enabled && !PlayerController.Inst.building);
        Assert.Equal("12", ui.countText.text);
        // Selecting tab 2 shows its layer, widens its button to 70 while the others stay at 60,
        // and gives it sprite 6.
        ui.ChangeBtnLayer(2);
        Assert.True(ui.Layers[2].activeSelf && !ui.Layers[0].activeSelf);
        Assert.Equal(70, ui.Buttons[2].GetComponent<RectTransform>().sizeDelta.x);
        Assert.Equal(60, ui.Buttons[0].GetComponent<RectTransform>().sizeDelta.x);
        Assert.Same(ui.buttonSprites[6], ui.buttonImages[2].sprite);

        Assert.Equal(10, PlayerController.Inst.damage);
        // Closing the bag recalculates damage from the inventory: placing an Axe whose fourth
        // argument is 35 in slot 3 raises damage from 10 to 35.
        Play.Inventory().Item[3] = new Item("Axe", 9, "", 35, 1, Item.ItemType.Weapon, 0, 0, 0);
        ui.CloseLayer();
        Assert.True(Time.timeScale == 1 && ui.Layers[0].activeSelf && !ui.Layers[2].activeSelf && !ui.mainPanel.enabled);
        Assert.Equal(35, PlayerController.Inst.damage);
    }

    [Fact]
    public void MapShowsTheMarkerByThePlayer()
    {
        UIController ui = Play.Game();
        Transform player = PlayerController.Inst.transform;
        player.position = new Vector3(114, 1, 570);
        player.rotation = Quaternion.Euler(0, 90, 0);
        // The map pauses time but still places its marker one frame later; a yaw of 90 gives a
        // marker angle of 270, so the marker turns the opposite way to the player.
        ui.MapButt();
        Assert.Equal(0, Time.timeScale);
        FrameRunner.Frame(Scenes.Frame);
        Transform marker = ui.Map[0].GetComponent<MapController>().playerMarker;
        Assert.Equal(16.5f, marker.localPosition.x, 2);
        Assert.Equal(147.45f, marker.localPosition.y, 2);
        Assert.Equal(270, marker.rotation.eulerAngles.z, 2);
        ui.CloseMapButt();
        Assert.True(!ui.Map[0].activeSelf && Time.timeScale == 1);
        // At x 241 the second map opens instead of the first.
        player.position = new Vector3(241, 1, 0);
        ui.MapButt();
        Assert.True(ui.Map[1].activeSelf);
    }

    [Fact]
    public void PauseSaveLockAndBackToTheMenu()
    {
        UIController ui = Play.Game();
        PlayerController.Inst.building = true;
        ui.PausePress();
        Assert.True(!PlayerController.Inst.building && Time.timeScale == 0 && ui.pauseLayer.activeSelf);
        ui.SaveBtn();
        Assert.True(ui.SaveLock.activeSelf);
        ui.ClosePress();
        Assert.True(Time.timeScale == 1 && !ui.SaveLock.activeSelf && !ui.pauseLayer.activeSelf);
        ui.PausePress();
        // Returning to the menu restores time scale 1 before level 0 loads; declining with ResNo
        // from the game also leads back to level 0.
        ui.MenuPress();
        FrameRunner.Frame(Scenes.Frame);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, Application.loadedLevel);
        Play.Level(1);
        Play.Get<UIController>("UI").ResNo();
        FrameRunner.Frame(Scenes.Frame);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void BonusGivesTwoResourcesThenCoolsDown()
    {
        UIController ui = Play.Game();
        // The bonus is first offered between 2.5 and 3.1 seconds in, while the closer stays
        // hidden.
        FrameRunner.Run(2.5f);
        Assert.False(ui.anim.GetBool("Bonus"));
        FrameRunner.Run(0.6f);
        Assert.True(ui.anim.GetBool("Bonus") && !ui.closer.activeSelf);

        // Cleared so the check below sees only the ad shown by this acceptance.
        Ads.lastShown = null;
        ui.YesBonus();
        Item[] held = Play.Inventory().Item.Where(it => it.itemName != null).ToArray();
        Assert.Equal(2, held.Length);
        // Accepting adds two different items with 3 to 5 each, pauses the game and withdraws the
        // offer; after closing, the timer becomes ready between 29 and 30.1 seconds and its image
        // hides.
        Assert.All(held, it => Assert.InRange(it.itemValue, 3, 5));
        Assert.Equal("rewarded ad", Ads.lastShown);
        Assert.True(Time.timeScale == 0 && !ui.anim.GetBool("Bonus"));
        ui.ClosePress();
        FrameRunner.Run(29);
        Assert.False(ui.anim.GetBool("TimeRdy"));
        FrameRunner.Run(1.1f);
        Assert.True(ui.anim.GetBool("TimeRdy") && !ui.TimerImgObj.activeSelf);

        ui.TakeBonus();
        Assert.True(ui.anim.GetBool("Bonus"));
        // Declining withdraws the offer and restarts the timer with its image shown.
        ui.NoBonus();
        Assert.False(ui.anim.GetBool("Bonus"));
        Assert.True(ui.Timer && ui.TimerImgObj.activeSelf);
    }

    [Fact]
    public void SpawnerKeepsMaxBeastAwayFromThePlayerAndKeyCTriesOneMore()
    {
        Play.Level(1);
        FrameRunner.Run(3);
        GameObject[] beasts = GameObject.FindGameObjectsWithTag("Beast");
        // Three beasts spawn, each on the ground at y 0 and more than 25 units from the player.
        Assert.Equal(3, beasts.Length);
        foreach (GameObject beast in beasts)
        {
            Assert.Equal(0, beast.transform.position.y, 3);
            Assert.True(Vector3.Distance(PlayerController.Inst.transform.position, beast.transform.position) > 25);
        }
        // A beast at 0 hp is removed on the next frame and replaced within three seconds.
        beasts[0].GetComponent<BeastController>().currHp = 0;
        FrameRunner.Frame(Scenes.Frame);
        Assert.False(beasts[0]);
        FrameRunner.Run(3);
        Assert.Equal(3, Beasts());
        // A single C press may not place a beast, so C is pressed every frame until a fourth
        // appears or 300 frames pass.
        for (int i = 0; i < 300 && Beasts() == 3; i++)
        {
            Input.keysDown.Add(KeyCode.C);
            FrameRunner.Frame(Scenes.Frame);
        }
        Assert.Equal(4, Beasts());
    }

    [Fact]
    public void ShipSailsForwardOnlyTurnsAndKeepsOffTheShoreAndInBounds()
    {
        Play.Level(1);
        Transform ship = GameObject.Find("Ship").transform;
        // Reverse input leaves the ship in place; full forward with full turn for one second moves
        // it 10 units and turns it 50 degrees.
        CrossPlatformInputManager.SetAxis("Vertical", -1);
        FrameRunner.Frame(1);
        Assert.Equal(0, ship.position.z, 3);
        CrossPlatformInputManager.SetAxis("Vertical", 1);
        CrossPlatformInputManager.SetAxis("Horizontal", 1);
        FrameRunner.Frame(1);
        Assert.Equal(10, ship.position.z, 3);
        Assert.Equal(50, ship.rotation.eulerAngles.y, 2);

        CrossPlatformInputManager.SetAxis("Horizontal", 0);
        ship.position = new Vector3(203, -0.5f, 0);
        ship.rotation = Quaternion.Euler(0, -90, 0);
        // Facing -x at x 203, half a second forward would reach 198, but the shore pushes it back
        // to 203.5.
        FrameRunner.Frame(0.5f);
        Assert.Equal(203.5f, ship.position.x, 2);

        CrossPlatformInputManager.SetAxis("Vertical", 0);
        ship.position = new Vector3(300, -0.5f, 810);
        FrameRunner.Frame(Scenes.Frame);
        // Bounds hold z inside 809 and -409 even with no throttle.
        Assert.Equal(809, ship.position.z, 2);
        ship.position = new Vector3(300, -0.5f, -410);
        FrameRunner.Frame(Scenes.Frame);
        Assert.Equal(-409, ship.position.z, 2);
    }

    [Fact]
    public void CloudsDriftAndWrapAndWaterScrolls()
    {
        Play.Level(1);
        SkyEngine cloud = Play.Get<SkyEngine>("Cloud");
        Assert.InRange(cloud.Speed, 2, 5);
        float z = cloud.transform.position.z;
        FrameRunner.Frame(0.5f);
        // The cloud moves along z at Speed units per second, and past 800 it wraps to local z
        // -400.
        Assert.Equal(z + cloud.Speed * 0.5f, cloud.transform.position.z, 3);
        cloud.transform.localPosition = new Vector3(0, 60, 799.9f);
        FrameRunner.Frame(0.5f);
        Assert.Equal(-400, cloud.transform.localPosition.z);

        Vector2 offset = Play.Get<MeshRenderer>("Water").material.mainTextureOffset;
        // The water texture offset scrolls at 0.1 per second in x and -0.1 in y.
        Assert.Equal(Time.time * 0.1f, offset.x, 4);
        Assert.Equal(Time.time * -0.1f, offset.y, 4);
    }

    [Fact]
    public void EffectsFollowTheirSources()
    {
        Play.Level(1);
        PlayerController.Inst.transform.rotation = Quaternion.Euler(0, 45, 0);
        GameObject fire = GameObject.Find("Fire"), flame = fire.transform.GetChild(0).gameObject;
        Assert.False(flame.activeSelf);
        fire.GetComponent<BoxCollider>().enabled = true;
        // Enabling the fire's collider lights the flame within 0.9 seconds; the spawned Effect
        // exists at that point and is gone 0.2 seconds later.
        FrameRunner.Run(0.9f);
        Assert.True(flame.activeSelf);
        Assert.NotNull(GameObject.Find("Effect"));
        FrameRunner.Run(0.2f);
        Assert.Null(GameObject.Find("Effect"));
        // The billboard takes the player's yaw of 45.
        Assert.Equal(45, GameObject.Find("Billboard").transform.rotation.eulerAngles.y, 2);
        Material glow = Play.Get<MeshRenderer>("Glow").material;
        Assert.Equal(0.5f, glow.GetFloat("_Illumination"));
        ShaderParameterBinder binder = Play.Get<ShaderParameterBinder>("Glow");
        binder.type = ShaderParameterBinder.Type.Color;
        // Switching the binder to Color writes its Value to the same _Illumination property that
        // held the float 0.5.
        binder.Value = Color.red;
        Assert.Equal(Color.red, glow.GetColor("_Illumination"));
    }

    [Fact]
    public void ItemsLoadTheirIconsByNameAndResourcesStartFull()
    {
        Item rope = new Item("Rope", 5, "Crafting resource", 0, 1, Item.ItemType.Craft, 1, 2, 3);
        Assert.Equal("Rope", rope.itemIcon.name);
        // Icons load by item name, so Rope gets one while Bow has none.
        Assert.Null(new Item("Bow", 7, "", 0, 1, Item.ItemType.Weapon, 0, 0, 0).itemIcon);
        Play.Level(1);
        ResourceController tree = Play.Get<ResourceController>("Tree");
        Assert.Equal(100, tree.resHealth);
        // Trees start at 100 health holding 3 to 6 resources.
        Assert.InRange(tree.resCount, 3, 6);
    }
}
