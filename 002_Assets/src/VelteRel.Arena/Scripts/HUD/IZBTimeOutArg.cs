/// <summary>
/// Battle timeout argument holding a Time value that can be read and set.
/// </summary>
public interface IZBTimeOutArg : IParameter
{
    int Time { get; set; }
}
