/*
 * Lets GameplayScene reach the hazard canvas on the same GameObject, and forwards any report from
 * that canvas to the scene under the HazardCanvas sender name.
 */
using UnityEngine;

public class HazardCanvasController : BaseCanvasController
{
    private HazardCanvas hazardCanvas;
    // Start is called before the first frame update
    void Start()
    {
        hazardCanvas = GetComponent<HazardCanvas>();
        hazardCanvas.SetController(this);
    }

    public override void Notify(string _sender, string _command)
    {
        base.Notify(_sender, _command);
        NotifyMain(GameplayScene.EnumEntity.HazardCanvas.ToString(), _command);
    }

    /// <summary>
    /// hazardCanvas is set in Start, so it is null for calls made before Start has run.
    /// </summary>
    public void SpreadZombie()
    {
        hazardCanvas.SpreadZombie();
    }
    public void AddZombie(int tile, int amount)
    {
        hazardCanvas.AddZombie(tile,amount);
    }

    public void KillZombie(int tile, Player.Item item)
    {
        hazardCanvas.KillZombie(tile, item);
    }
}
