/*
 * Shows the four action buttons of a turn and turns each click into a message for the controller
 * on the same GameObject. The sender is the button's object name and the command is the matching
 * EnumButton name.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ActionPhaseCanvas : BaseCanvas
{
    private ActionPhaseCanvasController actionPhaseCanvasController;

    [SerializeField] Button move_btn;
    [SerializeField] Button gather_btn;
    [SerializeField] Button repair_btn;
    [SerializeField] Button kill_btn;

    // Start is called before the first frame update
    void Start()
    {
        actionPhaseCanvasController = GetComponent<ActionPhaseCanvasController>();
        actionPhaseCanvasController.SetView(this);

        // Each listener sends the enum name as the command, and ActionPhaseCanvasController
        // matches on that string, not on the button name.
        move_btn.onClick.AddListener(() => NotifyController(move_btn.name, EnumButton.Move.ToString()));
        gather_btn.onClick.AddListener(() => NotifyController(gather_btn.name, EnumButton.Gather.ToString()));
        repair_btn.onClick.AddListener(() => NotifyController(repair_btn.name, EnumButton.Repair.ToString()));
        kill_btn.onClick.AddListener(() => NotifyController(kill_btn.name, EnumButton.Kill.ToString()));
    }

    public enum EnumButton
    {
        Move,
        Gather,
        Repair,
        Kill
    }
}
