/// <summary>
/// Marker for every window or widget argument that HasParameter stores and casts.
/// </summary>
public interface IParameter
{
}
