/// <summary>
/// Takes one notification, made of a sender name and a command string.
/// </summary>
public interface ICanvasController
{
    void Notify(string _sender, string _command);
}
