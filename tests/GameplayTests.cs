/*
 * These xUnit tests mostly build a fresh Game, which loads the scene and steps frames until
 * nothing is pending. They then click buttons by their labels and check the board, inventories,
 * the turn index and the static counters. GameplayScene and GatheringEvent keep static state that
 * the tests share, so tests must run one at a time. SetDeck replaces the gathering deck before a
 * draw, and Logged captures what Debug.Log prints.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static state (GameplayScene.playerIndex, GatheringEvent.events).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the scene that the start loads and clicks its buttons by label.
public class GameplayTests
{
    /// <summary>
    /// Buttons() must equal this list exactly and in this order, so reordering the menu breaks
    /// every test that compares against it.
    /// </summary>
    static readonly string[] ActionMenu = { "Move", "Gather", "Repair", "Kill" };

    [Fact]
    public void StartShowsTheFirstPlayersMenuEmptyInventoriesAndOneZombieOnTile10()
    {
        var game = new Game();

        Assert.Equal(0, GameplayScene.playerIndex);
        Assert.Equal(ActionMenu, game.Buttons());
        for (int player = 0; player < 4; player++)
            Assert.Empty(game.Inventory(player));
        for (int tile = 0; tile < 25; tile++)
            Assert.Equal(tile == 10 ? 1 : 0, game.Zombies(tile));
    }

    [Fact]
    public void MoveOffersTheNeighbouringSquaresAndPassesTheTurn()
    {
        var game = new Game();
        game.Click("Move");
        // Label decodes the anchored position as x = (ax + 450) / 100 and y = (200 - ay) / 100, so
        // "(2,1)" means ax = -250 and ay = 100. The four squares expected here are the orthogonal
        // neighbours of (2,2).
        Assert.Equal(new[] { "Cancel", "move_btn (2,1)", "move_btn (1,2)", "move_btn (3,2)", "move_btn (2,3)" }, game.Buttons());
        game.Click("Cancel");
        Assert.Equal(0, GameplayScene.playerIndex);
        Assert.Equal(ActionMenu, game.Buttons());

        // At the right edge nothing is offered off the board or on the next row's start.
        game.Players.SetPosition(0, new Vector2(4, 1));
        game.Click("Move");
        // Tiles are indexed y * 5 + x, so (4,1) is tile 9. Stepping to tile 10 would reach (0,2),
        // which must not be offered.
        Assert.Equal(new[] { "Cancel", "move_btn (4,0)", "move_btn (3,1)", "move_btn (4,2)" }, game.Buttons());
        game.Click("move_btn (4,2)");

        // Vector2 does not override Equals, so Assert.Equal compares its x and y fields by value.
        Assert.Equal(new Vector2(4, 2), game.Players.GetPosition(0));
        Assert.Equal(1, GameplayScene.playerIndex);
        Assert.Equal(ActionMenu, game.Buttons());
    }

    [Fact]
    public void ToolboxesCarriedIntoTheLaboratoryAreStoredThere()
    {
        var game = new Game();
        game.Players.SetPosition(0, new Vector2(4, 3));
        game.Players.EquipPlayer(0, Player.Item.Toolbox);
        game.Players.EquipPlayer(0, Player.Item.Molotov);
        game.Players.EquipPlayer(0, Player.Item.Toolbox);
        game.Click("Move");
        // (4,4) is tile 24. The Molotov sits between the two toolboxes, and the test expects only
        // the toolboxes to leave the inventory.
        game.Click("move_btn (4,4)");

        Assert.Equal(2, GameplayScene.toolBoxCounter);
        Assert.Equal(new[] { "Molotov" }, game.Inventory(0));
    }

    [Fact]
    public void AfterTheFourthTurnZombiesSpreadAndTheFirstPlayerGoesAgain()
    {
        var game = new Game();
        for (int player = 0; player < 4; player++)
        {
            game.Click("Move");
            game.Click("move_btn (2,1)");
        }

        Assert.Equal(0, GameplayScene.playerIndex);
        Assert.Equal(ActionMenu, game.Buttons());
        // Tile 10 keeps its zombie and sends two to its neighbours, none across the row's edge.
        Assert.Equal(1, game.Zombies(10));
        // Tile 10 is (0,2). Its neighbours are 5 = (0,1), 11 = (1,2) and 15 = (0,3), while tile 9
        // = (4,1) sits across the row edge and is left out.
        Assert.Equal(2, game.Zombies(5) + game.Zombies(11) + game.Zombies(15));
        Assert.Equal(3, Enumerable.Range(0, 25).Sum(game.Zombies));
    }

    [Fact]
    public void KillWithAnItemKillsOneZombieAndPassesOneTurn()
    {
        var game = new Game();
        // Player 2 gets the Molotov and stands on (0,2), which is tile 10 with the zombie. Player
        // 1's move then hands the turn to player 2.
        game.Players.EquipPlayer(1, Player.Item.Molotov);
        game.Players.SetPosition(1, new Vector2(0, 2));
        game.Click("Move");
        game.Click("move_btn (2,1)");

        game.Click("Kill");
        Assert.Equal(new[] { "Player2 item 1" }, game.Buttons());
        game.Click("Player2 item 1");
        Assert.Equal(0, game.Zombies(10));
        Assert.Equal(2, GameplayScene.playerIndex);
        Assert.Equal(ActionMenu, game.Buttons());

        // Without an item the same player is asked again.
        game.Click("Kill");
        Assert.Equal(2, GameplayScene.playerIndex);
        Assert.Equal(ActionMenu, game.Buttons());

        // A sixth item has no slot of its own.
        for (int item = 0; item < 6; item++)
            game.Players.EquipPlayer(2, Player.Item.RollingPin);
        game.Click("Kill");
        Assert.Equal(5, game.Buttons().Count);

        // A kill on a tile with no zombie leaves it at 0.
        game.Click("Player3 item 1");
        // Player 3 has not moved, and tile 12 = (2,2) is its square.
        Assert.Equal(0, game.Zombies(12));
    }

    [Fact]
    public void RepairNeedsFiveStoredToolboxesAndTheThirdRepairDevelopsTheCure()
    {
        var game = new Game();
        CarryToolboxesIntoTheLaboratory(game, 0, 4);
        Assert.Contains("You need 1 more toolbox to repair.", Logged(() => game.Click("Repair")));
        Assert.Equal(ActionMenu, game.Buttons());

        // The tests carry in 4 + 2 = 6 toolboxes in total, so the lab holds the five that a repair
        // needs.
        CarryToolboxesIntoTheLaboratory(game, 1, 2);
        game.Click("Repair");
        game.Click("Repair");
        Assert.False(GameplayScene.isCure);
        Assert.Contains("You developed a cure!", Logged(() => game.Click("Repair")));
        Assert.True(GameplayScene.isCure);
        Assert.Contains("This lab is already repaired!", Logged(() => game.Click("Repair")));
        Assert.Equal(2, GameplayScene.playerIndex);
    }

    [Fact]
    public void GatherAtAGatheringSpotShowsTheCardThenAppliesIt()
    {
        var game = new Game();
        // (3,2) is tile 13, which the Zombie card checks later. A single-card deck makes the draw
        // certain.
        game.Players.SetPosition(0, new Vector2(3, 2));
        SetDeck(GatheringEvent.EnumEvent.Molotov);
        game.Click("Gather");
        Assert.Equal(new[] { Player.Item.Molotov }, game.Players.GetItems(0));
        Assert.Equal(new[] { "Molotov" }, game.Inventory(0));
        Assert.Equal(1, GameplayScene.playerIndex);
        Assert.Equal(ActionMenu, game.Buttons());

        game.Players.SetPosition(1, new Vector2(3, 2));
        SetDeck(GatheringEvent.EnumEvent.Zombie);
        game.Click("Gather");
        Assert.Equal(1, game.Zombies(13));

        // The start square is no gathering spot.
        game.Click("Gather");
        Assert.Equal(2, GameplayScene.playerIndex);
        Assert.Equal(ActionMenu, game.Buttons());
    }

    [Fact]
    public void PickEventDrawsEveryCardBeforeItFallsBackToBadLuck()
    {
        SetDeck(GatheringEvent.EnumEvent.Toolbox, GatheringEvent.EnumEvent.Zombie);
        var drawn = new[] { GatheringEvent.PickEvent(), GatheringEvent.PickEvent() };
        // The draw order is not fixed, so the drawn cards are sorted first. OrderBy sorts by the
        // enum's value, which puts Toolbox before Zombie in their declared order.
        Assert.Equal(new[] { GatheringEvent.EnumEvent.Toolbox, GatheringEvent.EnumEvent.Zombie }, drawn.OrderBy(card => card));
        Assert.Equal(GatheringEvent.EnumEvent.BadLuck, GatheringEvent.PickEvent());
    }

    static void SetDeck(params GatheringEvent.EnumEvent[] cards)
    {
        // GatheringEvent.events is static, so the deck is replaced in place for whichever code
        // draws next.
        GatheringEvent.events.Clear();
        GatheringEvent.events.AddRange(cards);
    }

    static void CarryToolboxesIntoTheLaboratory(Game game, int player, int toolboxes)
    {
        game.Players.SetPosition(player, new Vector2(4, 3));
        for (int i = 0; i < toolboxes; i++)
            game.Players.EquipPlayer(player, Player.Item.Toolbox);
        // Click acts for whoever's turn it is, so the player passed in must be the current player.
        game.Click("Move");
        game.Click("move_btn (4,4)");
    }

    // What Debug.Log prints while the action runs.
    static string Logged(Action action)
    {
        TextWriter output = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            // Restoring in finally keeps a failing action from leaving Console redirected for the
            // tests that follow.
            Console.SetOut(output);
        }
        return log.ToString();
    }
}
