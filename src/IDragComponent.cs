/// <summary>
/// Marks a drag component of a tool.
/// </summary>
public interface IDragComponent
{
}
