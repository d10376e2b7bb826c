using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/*
 * The gameplay scene, built and loaded as Unity would load it: the objects and prefabs that
 * GameplayScene and its canvases expect, with their serialized fields set as the editor sets them.
 * It shows the screen as text and clicks its buttons.
 */
public class Game
{
    public readonly GameplayScene Scene;
    public readonly PlayerController Players;
    // The hazard canvas: its first 25 children are the tiles.
    readonly Transform tiles;

    public Game()
    {
        GameObject players_obj = new GameObject("PlayerController");
        Players = players_obj.AddComponent<PlayerController>();
        Serialize(Players, "player_obj", Enumerable.Range(1, 4).Select(i => Child(players_obj, "Player" + i).AddComponent<Player>()).ToArray());

        GameObject hazard_obj = new GameObject("HazardCanvas");
        HazardCanvasController hazardController = hazard_obj.AddComponent<HazardCanvasController>();
        HazardCanvas hazard = hazard_obj.AddComponent<HazardCanvas>();
        for (int i = 0; i < 25; i++)
        {
            GameObject tile = Child(hazard_obj, "Tile" + i);
            tile.AddComponent<Image>();
            Child(tile, "Count").AddComponent<TextMeshProUGUI>();
        }
        foreach (string colour in new[] { "white", "green", "yellow", "red" })
            Serialize(hazard, colour + "_img", new Sprite(colour));
        tiles = hazard_obj.transform;

        ActionPhaseCanvas actionPhase = Prefab<ActionPhaseCanvas, ActionPhaseCanvasController>("actionPhaseCanvas_obj");
        foreach (string button in Enum.GetNames(typeof(ActionPhaseCanvas.EnumButton)))
            Serialize(actionPhase, button.ToLower() + "_btn", Child(actionPhase.gameObject, button).AddComponent<Button>());

        MoveCanvas move = Prefab<MoveCanvas, MoveCanvasController>("moveCanvas_obj");
        Serialize(move, "cancel_btn", Child(move.gameObject, "Cancel").AddComponent<Button>());
        GameObject move_btn = new GameObject("move_btn");
        move_btn.AddComponent<RectTransform>();
        move_btn.AddComponent<Button>();
        Serialize(move, "move_btn", move_btn);

        CardShowerCanvas cardShower = Prefab<CardShowerCanvas, CardShowerCanvasController>("cardShowerCanvas_obj");
        Serialize(cardShower, "card_img", Child(cardShower.gameObject, "Card").AddComponent<Image>());
        foreach (string card in Enum.GetNames(typeof(GatheringEvent.EnumEvent)))
            Serialize(cardShower, char.ToLower(card[0]) + card.Substring(1) + "Card_img", new Sprite(card));

        PlayerInventoryCanvas inventory = Prefab<PlayerInventoryCanvas, PlayerInventoryCanvasController>("playerInventoryCanvas_obj");
        Serialize(inventory, "playerInventory_obj", Panels<Image>(inventory, "inventory"));
        Serialize(inventory, "playerInventoryButton_obj", Panels<Button>(inventory, "item"));
        Serialize(inventory, "itemSprite_img", Enum.GetNames(typeof(Player.Item)).Select(item => new Sprite(item)).ToArray());

        GameObject scene_obj = new GameObject("GameplayScene");
        Scene = scene_obj.AddComponent<GameplayScene>();
        Serialize(Scene, "playerController", Players);
        Serialize(Scene, "hazardCanvasController", hazardController);
        foreach (Component prefab in new Component[] { actionPhase, move, cardShower, inventory })
            Serialize(Scene, prefab.name, prefab.gameObject);

        EngineLoop.Load(scene_obj, players_obj, hazard_obj);
        EngineLoop.RunUntilIdle();
    }

    // The zombie count that a tile shows.
    public int Zombies(int tile) => int.Parse(tiles.GetChild(tile).GetChild(0).GetComponent<TextMeshProUGUI>().text);

    // The names of the items that a player's visible inventory slots show.
    public List<string> Inventory(int player)
    {
        Transform panel = Scene.transform.Find("playerInventoryCanvas_obj").Find("Player" + (player + 1) + " inventory");
        var items = new List<string>();
        for (int i = 0; i < panel.childCount; i++)
        {
            Image slot = panel.GetChild(i).GetComponent<Image>();
            if (slot.color.a > 0)
                items.Add(slot.sprite.name);
        }
        return items;
    }

    // The labels of the buttons that a player can click now, in the scene's order.
    public List<string> Buttons() => ActiveButtons().Select(Label).ToList();

    // Clicks the button with this label, then runs frames until nothing is pending.
    public void Click(string label)
    {
        ActiveButtons().First(button => Label(button) == label).onClick.Invoke();
        EngineLoop.RunUntilIdle();
    }

    public string Screen()
    {
        var screen = new StringBuilder("\nPlayer " + (GameplayScene.playerIndex + 1) + "'s turn. Each tile: its zombies, then the players on it.\n");
        for (int y = 0; y < 5; y++)
        {
            for (int x = 0; x < 5; x++)
            {
                string standing = string.Concat(Enumerable.Range(0, 4).Where(p => Players.GetPosition(p).x == x && Players.GetPosition(p).y == y).Select(p => p + 1));
                screen.Append($"{Zombies(y * 5 + x),3} {standing,-4}|");
            }
            screen.AppendLine();
        }
        for (int p = 0; p < 4; p++)
            screen.AppendLine("Player " + (p + 1) + "'s items: " + string.Join(", ", Inventory(p)));
        List<string> buttons = Buttons();
        for (int i = 0; i < buttons.Count; i++)
            screen.AppendLine((i + 1) + ") " + buttons[i]);
        return screen.ToString();
    }

    List<Button> ActiveButtons() =>
        Under(Scene.transform).Select(t => t.GetComponent<Button>()).Where(button => button != null && button.gameObject.activeInHierarchy).ToList();

    // A move button is labelled with the square it leads to, read back from where MoveCanvas put it.
    static string Label(Button button)
    {
        if (!(button.transform is RectTransform rect))
            return button.name;
        return button.name + " (" + (rect.anchoredPosition3D.x + 450) / 100 + "," + (200 - rect.anchoredPosition3D.y) / 100 + ")";
    }

    static IEnumerable<Transform> Under(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            yield return parent.GetChild(i);
            foreach (Transform below in Under(parent.GetChild(i)))
                yield return below;
        }
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static TCanvas Prefab<TCanvas, TController>(string name) where TCanvas : Component where TController : Component
    {
        GameObject prefab = new GameObject(name);
        prefab.AddComponent<TController>();
        return prefab.AddComponent<TCanvas>();
    }

    // Four panels of five slots, a panel for each player.
    static GameObject[] Panels<T>(Component canvas, string slot) where T : Component
    {
        var panels = new GameObject[4];
        for (int p = 0; p < 4; p++)
        {
            panels[p] = Child(canvas.gameObject, "Player" + (p + 1) + " " + slot);
            for (int i = 0; i < 5; i++)
                Child(panels[p], "Player" + (p + 1) + " " + slot + " " + (i + 1)).AddComponent<T>();
        }
        return panels;
    }

    // What the editor does when a serialized field is set on a scene object or prefab.
    static void Serialize(Component target, string field, object value) =>
        target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
}
