// The battle server's scenes, as the headless Unity build held them.
internal static class ServerScenes
{
    public static void Register(string[] args)
    {
    }
}
