// Something that listens to a model while it is shown: Subscribe starts listening, Unsubscribe stops.
public interface ISubscribe
{
    void Subscribe();
    void Unsubscribe();
}
