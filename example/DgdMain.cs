/*
 * Builds every object of the "DGD Main" scene and wires the game's scripts to them; Engine.Load
 * runs it, then sends Awake to each object in creation order. The camera holds NewKidScript with
 * its text and box objects. Boss Character holds BossScript with the twelve boss names and one
 * sprite per name, in the same order. Inventory holds InventoryScript with the 48 item names and
 * sprites, plus one child slot per item. Each sprite is a placeholder told apart only by its name.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

// The scene "DGD Main", built in code as the Unity scene holds it. The art is blank placeholders named after what they show.
public static class DgdMain
{
    public static readonly string[] bossNames = { "Kai", "Barry", "Percy", "Lance", "Monty", "Sam", "Benny", "Walt", "Milo", "Otto", "Reggie", "Todd" };
    public static readonly string[] itemNames =
    {
        "Boxing Gloves", "Cookie Jar", "Blender Application", "Car", "Quesadilla", "Nigel", "Microphone", "Scarf",
        "RBI Baseball Application", "Dungeon Master's Guide", "Wedding Ring", "Sugar", "Slug", "Beer", "Bottle of Seagrams", "Lance",
        "Dancing Crab", "Green Paint", "Venmo", "Fleece", "Gym Shorts", "Guitar Hero Controller", "Percy", "Mountain",
        "Hiking Boots", "Beard", "Platypus", "Bologna", "Hatsune Miku", "Sound Voltex Controller", "Jar of Olives", "Bottle of Mountain Dew",
        "Tiny Dog", "Door", "Snapchat", "Gaming Computer", "Police Badge", "Pillow", "Paddle Board", "Kitten",
        "Headphones", "LIU Card", "Milo", "Reggie", "Baseball Cap", "Adobe Illustrator Application", "Wacom Tablet", "Canadian Blow"
    };

    public static void Build()
    {
        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.AddComponent<Camera>();
        NewKidScript newKid = mainCamera.AddComponent<NewKidScript>();
        // With this stub Animator, SetTrigger("Defeat") on the camera makes the Animator pass,
        // which Engine.Frame runs after every Update, send BossChange to the camera's scripts.
        mainCamera.AddComponent<Animator>().clipEvents["Defeat"] = "BossChange";
        newKid.dialogueText = new GameObject("Dialogue Text").AddComponent<TextMeshPro>();
        newKid.nameText = new GameObject("Name Text").AddComponent<TextMeshPro>();
        newKid.dialogueBox1 = Box("Dialogue Box 1");
        newKid.dialogueBox2 = Box("Dialogue Box 2");
        newKid.nameBox1 = Box("Name Box 1");
        newKid.nameBox2 = Box("Name Box 2");
        newKid.nameBox = new GameObject("Name Box");
        newKid.dialogueBox = new GameObject("Dialogue Box");
        newKid.blurredBackground = new GameObject("Blurred Background");
        newKid.groupShot = new GameObject("Group Shot");
        foreach(string boss in bossNames)
        {
            // This call and the BossScript setup below each call Art, so they make separate Sprite
            // objects for the same boss, alike only in name.
            Child(boss, newKid.groupShot).AddComponent<SpriteRenderer>().sprite = Art(boss);
        }
        newKid.characterColor = new Color(1f, 1f, 1f, 0f);
        newKid.textColor1 = new Color(1f, 1f, 1f, 0.66f);
        newKid.textColor2 = new Color(0f, 0f, 0f, 0.66f);

        newKid.bossCharacter = new GameObject("Boss Character");
        newKid.bossCharacter.AddComponent<SpriteRenderer>();
        BossScript bossScript = newKid.bossCharacter.AddComponent<BossScript>();
        bossScript.bosses = new List<string>(bossNames);
        // ConvertAll keeps the order, so bossSprites[i] is the sprite named bossNames[i]; the
        // portrait test finds a boss's sprite by that index.
        bossScript.bossSprites = Array.ConvertAll(bossNames, Art);
        bossScript.defeatTimerMax = 1.5f;

        GameObject inventoryObject = new GameObject("Inventory");
        InventoryScript inventory = inventoryObject.AddComponent<InventoryScript>();
        inventory.possibleItems = new List<string>(itemNames);
        inventory.fullNames = new List<string>();
        inventory.itemSprites = new List<Sprite>(Array.ConvertAll(itemNames, Art));
        inventory.selectTimerMax = 1f;
        for(int i = 1; i <= itemNames.Length; i++)
        {
            GameObject slot = Child("Slot " + i, inventoryObject);
            // The slot's own SpriteRenderer is its itemImage, so the sprite and sortingOrder that
            // the tests read sit on the same object as the slot's scale.
            slot.AddComponent<InventoryItemScript>().itemImage = slot.AddComponent<SpriteRenderer>();
        }
    }

    static GameObject Box(string name)
    {
        GameObject box = new GameObject(name);
        box.AddComponent<SpriteRenderer>();
        return box;
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }
}
