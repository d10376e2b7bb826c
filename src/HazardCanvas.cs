/*
 * Tracks and draws the zombie count of each of the 25 board tiles. Start binds the first 25
 * children as tile markers and puts one zombie on tile 10, the Graveyard in Location.location.
 * AddZombie, KillZombie and SpreadZombie change the counts and redraw. SpreadZombie then reports
 * EndTurn, which the controller forwards to GameplayScene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public class HazardCanvas : BaseCanvas
{
    public enum EnumAction
    {
        EndTurn
    }

    private HazardCanvasController hazardCanvasController;
    [SerializeField] Sprite white_img;
    [SerializeField] Sprite green_img;
    [SerializeField] Sprite yellow_img;
    [SerializeField] Sprite red_img;
    
    private Image[] tileMarker_img;
    private TextMeshProUGUI[] tileMarker_txt;
    /// <summary>
    /// Zombies per tile, indexed row by row on the 5×5 board (y*5+x).
    /// </summary>
    private int[] zombieEntity;

    // Start is called before the first frame update
    void Start()
    {
        hazardCanvasController = GetComponent<HazardCanvasController>();
        hazardCanvasController.SetView(this);

        tileMarker_img = new Image[25];
        tileMarker_txt = new TextMeshProUGUI[25];
        InitTile();

        zombieEntity = new int[25];
        InitZombie();

        UpdateTile();
    }

    private void InitTile()
    {
        for(int i = 0; i < 25; i++)
        {
            // Assumes tile i is the i-th child and holds its count text as its own first child.
            tileMarker_img[i] = transform.GetChild(i).GetComponent<Image>();
            tileMarker_txt[i] = tileMarker_img[i].transform.GetChild(0).GetComponent<TextMeshProUGUI>();
        }
    }
    private void InitZombie()
    {
        for(int i = 0; i < 25; i++)
        {
            if (i == 10)
                zombieEntity[i] = 1;
            else
                zombieEntity[i] = 0;
        }
    }

    private void UpdateTile()
    {
        for(int i = 0; i < 25; i++)
        {
            // Color bands: 0 is white, 1–3 green, 4–6 yellow and 7 or more red.
            if (zombieEntity[i] == 0)
                tileMarker_img[i].sprite = white_img;
            else if (zombieEntity[i] < 4)
                tileMarker_img[i].sprite = green_img;
            else if (zombieEntity[i] < 7)
                tileMarker_img[i].sprite = yellow_img;
            else
                tileMarker_img[i].sprite = red_img;
            tileMarker_txt[i].text = zombieEntity[i].ToString();
        }
    }

    public void SpreadZombie()
    {
        // Snapshot taken before spreading, so tiles that only gain zombies during this pass do not
        // spread themselves. A tile that already had zombies still spreads with its count as
        // raised by earlier tiles in the loop.
        bool[] isTileContainZombie = new bool[25];
        for(int i = 0; i < 25; i++)
        {
            if (zombieEntity[i] == 0)
                isTileContainZombie[i] = false;
            else
                isTileContainZombie[i] = true;
        }

        for(int i = 0; i < 25; i++)
        {
            if (isTileContainZombie[i])
            {
                List<int> appendTilePos = new List<int>();
                // Takes the neighbors up, left, right and down; the modulo checks stop moves
                // wrapping into another row. For tile 10, tiles 5, 11 and 15 qualify, and 9 fails
                // because 9 % 5 == 4.
                if ((i - 5) >= 0)
                    appendTilePos.Add(i - 5);
                if ((i - 1) >= 0 && (i - 1) % 5 != 4)
                    appendTilePos.Add(i - 1);
                if ((i + 1) < 25 && (i + 1) % 5 != 0)
                    appendTilePos.Add(i + 1);
                if ((i + 5) < 25)
                    appendTilePos.Add(i + 5);

                int[] distribution = new int[appendTilePos.Count];
                // A tile with 1–3 zombies sends out 2, one with 4–6 sends 3, and one with 7 or
                // more sends 4. Each goes to a random neighbor, and the source keeps its own
                // count.
                int distributionAmount = zombieEntity[i] < 4 ? 2 : (zombieEntity[i] < 7 ? 3 : 4);
                for(int j = 0; j < distributionAmount; j++)
                {
                    int r = UnityEngine.Random.Range(0, distribution.Length);
                    distribution[r]++;
                }
                for(int j = 0; j < appendTilePos.Count; j++)
                {
                    zombieEntity[appendTilePos[j]] += distribution[j];
                }
            }
        }
        UpdateTile();

        NotifyController(name, EnumAction.EndTurn.ToString());
    }

    public void AddZombie(int tile, int amount)
    {
        // Expects tile in 0–24.
        zombieEntity[tile] += amount;
        UpdateTile();
    }

    public void KillZombie(int tile, Player.Item item)
    {
        // The item is ignored. Each kill removes exactly one zombie, and a tile with none stays at 0.
        if (zombieEntity[tile] > 0)
            zombieEntity[tile]--;
        UpdateTile();
    }
}
