using UnityEngine;

/*
 * This Class represents PlayerInventoryCanvas' Controller.
 */
public class PlayerInventoryCanvasController : BaseCanvasController
{
    // Refers to Canvas View.
    private PlayerInventoryCanvas playerInventoryCanvas;

    private void Start()
    {
        // Initializes View and sets this object as it's Controller.
        playerInventoryCanvas = this.GetComponent<PlayerInventoryCanvas>();
        playerInventoryCanvas.SetController(this);
    }

    // Callback method to handle message sent by observable objects.
    public override void Notify(string _sender, string _command) {
        base.Notify(_sender, _command);
        // Main receives this canvas's name as the sender, not the name of the button.
        this.NotifyMain(GameplayScene.EnumEntity.PlayerInventoryCanvas.ToString(), _command);
    }
}
