/*
 * Shows one inventory slot and moves items in and out of it through pointer and drag events.
 * Update mirrors the shared InventoryController's Item entry at slotNumber into the icon and count
 * widgets, treating a null itemName as empty. Dragging lifts the item out of the array into the
 * inventory's drag display and records the origin index. Dropping places it in an empty slot or
 * swaps it with the occupant. The trap and isInSlots flags live on the inventory and are shared by
 * every slot, so the enter, exit, down and up handlers coordinate through them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SlotScript : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerUpHandler, IDropHandler, IPointerExitHandler, IDragHandler
{
    public Item item;
    public int slotNumber;

    private Image itemImage;
    private InventoryController inventory;
    private Text itemAmo;

    // Use this for initialization
    void Start()
    {
        // Child order matters: child 0 holds the icon Image and child 1 the count Text.
        itemAmo = gameObject.transform.GetChild(1).GetComponent<Text>();
        // Needs an object tagged Inventory with an InventoryController when this starts.
        inventory = GameObject.FindGameObjectWithTag("Inventory").GetComponent<InventoryController>();
        itemImage = gameObject.transform.GetChild(0).GetComponent<Image>();
    }

    void Update()
    {
        if (inventory.Item[slotNumber].itemName != null)
        {  
            itemAmo.enabled = false;
            item = inventory.Item[slotNumber];
            itemImage.enabled = true;
            itemImage.sprite = inventory.Item[slotNumber].itemIcon;
            // Five item types show their itemValue as a count; any other type keeps the count
            // hidden.
            if (inventory.Item[slotNumber].itemType == Item.ItemType.Amo)
            {
                itemAmo.enabled = true;
                itemAmo.text = "" + inventory.Item[slotNumber].itemValue;
            }
            if (inventory.Item[slotNumber].itemType == Item.ItemType.Craft)
            {
                itemAmo.enabled = true;
                itemAmo.text = "" + inventory.Item[slotNumber].itemValue;
            }
            if (inventory.Item[slotNumber].itemType == Item.ItemType.Food)
            {
                itemAmo.enabled = true;
                itemAmo.text = "" + inventory.Item[slotNumber].itemValue;
            }
            if (inventory.Item[slotNumber].itemType == Item.ItemType.OffHand)
            {
                itemAmo.enabled = true;
                itemAmo.text = "" + inventory.Item[slotNumber].itemValue;
            }
            if (inventory.Item[slotNumber].itemType == Item.ItemType.Build)
            {
                itemAmo.enabled = true;
                itemAmo.text = "" + inventory.Item[slotNumber].itemValue;
            }
        }
        else
        {
            itemAmo.enabled = false;
            itemImage.enabled = false;
            // A fresh Item is assigned each frame while the slot is empty.
            item = new Item();
        }

    }

    public void OnPointerDown(PointerEventData data)
    {
        // Only the first pressed slot is recorded as the source until something clears slot_From.
        if (inventory.slot_From == null)
        {
            inventory.slot_From = this;
        }
        if (inventory.Item[slotNumber].itemName != null)
        {
            inventory.showTooltip(inventory.Slots[slotNumber].GetComponent<RectTransform>().localPosition, inventory.Item[slotNumber]);
        }
        else inventory.emptyDrag = true;
        // exitTrap lets a later OnPointerExit mark the pointer as leaving the slots. OnPointerUp
        // clears it unless enterTrap is set.
        inventory.exitTrap = true;
    }

    public void OnPointerEnter(PointerEventData data)
    {
        if (inventory.draggingItem && inventory.Item[slotNumber].itemName != null)
        {
            inventory.showTooltip(inventory.Slots[slotNumber].GetComponent<RectTransform>().localPosition, inventory.Item[slotNumber]);
        }
        inventory.isInSlots = true;
    }

    public void OnPointerExit(PointerEventData data)
    {
        if (inventory.exitTrap)
        {
            inventory.isInSlots = false;
        }
        inventory.closeTooltip();
    }

    public void OnPointerUp(PointerEventData data)
    {
        if (!inventory.enterTrap)
        {
            inventory.exitTrap = false;
        }
    }

    public void OnDrag( PointerEventData data)
    {
        print("OnDrag");
        if (inventory.Item[slotNumber].itemType != Item.ItemType.None)
        {
            inventory.showDragItem(inventory.Item[slotNumber], slotNumber);
            // The origin index is stored before the entry is emptied so MoveBack can return the
            // item.
            inventory.slot_FromID = slotNumber;
            inventory.Item[slotNumber] = new Item();
            itemAmo.enabled = false;
            inventory.OMT = true;
            inventory.closeTooltip();
        }
    }

    public void OnDrop(PointerEventData eventData)
    {
        if (inventory.Item[slotNumber].itemName == null && inventory.draggingItem)
        {
            inventory.Item[slotNumber] = inventory.dragItem;
            inventory.closeDraggerItem();
            inventory.dragItem = new Item();
        } else if(inventory.draggingItem && inventory.Item[slotNumber].itemName != null)
        {
            // Swap: the occupant moves to the index held in indexOfDraggedItem, and the dragged
            // item takes this slot.
            inventory.Item[inventory.indexOfDraggedItem] = inventory.Item[slotNumber];
            inventory.Item[slotNumber] = inventory.dragItem;
            inventory.closeDraggerItem();
            inventory.dragItem = new Item();
        }
    }

    IEnumerator close()
    {
        yield return new WaitForSeconds(.1f);
        inventory.dragItem = new Item();
        
    }

    /// <summary>
    /// Returns the dragged item to its origin slot, unless the press began on an empty slot and set
    /// emptyDrag.
    /// </summary>
    public void MoveBack()
    {
        if (!inventory.emptyDrag)
        {
            inventory.Item[inventory.slot_FromID] = inventory.dragItem;
        }
    }
}
