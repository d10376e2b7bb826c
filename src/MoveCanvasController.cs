using UnityEngine;

/*
 * This Class represents MoveCanvas's Controller.
 */
public class MoveCanvasController : BaseCanvasController
{
    // This Controller's View.
    private MoveCanvas moveCanvas;


    private void Start()
    {
        // Initializes View and sets this object as its Controller.
        moveCanvas = this.GetComponent<MoveCanvas>();
        moveCanvas.SetController(this);
    }

    /// <summary>
    /// Any notification, whether a move or a cancel, closes this canvas, so a new canvas is needed
    /// for each move.
    /// </summary>
    public override void Notify(string _sender, string _command) {
        base.Notify(_sender, _command);
        // Main is told before the canvas is destroyed.
        this.NotifyMain(GameplayScene.EnumEntity.MoveCanvas.ToString(), _command);
        
        // Destroy Canvas Object
        Destroy(this.gameObject);
    }
}
