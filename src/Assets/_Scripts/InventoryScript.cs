/*
 * Deals distinct random items to the child slots and runs the shared click cooldown. Awake appends
 * possibleItems to fullNames, keeping the full order that itemSprites is matched by, then gives
 * each slot one name and removes that name from possibleItems, so no item repeats. Update counts
 * selectTimer down.
 */
using System.Collections.Generic;
using UnityEngine;

public class InventoryScript : MonoBehaviour
{
    public InventoryItemScript[] inventorySlots;
    public List<string> possibleItems;
    public List<string> fullNames;
    public List<Sprite> itemSprites;
    public float selectTimer;
    public float selectTimerMax;
    void Awake()
    {
        foreach(string item in possibleItems)
        {
            fullNames.Add(item);
        }

        inventorySlots = GetComponentsInChildren<InventoryItemScript>();
        foreach(InventoryItemScript item in inventorySlots)
        {
            int rando = Random.Range(0, possibleItems.Count);
            item.item = possibleItems[rando];
            possibleItems.Remove(possibleItems[rando]);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(selectTimer > 0f)
        {
            selectTimer -= Time.deltaTime;
        }
    }
}
