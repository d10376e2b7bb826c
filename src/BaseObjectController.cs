/*
 * Logs messages, forwards them to the scene set with SetMain, and keeps its objects in a
 * fixed-size array.
 */
using UnityEngine;

public class BaseObjectController : MonoBehaviour, IObjectController
{
    IObject[] obj;
    protected void SetObjectLength(int length)
    {
        obj = new IObject[length];
    }
    int objIndex = 0;
    /// <summary>
    /// Needs SetObjectLength first; each call fills the next slot, and calls beyond the length
    /// throw.
    /// </summary>
    public void SetObject(IObject _obj)
    {
        obj[objIndex] = _obj;
        objIndex++;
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
