/*
 * One clickable inventory slot: it finds its item's sprite, enlarges and draws on top while
 * hovered, shows the item name, and on click sends the name to BossScript.CheckItem.
 * InventoryScript fills item in Awake, before this Start runs, and owns the selectTimer cooldown
 * that both hover and click wait for.
 */
using UnityEngine;

public class InventoryItemScript : MonoBehaviour
{
    public string item;
    public NewKidScript newKid;
    public BossScript boss;
    public bool selected;
    public bool clicked;
    public Vector2 baseSize;
    public Vector2 selectedSize;
    public InventoryScript inventory;
    public SpriteRenderer itemImage;

    // Start is called before the first frame update
    void Start()
    {
        baseSize = transform.localScale;
        // Both sizes are Vector2, so writing them back to localScale sets z to 0.
        selectedSize = new Vector2(transform.localScale.x * 1.2f, transform.localScale.y * 1.2f);
        newKid = Camera.main.GetComponent<NewKidScript>();
        boss = GameObject.Find("Boss Character").GetComponent<BossScript>();
        inventory = GameObject.Find("Inventory").GetComponent<InventoryScript>();

        // Matches item against fullNames and uses the same index into itemSprites; if nothing
        // matches, the sprite stays unchanged.
        for(int i = 0; i < inventory.fullNames.Count; i++)
        {
            if(item == inventory.fullNames[i])
            {
                itemImage.sprite = inventory.itemSprites[i];
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(selected)
        {
            transform.localScale = selectedSize;
            itemImage.sortingOrder = 20;
            // Once the slot is clicked, the name is no longer written, so CheckItem's reply stays
            // readable until space or a new hover clears clicked.
            if(!clicked)
            {
                newKid.dialogueText.text = item;
            }
        }
        else
        {
            transform.localScale = baseSize;
            itemImage.sortingOrder = 12;
        }

        if(Input.GetKeyDown("space") && inventory.selectTimer <= 0f)
        {
            clicked = false;
        }
    }

    void OnMouseEnter()
    {
        if(!boss.defeated && inventory.selectTimer <= 0f)
        {
            selected = true;
        }

        foreach(InventoryItemScript itemy in inventory.inventorySlots)
        {
            itemy.clicked = false;
        }
    }

    void OnMouseExit()
    {
        selected = false;
    }

    void OnMouseDown()
    {
        if(!boss.defeated && inventory.selectTimer <= 0f)
        {
            inventory.selectTimer = inventory.selectTimerMax;
            clicked = true;
            boss.CheckItem(item);
        }
    }
}
