/// <summary>
/// Has the same Notify shape as ICanvasController: a sender string and a command string.
/// </summary>
public interface IObjectController
{
    void Notify(string _sender, string _command);
}
