/*
 * Same pattern as BaseCanvas for objects: keeps one controller and forwards messages to it,
 * dropping them while none is set.
 */
using UnityEngine;

public class BaseObject : MonoBehaviour, IObject
{
    IObjectController controller;
    public void SetController(IObjectController _controller)
    {
        controller = _controller;
    }
    public virtual void NotifyController(string _sender, string _command)
    {
        if (controller != null)
            controller.Notify(_sender, _command);
    }
}
