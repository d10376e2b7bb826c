/*
 * Keeps a view's link to its controller and passes messages to it; NotifyController drops them
 * until SetController has been called.
 */
using UnityEngine;

public class BaseCanvas : MonoBehaviour, ICanvas
{
    ICanvasController controller;
    public void SetController(ICanvasController _controller)
    {
        controller = _controller;
    }
    public virtual void NotifyController(string _sender, string _command)
    {
        if (controller != null)
            controller.Notify(_sender, _command);
    }
}
