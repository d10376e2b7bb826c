/*
 * Spawns canvas prefabs as children of the scene, links their controllers back to it and logs
 * their messages.
 */
using UnityEngine;

public class BaseScene : MonoBehaviour, ISceneNotifier
{
    public virtual void InitView(GameObject _canvasPrefab)
    {
        GameObject currentEntity = Instantiate(_canvasPrefab);
        currentEntity.transform.SetParent(transform);
        // Unity names the copy "<prefab>(Clone)"; cutting those seven characters restores the
        // prefab name, which later transform.Find lookups depend on.
        currentEntity.name = currentEntity.name.Substring(0, currentEntity.name.Length - 7);
        currentEntity.GetComponent<BaseCanvasController>().SetMain(this);
    }

    public virtual void Notify(string _sender, string _command)
    {
        Debug.Log(_sender + " + " + _command);
    }
}
