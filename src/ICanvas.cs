/// <summary>
/// Declares no members, so it only marks the types that implement it.
/// </summary>
public interface ICanvas
{
}
