using UnityEngine;
using UnityEngine.UI;

/*
 * This Class represents MoveCanvas.
 */
public class MoveCanvas : BaseCanvas
{
    // This Class' Controller.
    private MoveCanvasController moveCanvasController;
    // Refers to Move Button's Image 
    [SerializeField]
    private GameObject move_btn;
    // Refers to Cancel Button
    [SerializeField]
    private Button cancel_btn;

    // PlayerCurrentPosition
    private Vector2 playerCurrentPos;
    // PlayerNewPosition
    private Vector2 playerNewPosition;


    private void Start()
    {
        // Initializes Controller and set it's View to this object.
        moveCanvasController = this.GetComponent<MoveCanvasController>();
        moveCanvasController.SetView(this);

        // Sets Button onClick Event.
        cancel_btn.onClick.AddListener(() =>
                this.NotifyController(cancel_btn.name, EnumButton.Cancel.ToString()));

        // Attaches Button.
        this.AttachButton();
    }

    // Setter for PlayerCurrentPosition.
    public void SetPlayerCurrentPos(Vector2 value)
    {
        this.playerCurrentPos = value;
    }

    // Gets Current Player position as an array index.
    private int GetPlayerCurrentPos() => (int)((playerCurrentPos.y * 5) + playerCurrentPos.x);

    // Gets Player's new position. 
    public Vector2 GetPlayerNewPosition() => playerNewPosition;

    // Setter for player's new Pos.
    private void SetPlayerNewPosition(int index) => playerNewPosition = new Vector2(index % 5, index / 5);

    // Attaches a button to adjacent spots around the player.
    private void AttachButton()
    {
        // The current square is read once, when buttons are built, so SetPlayerCurrentPos must be
        // called before Start runs or the buttons surround square 0.
        for (int i = 0, currPos = this.GetPlayerCurrentPos(); i < 25; i++)
        {
            // Up and down steps off the board fall outside 0 to 24 and never match; the column
            // checks stop left and right steps from wrapping to the neighbouring row.
            if (i == currPos - 5 || i == currPos + 5 || 
               (i == currPos - 1 && i % 5 != 4) || (i == currPos + 1 && i % 5 != 0))
            {
                GameObject _move_btn = Instantiate(move_btn);
                _move_btn.transform.SetParent(this.transform);
                // Drops the "(Clone)" suffix Unity adds to instantiated names, so the sender name
                // matches the prefab.
                _move_btn.name = _move_btn.name.Substring(0, _move_btn.name.Length - 7);

                // Column and row map to 100-unit steps; for example, index 12 is placed at (-250,
                // 0).
                _move_btn.GetComponent<RectTransform>().anchoredPosition3D = new Vector3((-450) + (100 * (i % 5)),
                                                                                         200 - (100 * (i / 5)));
                // Copies the loop index so each listener keeps its own square rather than the
                // loop's final value.
                int index = i;
                _move_btn.GetComponent<Button>().onClick.AddListener(() =>
                {
                    this.SetPlayerNewPosition(index);
                    // Sends the target square as position text rather than as an index.
                    this.NotifyController(_move_btn.name, playerNewPosition.ToString());
                });
            }
        }               
    }


    // Enumeration for Buttons in this canvas.
    public enum EnumButton {
        Cancel
    };
}
