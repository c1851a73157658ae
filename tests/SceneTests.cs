using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's scene is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads "DGD Main" as the example builds it and runs its first frame.
public abstract class SceneTests
{
    // Each boss's title and one item that beats it.
    protected static readonly Dictionary<string, (string title, string item)> bossTable = new Dictionary<string, (string, string)>
    {
        // Keys must match DgdMain.bossNames and items must be in DgdMain.itemNames. Tests use the
        // indexer, which throws on a missing key.
        ["Kai"] = ("KI MASTER KAI", "Quesadilla"), ["Barry"] = ("BIG BAD BARRY", "Wedding Ring"),
        ["Percy"] = ("PRINCESS PERCIVAL", "Green Paint"), ["Lance"] = ("SIR LANCE LOTSALOT", "Slug"),
        ["Monty"] = ("MOUNTAIN MAN MONTY", "Hiking Boots"), ["Sam"] = ("SAMMY SENPAI", "Bologna"),
        ["Benny"] = ("B-MONEY BENNY", "Door"), ["Walt"] = ("PATTY MELT WALT", "Microphone"),
        ["Milo"] = ("MASTER THIEF MILO", "Milo"), ["Otto"] = ("OTTO the COLOSSUS", "Dancing Crab"),
        ["Reggie"] = ("DUNGEON MASTER REGGIE", "Tiny Dog"), ["Todd"] = ("BACK ALLEY TODD", "LIU Card"),
    };

    protected readonly NewKidScript newKid;
    protected readonly BossScript boss;
    protected readonly InventoryScript inventory;
    /// <summary>
    /// The slot under the pointer, so Hover can send OnMouseExit to it first. xUnit makes a new
    /// instance per test, so each test starts with none.
    /// </summary>
    InventoryItemScript hovered;

    protected SceneTests()
    {
        // Register overwrites any earlier entry, so registering in every constructor is harmless.
        Engine.Register("DGD Main", DgdMain.Build);
        Engine.Load("DGD Main");
        // Runs every script's Start and first Update, as Program does before it reads input.
        Engine.Frame();
        // These fields belong to this load. A reload replaces the objects without updating them.
        newKid = Camera.main.GetComponent<NewKidScript>();
        boss = GameObject.Find("Boss Character").GetComponent<BossScript>();
        inventory = GameObject.Find("Inventory").GetComponent<InventoryScript>();
    }

    // Runs count frames, the first with these keys pressed (60 frames a second).
    protected static void Frames(int count, params string[] keys)
    {
        Engine.Frame(keys);
        // Starts at 1 because the keyed frame has already run.
        for(int i = 1; i < count; i++)
        {
            Engine.Frame();
        }
    }

    // SPACE through the six intro lines, to the first boss.
    protected static void PlayIntro()
    {
        // Six 30-frame steps: five intro lines, then the step into the boss phase.
        for(int i = 0; i < 6; i++)
        {
            Frames(30, "space");
        }
    }

    protected InventoryItemScript Slot(string item)
    {
        // Single throws unless exactly one slot holds the item.
        return inventory.inventorySlots.Single(slot => slot.item == item);
    }

    protected static void Send(InventoryItemScript slot, params string[] messages)
    {
        foreach(string message in messages)
        {
            slot.gameObject.SendMessage(message);
        }
    }

    // Moves the pointer off the slot it is on and onto the slot holding this item, as the example does.
    protected InventoryItemScript Hover(string item)
    {
        if(hovered != null)
        {
            Send(hovered, "OnMouseExit");
        }
        hovered = Slot(item);
        Send(hovered, "OnMouseEnter");
        return hovered;
    }

    // Hovers the item, clicks it and runs a frame.
    protected InventoryItemScript Give(string item)
    {
        Send(Hover(item), "OnMouseDown");
        // One frame lets Update act on the click.
        Frames(1);
        return hovered;
    }
}
