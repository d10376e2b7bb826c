using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/*
 * This Canvas displays all player's true items while disabling the unoccupied slots.
 */
public class PlayerInventoryCanvas : BaseCanvas
{
    // Refers to Canvas Controller.
    private PlayerInventoryCanvasController playerInventoryCanvasController;
    // Refers to Player's true Inventory.
    [SerializeField]
    private GameObject [] playerInventory_obj;
    // Refers to Player's Button Panel.
    [SerializeField]
    private GameObject [] playerInventoryButton_obj;
    // Refers to various item's Sprite.
    [SerializeField]
    private Sprite [] itemSprite_img;

    // Refers to player's Inventory Image.
    private Image [,] inventory_img;
    // Refers to player's Inventory Button.
    private Button [,] inventory_btn;

    // Initializes Canvas Controller and sets this object as it's view.
    private void Start()
    {
        // InitInventory is not called here; the slot arrays stay null until it runs.
        playerInventoryCanvasController = this.GetComponent<PlayerInventoryCanvasController>();
        playerInventoryCanvasController.SetView(this);
    }

    // Updates User's Inventory.
    public void UpdateInventory(int playerIndex, List<Player.Item> item)
    {
        // Only five slots are shown; empty slots are made fully transparent instead of being
        // disabled.
        for (int i = 0; i < 5; i++)
            if (i < item.Count)
            {
                this.inventory_img[playerIndex, i].color = new Color(1, 1, 1, 1);
                // The item's enum value picks its sprite, so itemSprite_img must follow the Item
                // order.
                this.inventory_img[playerIndex, i].sprite = this.itemSprite_img[(int)item[i]];
            } else
                this.inventory_img[playerIndex, i].color = new Color(1, 1, 1, 0);
    }


    // Makes Inventory Button active.
    public void SetInventoryButton(int playerIndex, List<Player.Item> item, bool isOn)
    {
        if (isOn)
        {
            // One button for each item, up to the five slots; the rest keep their current state.
            for (int i = 0; i < item.Count && i < 5; i++)
                this.inventory_btn[playerIndex, i].gameObject.SetActive(true);
        }
        else
        {
            for (int i = 0; i < item.Count && i < 5; i++)
                this.inventory_btn[playerIndex, i].gameObject.SetActive(false);
        }
    }

    //Initializes Player Inventory.
    public void InitInventory()
    {
        //initialization
        this.inventory_img = new Image[4, 5];
        // Covers four players with five slots each; child j of each panel is slot j.
        this.inventory_btn = new Button[4, 5];
        for (int i = 0; i < 4; i++)
            for (int j = 0; j < 5; j++)
            {
                this.inventory_img[i, j] = playerInventory_obj[i].transform.GetChild(j).GetComponent<Image>();
                this.inventory_btn[i, j] = playerInventoryButton_obj[i].transform.GetChild(j).GetComponent<Button>();

                // Copies the indices so each listener refers to its own slot.
                int indexI = i, indexJ = j;
                // The command is the item's enum number as text, taken from the slot's current
                // sprite. Each run replaces the listener, so one click sends one command.
                this.inventory_btn[i, j].onClick.RemoveAllListeners();
                this.inventory_btn[i, j].onClick.AddListener(() => this.NotifyController(inventory_btn[indexI, indexJ].name, 
                                                             this.GetItemFromImage(this.inventory_img[indexI, indexJ]).ToString()));
                // Buttons start hidden until SetInventoryButton turns them on.
                this.inventory_btn[i, j].gameObject.SetActive(false);
            }
    }

    // Gets Item Enumeration from a specific image.
    private int GetItemFromImage(Image img)
    {
        for (int i = 0; i < this.itemSprite_img.Length; i++)
            if (img.sprite == this.itemSprite_img[i])
                return i;

        // Returned when the sprite matches no item sprite.
        return -1;
    }
}
