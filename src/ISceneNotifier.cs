/// <summary>
/// Has one Notify method that passes a sender and a command, both strings.
/// </summary>
public interface ISceneNotifier
{
    void Notify(string _sender, string _command);
}
