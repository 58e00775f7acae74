// The client's scenes, as the Unity project's scene files held them: the objects each scene holds and the
// fields the scene sets.
internal static class ClientScenes
{
    public static void Register(string[] args)
    {
    }
}
