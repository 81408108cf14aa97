/*
 * Keeps the player's slots. The Item list holds one entry per slot, all of them empty after Start,
 * and AddItem copies entries from the items catalogue into it, stacking the counted types.
 * showDragItem and closeDraggerItem switch the drag icon, which Update keeps under the mouse, and
 * a mouse release clears the drag state. AddItem places nothing until Start has run, because the
 * slot list is empty before then.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ItemType = Item.ItemType;

public class InventoryController : MonoBehaviour {

    // One entry per slot; an empty Item (no itemName) marks an empty slot.
    public List<Item> Item = new List<Item>();
    public GameObject[] Slots;
    public List<Item> items = new List<Item>();

    public GameObject tooltip;
    public Text tooltipText;
    public GameObject dragIcon;

    public SlotScript slot_From;
    public int slot_FromID;
    public bool emptyDrag;
    public bool exitTrap;
    public bool enterTrap;
    public bool isInSlots;
    public bool draggingItem;
    public bool OMT;
    public Item dragItem = new Item();
    public int indexOfDraggedItem;

    void Start()
    {
        // The catalogue ids are 1, 2, 3 and 5, so AddItem(4) adds nothing.
        items.Add(new Item("Wood", 1, "Crafting resource", 0, 1, ItemType.Craft, 0, 0, 0));
        items.Add(new Item("Stone", 2, "Crafting resource", 0, 1, ItemType.Craft, 0, 0, 0));
        items.Add(new Item("Metall", 3, "Crafting resource", 0, 1, ItemType.Craft, 0, 0, 0));
        items.Add(new Item("Rope", 5, "Crafting resource", 0, 1, ItemType.Craft, 0, 0, 0));
        for (int i = 0; i < Slots.Length; i++)
        {
            Item.Add(new Item());
            // slotNumber is the slot's index in Item, so Slots and Item must stay in the same
            // order.
            Slots[i].GetComponent<SlotScript>().slotNumber = i;
        }
    }

    void Update()
    {
        if (draggingItem)
        {
            dragIcon.transform.position = Input.mousePosition;
        }
        // A release that no slot took puts the dragged item back where it came from.
        if (Input.GetMouseButtonUp(0))
        {
            if (draggingItem)
            {
                slot_From.MoveBack();
                closeDraggerItem();
            }
            // These are cleared on every release, whether an item was being dragged or not.
            slot_From = null;
            emptyDrag = false;
            OMT = false;
        }
    }

    /// <summary>
    /// Stacks onto a slot that holds the item where its type is counted, else fills the first
    /// empty slot; an unknown id or a full inventory adds nothing.
    /// </summary>
    public void AddItem(int id)
    {
        Item add = items.Find(it => it.itemId == id);
        if (add == null)
        {
            return;
        }
        bool counted = add.itemType == ItemType.Amo || add.itemType == ItemType.Craft || add.itemType == ItemType.Food
            || add.itemType == ItemType.OffHand || add.itemType == ItemType.Build;
        // counted is checked inside the predicate, so an uncounted type such as a Weapon never
        // stacks, and each one takes its own empty slot.
        int slot = Item.FindIndex(it => counted && it.itemId == id);
        if (slot >= 0)
        {
            // For example, AddItem(1) called twice first puts Wood x1 in the first empty slot,
            // then raises that slot to x2 here.
            Item[slot].itemValue += add.itemValue;
            return;
        }
        slot = Item.FindIndex(it => it.itemName == null);
        if (slot >= 0)
        {
            // A new Item is made, so later stacking onto this slot leaves the catalogue entry's
            // itemValue unchanged.
            Item[slot] = new Item(add.itemName, add.itemId, add.itemDesc, add.itemPower, add.itemValue, add.itemType, add.wood, add.stone, add.metall);
        }
    }

    public void showTooltip(Vector3 toolPosition, Item item)
    {
        tooltip.SetActive(true);
        tooltip.transform.localPosition = toolPosition;
        tooltipText.text = item.itemName + "\n" + item.itemDesc;
    }

    public void closeTooltip()
    {
        tooltip.SetActive(false);
    }

    public void showDragItem(Item item, int slot)
    {
        dragItem = item;
        indexOfDraggedItem = slot;
        draggingItem = true;
        dragIcon.SetActive(true);
        dragIcon.GetComponent<Image>().sprite = item.itemIcon;
    }

    public void closeDraggerItem()
    {
        draggingItem = false;
        dragIcon.SetActive(false);
    }
}
