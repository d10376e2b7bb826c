using UnityEngine;
using System.Collections.Generic;

/*
 * This Class represents Player's Controller.
 */
public class PlayerController : BaseObjectController
{
    // Refers to Player Objects
    [SerializeField]
    private Player [] player_obj;

    // Sets length of player objects. (There will be 4 players.) 
    private void Awake() => this.SetObjectLength(player_obj.Length);

    /// <summary>
    /// Player.Start also registers itself through SetObject.
    /// </summary>
    private void Start()
    {
        // Sets Controllers of Player Objects to this object.
        for (int i = 0; i < player_obj.Length; i++)
            player_obj[i].SetController(this);
    }

    // Callback method to handle message sent by observable objects.
    public override void Notify(string _sender, string _command) {
        base.Notify(_sender, _command);
        // Main receives this controller's name as the sender, not the name of the individual
        // player.
        this.NotifyMain(GameplayScene.EnumEntity.PlayerController.ToString(), _command);
    }

    // Gets player position.
    public Vector2 GetPosition(int index) => player_obj[index].GetPosition();

    // Sets item to player's inventory.
    public void EquipPlayer(int index, Player.Item item) => player_obj[index].Equip(item);
    
    // Gets player's item from it's inventory.
    public List<Player.Item> GetItems(int index) => player_obj[index].GetItems();

    // Sets player position.
    public void SetPosition(int index, Vector2 value) => player_obj[index].SetPosition(value);

    // Sets player's next position.
    public void MovePlayer(int index, Vector2 position) => player_obj[index].Move(position);
}
