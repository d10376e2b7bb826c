/*
 * Base canvas controller that logs each message it receives. It can pass messages up to the scene
 * set with SetMain, and NotifyMain does nothing until SetMain is called.
 */
using UnityEngine;

public class BaseCanvasController : MonoBehaviour, ICanvasController
{
    ICanvas canvas;
    public void SetView(ICanvas _canvas)
    {
        canvas = _canvas;
    }
    public virtual void Notify(string _sender, string _command)
    {
        Debug.Log(_sender + " + " + _command);
    }


    ISceneNotifier scene;
    public void SetMain(ISceneNotifier _scene)
    {
        scene = _scene;
    }
    public virtual void NotifyMain(string _sender, string _command)
    {
        if (scene != null)
            scene.Notify(_sender, _command);
    }
}
