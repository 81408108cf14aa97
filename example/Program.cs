// The program's start: loads the menu, clicks New game, plays a little and tells what it sees.
using System;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        // LoadLevel only marks level 0 as pending, and the menu is built when the next frame runs,
        // so the Find below needs this frame first.
        Application.LoadLevel(0);
        FrameRunner.Frame(Scenes.Frame);
        GameObject.Find("Menu").GetComponent<MainMenu>().NewGame();
        while (Application.loadedLevel != 1) FrameRunner.Frame(Scenes.Frame);
        FrameRunner.Run(4);

        UIController ui = GameObject.Find("UI").GetComponent<UIController>();
        Console.WriteLine("Level 1 loaded; bonus offered: " + ui.anim.GetBool("Bonus"));
        ui.YesBonus();
        ui.ClosePress();
        ui.BagButton();
        GameObject[] slots = GameObject.FindGameObjectWithTag("Inventory").GetComponent<InventoryController>().Slots;
        Scenes.Drag(slots[0].GetComponent<SlotScript>(), slots[5].GetComponent<SlotScript>());
        ui.CloseLayer();

        // Facing -z, the player's ray from z 0 meets the Tree's box at z -2, which is within the
        // 3-unit attack distance.
        PlayerController.Inst.transform.rotation = Quaternion.Euler(0, 180, 0);
        for (int i = 0; i < 10; i++) GameObject.Find("AttackButton").GetComponent<test>().Attack();
        PlayerController.Inst.transform.rotation = Quaternion.identity;
        new Arrow().OnStateEnter(null, default, 0);
        new ArrowEnd().OnStateEnter(null, default, 0);
        CrossPlatformInputManager.SetAxis("Vertical", 1);
        FrameRunner.Run(2);

        // A slot whose item has no name is empty and prints as a dash.
        Console.WriteLine("Inventory: " + string.Join(", ", slots.Select(s => s.GetComponent<SlotScript>().item)
            .Select(it => it.itemName == null ? "-" : it.itemName + " x" + it.itemValue)));
        // Find gives null once the Tree is removed, so true here means it was gathered.
        Console.WriteLine("Tree gathered: " + (GameObject.Find("Tree") == null) + "; arrow flying: " + (GameObject.Find("Arrow") != null));
        Console.WriteLine("Beasts: " + GameObject.FindGameObjectsWithTag("Beast").Length + "; ship sailed to z " + GameObject.Find("Ship").transform.position.z);
    }
}
