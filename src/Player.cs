using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/*
 * This Class represents Player.
 */ 
public class Player : BaseObject
{
    // This Class' Controller.
    [SerializeField]
    private PlayerController playerController;

    // Player's position
    private Vector2 playerPos;

    // List of Player's item. Starts with nothing up.
    private List<Item> items = new List<Item>();


    // Enumeration for Player's Action.
    public enum EnumAction { EndTurn };
    // Enumeration for all items in the game. Enum values index itemSprite_img in the inventory
    // canvas, so reordering them needs the sprite array reordered to match.
    public enum Item { Toolbox, Molotov, Dynamite,
                         RollingPin, FryingPan, KitchenKnife, BaseballBat, Wrench, Hammer, FireAxe,
                         FireExtuingisher, HandGun, LongGun, Rifle, TwinGun, SniperGun, ShotGun, MachineGun,
                         LabCoat}

    
    /// <summary>
    /// Runs before Start, which relies on the controller being set.
    /// </summary>
    private void Awake()
    {
        // Getting the Controller.
        if (playerController == null)
            playerController = this.transform.GetComponentInParent<PlayerController>();
    }

    private void Start()
    {
        // Sets this Object's own controller.
        playerController.SetObject(this);

        // Sets position to (2, 2).
        playerPos = new Vector2(2, 2);
    }

    // Gets Player's Position.
    public Vector2 GetPosition() => playerPos;

    // Setter for Player's Position
    public void SetPosition(Vector2 value) => playerPos = value;

    // Gets Player's Local position.
    private Vector3 GetLocalPosition()
    {
        // x: -4.75 + 0.5 * index_modulo_2 + 1 * playerPos.x
        // y: 2.25  - 0.5 * index_div_2 - 1 * playerPos.y
        // For example, with player index 3 at (2, 2) this gives (-2.25, -0.25); each player takes
        // its own quarter of a square.
        return new Vector3(-4.75f + 0.5f * (GameplayScene.playerIndex % 2) + 1 * playerPos.x, 2.25f - 0.5f * (GameplayScene.playerIndex / 2) - 1 * playerPos.y);
    }

    // Equips item to player's inventory.
    public void Equip(Item item)
    {
        items.Add(item);
    }

    // Gets Player's item list.
    public List<Item> GetItems() => items;

    // Starts moving player to new position.
    public void Move(Vector2 position)
    {
        // The position is stored before the tween starts, so OnCompleteMove checks the new square.
        this.playerPos = position;
        transform.DOLocalMove(this.GetLocalPosition(), 1f).OnComplete(this.OnCompleteMove);
    }

    // This method is called when player completes the move action.
    private void OnCompleteMove()
    {
        // Gets Array Index.
        int index = (int)((playerPos.y * 5) + playerPos.x);

        // This is only called when player (index) is in laboratorium.
        if (Location.location[index] == Location.EnumLocation.Laboratorium)
            if (items.Contains(Item.Toolbox))
            {
                // Every carried toolbox is counted, so carrying two adds 2 to the shared counter.
                GameplayScene.toolBoxCounter += items.RemoveAll(itm => itm == Item.Toolbox);

                Debug.Log("You have " + GameplayScene.toolBoxCounter + 
                          " toolbox" + (GameplayScene.toolBoxCounter > 1 ? "es" : "") + " stored in the Laboratorium.");
            }

        // The turn ends only after the one-second glide has finished, whether or not the player is
        // in the laboratory.
        this.NotifyController(this.name, EnumAction.EndTurn.ToString());
    }
}
