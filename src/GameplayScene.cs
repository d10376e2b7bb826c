/*
 * Runs the turn loop. Start resets the shared counters, builds and shuffles the deck, links the
 * hazard and player controllers to this scene, and opens the action and inventory canvases. Each
 * canvas and controller reports back through Notify with a sender and a command string. Notify
 * dispatches on the sender, updates the game state and opens the next canvas. Players 0 to 3 act
 * in turn; after the fourth, zombies spread and the HazardCanvas reply wraps playerIndex to 0.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameplayScene : BaseScene
{
    [SerializeField] private PlayerController playerController;
    [SerializeField] private HazardCanvasController hazardCanvasController;

    [SerializeField] private GameObject playerInventoryCanvas_obj;
    [SerializeField] private GameObject actionPhaseCanvas_obj;
    [SerializeField] private GameObject moveCanvas_obj;
    [SerializeField] private GameObject cardShowerCanvas_obj;

    /// <summary>
    /// Index of the acting player, 0 to 3 within a round; it stays at 4 from the round's end until
    /// the HazardCanvas reply wraps it.
    /// </summary>
    public static int playerIndex;
    /// <summary>
    /// Toolboxes stored in the laboratory: Player adds those it carries in. Repair needs 5 or
    /// more.
    /// </summary>
    public static int toolBoxCounter;
    public static bool isCure;
    /// <summary>
    /// Successful repairs so far; Notify never raises it past 3.
    /// </summary>
    int repairCounter;
    /// <summary>
    /// Card drawn by the last Gather, kept until CardShowerCanvas reports End.
    /// </summary>
    private GatheringEvent.EnumEvent currentEvent;
    // Start is called before the first frame update
    void Start()
    {
        // Static fields keep their values across scene loads, so they are reset here.
        playerIndex = 0;
        toolBoxCounter = 0;
        repairCounter = 0;
        isCure = false;

        // ShuffleEvent indexes 100 entries, so the deck must be filled first.
        GatheringEvent.AssignEvent();
        GatheringEvent.ShuffleEvent();

        hazardCanvasController.SetMain(this);
        playerController.SetMain(this);

        // The InitView branch for the inventory canvas fills it with all four players' items.
        InitView(actionPhaseCanvas_obj);
        InitView(playerInventoryCanvas_obj);
    }

    public enum EnumEntity
    {
        PlayerController,
        ActionPhaseCanvas,
        MoveCanvas,
        CardShowerCanvas,
        PlayerInventoryCanvas,
        HazardCanvas
    }

    public override void Notify(string _sender, string _command)
    {
        base.Notify(_sender, _command);
        if (_sender == EnumEntity.PlayerController.ToString())
        {
            if (_command == Player.EnumAction.EndTurn.ToString())
            {
                //update inventory
                UpdateInventory();

                // Hands the turn over. After players 0 to 2, the next player gets an action
                // canvas. After player 3 the index is 4, and zombies spread instead.
                playerIndex++;
                if (playerIndex < 4)
                    InitView(actionPhaseCanvas_obj);
                else
                    hazardCanvasController.SpreadZombie();
            }
        }
        else if (_sender == EnumEntity.ActionPhaseCanvas.ToString())
        {
            // The action canvas destroyed itself on Move; MoveCanvas reports either Cancel or a
            // target position.
            if (_command == ActionPhaseCanvas.EnumButton.Move.ToString())
                InitView(moveCanvas_obj);
            else if (_command == ActionPhaseCanvas.EnumButton.Gather.ToString())
            {
                Vector2 playerPos = playerController.GetPosition(playerIndex);
                // Tiles are numbered row by row on a 5×5 board. For example, position (2, 2) gives
                // 2*5+2 = 12, which is the StartingPoint in Location.location.
                int tilePos = (int)(playerPos.y * 5 + playerPos.x);
                if (Location.location[tilePos] == Location.EnumLocation.GatheringSpot)
                {
                    currentEvent = GatheringEvent.PickEvent();
                    Debug.Log(currentEvent.ToString());
                    // InitView shows the drawn card; its effect is applied only when that canvas
                    // reports End.
                    InitView(cardShowerCanvas_obj);
                }
                else
                {
                    Debug.Log("You can only gather at Gathering Spot.");
                    // The action canvas was destroyed on Gather, so a fresh one lets the same
                    // player choose again without losing the turn.
                    InitView(actionPhaseCanvas_obj);
                }
            }
            else if(_command == ActionPhaseCanvas.EnumButton.Repair.ToString())
            {
                // Repairing needs five toolboxes or more. With 4, it prints "1 more toolbox".
                if (toolBoxCounter >= 5)
                {
                    // The third repair develops the cure; later ones find the lab repaired.
                    if (repairCounter == 3)
                        Debug.Log("This lab is already repaired!");
                    else
                    {
                        // Counts only successful repairs. A repair neither ends the turn nor
                        // closes the action canvas.
                        repairCounter++;
                        if(repairCounter >= 3)
                        {
                            isCure = true;
                            Debug.Log("You developed a cure!");
                        }
                    }
                }
                else
                {
                    // For example, 2 toolboxes prints "You need 3 more toolboxes to repair."
                    Debug.Log("You need " + (5 - toolBoxCounter).ToString() + " more toolbox" + (toolBoxCounter < 4 ? "es" : "") + " to repair.");
                }
            }
            else if(_command == ActionPhaseCanvas.EnumButton.Kill.ToString())
            {
                // With items, the acting player's inventory buttons are enabled, and the turn
                // resumes when the inventory canvas reports the clicked item.
                if (playerController.GetItems(playerIndex).Count != 0)
                    SetInventoryButton(playerIndex, playerController.GetItems(playerIndex), true);
                else
                {
                    Debug.Log("You need at least 1 item.");
                    InitView(actionPhaseCanvas_obj);
                }
            }
        }
        else if (_sender == EnumEntity.MoveCanvas.ToString())
        {
            //khusus move canvas
            if (_command == MoveCanvas.EnumButton.Cancel.ToString())
                InitView(actionPhaseCanvas_obj);
            else
            {
                // Any command other than Cancel is a position in Vector2 string form, such as
                // "(1.0, 2.0)".
                Vector2 movePos = MathGGJ.GetVector2(_command);
                playerController.MovePlayer(playerIndex, movePos);
            }
        }
        else if (_sender == EnumEntity.CardShowerCanvas.ToString())
        {
            if (_command == CardShowerCanvas.EnumAction.End.ToString())
            {
                Vector2 playerPos = playerController.GetPosition(playerIndex);
                int tilePos = (int)(playerPos.y * 5 + playerPos.x);
                // Zombie cards put 1 or 3 zombies on the acting player's own tile.
                if (currentEvent == GatheringEvent.EnumEvent.Zombie)
                    hazardCanvasController.AddZombie(tilePos, 1);
                else if (currentEvent == GatheringEvent.EnumEvent.TripleZombie)
                    hazardCanvasController.AddZombie(tilePos, 3);
                else if (currentEvent == GatheringEvent.EnumEvent.BadLuck)
                {
                    //pass
                }
                else if (currentEvent == GatheringEvent.EnumEvent.CircuitBreak)
                {
                    //pass
                }
                else
                {
                    //append items
                    Player.Item playerItem;
                    // Maps the card to an item by matching enum names, so each item event needs a
                    // Player.Item member with the same name.
                    System.Enum.TryParse(currentEvent.ToString(), out playerItem);
                    playerController.EquipPlayer(playerIndex, playerItem);

                    //update inventory
                    PlayerInventoryCanvas playerInventoryCanvas = transform.Find("playerInventoryCanvas_obj").GetComponent<PlayerInventoryCanvas>();
                    playerInventoryCanvas.UpdateInventory(playerIndex, playerController.GetItems(playerIndex));
                }

                // Same hand-over as after EndTurn: the next player's turn, or a zombie spread
                // after the fourth player.
                playerIndex++;
                if (playerIndex < 4)
                    InitView(actionPhaseCanvas_obj);
                else
                    hazardCanvasController.SpreadZombie();
            }
        }
        else if (_sender == EnumEntity.PlayerInventoryCanvas.ToString())
        {
            // The inventory canvas sends the clicked item as its integer enum value; for example
            // "3" becomes (Player.Item)3.
            Player.Item playerItem = (Player.Item)int.Parse(_command);
            Vector2 playerPos = playerController.GetPosition(playerIndex);
            int tilePos = (int)(playerPos.y * 5 + playerPos.x);
            hazardCanvasController.KillZombie(tilePos, playerItem);
            // Turns the buttons off before the turn passes, so no further item can be picked.
            SetInventoryButton(playerIndex, playerController.GetItems(playerIndex), false);

            playerIndex++;
            if (playerIndex < 4)
                InitView(actionPhaseCanvas_obj);
            else
                hazardCanvasController.SpreadZombie();
        }
        else if (_sender == EnumEntity.HazardCanvas.ToString())
        {
            if (_command == HazardCanvas.EnumAction.EndTurn.ToString())
            {
                // After a round playerIndex is 4, so this returns it to 0 for the next round.
                playerIndex %= 4;
                InitView(actionPhaseCanvas_obj);
            }
        }
    }

    /// <summary>
    /// After the base spawns and renames the prefab, configures the new instance by finding it by
    /// name under this scene.
    /// </summary>
    public override void InitView(GameObject _canvasPrefab)
    {
        base.InitView(_canvasPrefab);

        if (_canvasPrefab == moveCanvas_obj)
        {
            GameObject currentEntity_obj = transform.Find("moveCanvas_obj").gameObject;
            currentEntity_obj.GetComponent<MoveCanvas>().SetPlayerCurrentPos(playerController.GetPosition(playerIndex));
        }
        else if (_canvasPrefab == cardShowerCanvas_obj)
        {
            CardShowerCanvas cardShowerCanvas = transform.Find("cardShowerCanvas_obj").GetComponent<CardShowerCanvas>();
            cardShowerCanvas.SetAlpha(0f);
            cardShowerCanvas.ShowCard(currentEvent);
        }
        else if (_canvasPrefab == playerInventoryCanvas_obj)
        {
            UpdateInventory();
        }
    }

    /// <summary>
    /// Clears the inventory canvas and rebuilds it from each of the four players' item lists.
    /// </summary>
    private void UpdateInventory()
    {
        PlayerInventoryCanvas playerInventoryCanvas = transform.Find("playerInventoryCanvas_obj").GetComponent<PlayerInventoryCanvas>();
        playerInventoryCanvas.InitInventory();
        for (int i = 0; i < 4; i++)
        {
            playerInventoryCanvas.UpdateInventory(i, playerController.GetItems(i));
        }
    }

    private void SetInventoryButton(int playerIndex, List<Player.Item> item, bool isOn)
    {
        PlayerInventoryCanvas playerInventoryCanvas = transform.Find("playerInventoryCanvas_obj").GetComponent<PlayerInventoryCanvas>();
        playerInventoryCanvas.SetInventoryButton(playerIndex, item, isOn);
    }
}
