/// <summary>
/// An empty interface that declares no members and only tags its implementers.
/// </summary>
public interface IObject
{
}
