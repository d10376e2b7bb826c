/*
 * Forwards whatever the card canvas reports to the scene as CardShowerCanvas, then destroys the
 * canvas, so each card display delivers one message.
 */
using UnityEngine;

public class CardShowerCanvasController : BaseCanvasController
{
    CardShowerCanvas cardShowerCanvas;
    // Start is called before the first frame update
    void Start()
    {
        cardShowerCanvas = GetComponent<CardShowerCanvas>();
        cardShowerCanvas.SetController(this);
    }

    public override void Notify(string _sender, string _command)
    {
        base.Notify(_sender, _command);

        NotifyMain(GameplayScene.EnumEntity.CardShowerCanvas.ToString(), _command);
        Destroy(gameObject);
    }

}
