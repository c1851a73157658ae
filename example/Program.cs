/*
 * Runs the scene as a text game on standard input and output. It loads "DGD Main", runs a first
 * frame, then turns each line into one frame's input: space or an empty line presses space, while
 * hover N and click N send pointer messages to slot N. After each accepted command it runs 180
 * more frames. Frame prints the inventory, the shown name and the dialogue only when they differ
 * from what was last printed.
 */
using System;
using System.Linq;
using UnityEngine;

// The host's part: loads "DGD Main", turns each typed line into one frame's input, runs frames and prints what the screen shows.
Engine.Register("DGD Main", DgdMain.Build);
Engine.Load("DGD Main");
InventoryScript shownInventory = null;
string shownName = "";
string shownText = "";
InventoryItemScript hovered = null;
Frame();

string line;
while((line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ');
    // Looked up again on every line, because a scene reload builds new objects and the slots from
    // before would belong to the old scene.
    InventoryItemScript[] slots = GameObject.Find("Inventory").GetComponent<InventoryScript>().inventorySlots;
    int n = 0;
    if(words[0] == "" || words[0] == "space")
    {
        Frame("space");
    }
    else if((words[0] == "hover" || words[0] == "click") && words.Length == 2 && int.TryParse(words[1], out n) && n >= 1 && n <= slots.Length)
    {
        // OnMouseExit and OnMouseEnter go out only when the pointer moves to another slot, so
        // clicking the same slot twice sends just OnMouseDown.
        if(slots[n - 1] != hovered)
        {
            hovered?.gameObject.SendMessage("OnMouseExit");
            hovered = slots[n - 1];
            hovered.gameObject.SendMessage("OnMouseEnter");
        }
        if(words[0] == "click")
        {
            hovered.gameObject.SendMessage("OnMouseDown");
        }
        Frame();
    }
    else
    {
        Console.WriteLine("Type space (or an empty line), hover N or click N, N a slot's number.");
        continue;
    }
    // Enough frames for the scene's timers and fades to run out.
    for(int i = 0; i < 180; i++)
    {
        Frame();
    }
}

void Frame(params string[] keys)
{
    Engine.Frame(keys);
    NewKidScript newKid = Camera.main.GetComponent<NewKidScript>();
    if(newKid.dialogueText.text == null)
    {
        return; // a scene just loaded has drawn nothing yet
    }
    InventoryScript inventory = GameObject.Find("Inventory").GetComponent<InventoryScript>();
    if(inventory != shownInventory)
    {
        shownInventory = inventory;
        Console.WriteLine("inventory: " + string.Join(", ", inventory.inventorySlots.Select((slot, i) => (i + 1) + " " + slot.itemImage.sprite.name)));
    }
    string name = newKid.nameBox.activeSelf ? newKid.nameText.text : "";
    if(name != shownName)
    {
        shownName = name;
        Console.WriteLine("name: " + name);
    }
    if(newKid.dialogueText.text != shownText)
    {
        shownText = newKid.dialogueText.text;
        Console.WriteLine("dialogue: " + shownText);
    }
}
