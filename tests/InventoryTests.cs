/*
 * Exercises the inventory's slots and AddItem in level 1: items added by id stack in slots, slot
 * pointer events show a tooltip, and Scenes.Drag carries items between slots, swapping, moving or
 * returning them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class InventoryTests
{
    [Fact]
    public void SlotsShowDragMoveSwapAndReturn()
    {
        Play.Level(1);
        InventoryController inventory = Play.Inventory();
        SlotScript[] slots = inventory.Slots.Select(s => s.GetComponent<SlotScript>()).ToArray();
        // Ids 1 and 2 add Wood and Stone; the two Wood stack in slot 0 and Stone takes slot 1.
        inventory.AddItem(1);
        inventory.AddItem(1);
        inventory.AddItem(2);
        FrameRunner.Frame(Scenes.Frame);
        Assert.Equal("Wood", slots[0].transform.GetChild(0).GetComponent<Image>().sprite.name);
        Assert.Equal("2", slots[0].transform.GetChild(1).GetComponent<Text>().text);

        slots[0].OnPointerDown(new PointerEventData());
        Assert.True(inventory.tooltip.activeSelf);
        Assert.Equal("Wood\nCrafting resource", inventory.tooltipText.text);
        // Dropping on an empty slot moves the item there, dropping on a full slot swaps the two,
        // and dropping on nothing returns the item and hides the drag icon.
        Scenes.Drag(slots[0], slots[4]);
        Assert.Null(inventory.Item[0].itemName);
        Assert.Equal("Wood", inventory.Item[4].itemName);
        Scenes.Drag(slots[4], slots[1]);
        Assert.Equal("Stone", inventory.Item[4].itemName);
        Assert.Equal("Wood", inventory.Item[1].itemName);
        Scenes.Drag(slots[1], null);
        Assert.Equal("Wood", inventory.Item[1].itemName);
        Assert.False(inventory.dragIcon.activeSelf);
        // Dragging between two empty slots leaves both empty.
        Scenes.Drag(slots[0], slots[2]);
        Assert.Null(inventory.Item[0].itemName);
        Assert.Null(inventory.Item[2].itemName);
    }

    [Fact]
    public void AddItemStacksFillsTheFirstEmptySlotAndRefuses()
    {
        Play.Level(1);
        InventoryController inventory = Play.Inventory();
        inventory.Item[0] = new Item("Axe", 9, "", 35, 1, Item.ItemType.Weapon, 0, 0, 0);
        // With slot 0 holding an Axe, two Metall stack in the first empty slot, slot 1, and adding
        // id 4 still leaves only two occupied slots.
        inventory.AddItem(3);
        inventory.AddItem(3);
        inventory.AddItem(4);
        Assert.Equal("Metall", inventory.Item[1].itemName);
        Assert.Equal(2, inventory.Item[1].itemValue);
        Assert.Equal(2, inventory.Item.Count(it => it.itemName != null));
        // With every slot holding the Axe, Rope (id 5) finds no match and no empty slot, so it is
        // refused.
        for (int i = 2; i < inventory.Item.Count; i++) inventory.Item[i] = inventory.Item[0];
        inventory.AddItem(5);
        Assert.DoesNotContain(inventory.Item, it => it.itemName == "Rope");
    }
}
