/*
 * Passes each recognized action command to the scene under the ActionPhaseCanvas sender name. It
 * removes the canvas after Move, Gather or Kill. The view registers itself through SetView, and
 * Start here links the view back.
 */
using UnityEngine;

public class ActionPhaseCanvasController : BaseCanvasController
{
    private ActionPhaseCanvas actionPhaseCanvas;

    // Start is called before the first frame update
    void Start()
    {
        actionPhaseCanvas = GetComponent<ActionPhaseCanvas>();
        actionPhaseCanvas.SetController(this);
    }

    public override void Notify(string _sender, string _command)
    {
        base.Notify(_sender, _command);
        if(_command == ActionPhaseCanvas.EnumButton.Move.ToString())
        {
            NotifyMain(GameplayScene.EnumEntity.ActionPhaseCanvas.ToString(), _command);
            Destroy(gameObject);
        }
        else if (_command == ActionPhaseCanvas.EnumButton.Gather.ToString())
        {
            NotifyMain(GameplayScene.EnumEntity.ActionPhaseCanvas.ToString(), _command);
            Destroy(gameObject);
        }
        else if (_command == ActionPhaseCanvas.EnumButton.Repair.ToString())
        {
            // Repair keeps the canvas alive, and GameplayScene opens no new one for it, so the
            // same player picks again from this canvas.
            NotifyMain(GameplayScene.EnumEntity.ActionPhaseCanvas.ToString(), _command);
        }
        else if (_command == ActionPhaseCanvas.EnumButton.Kill.ToString())
        {
            NotifyMain(GameplayScene.EnumEntity.ActionPhaseCanvas.ToString(), _command);
            Destroy(gameObject);
        }
    }
    
}
