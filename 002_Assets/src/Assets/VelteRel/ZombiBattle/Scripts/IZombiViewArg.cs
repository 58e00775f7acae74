public interface IZombiViewArg : IParameter
{
    ZBZombiDirection Direction { get; }
    string ID { get; }

    Zombi GetZombData();
}
