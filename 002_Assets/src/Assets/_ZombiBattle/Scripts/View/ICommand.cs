/*
 * A single action run through Execute, taking no arguments, returning nothing.
 */
namespace VelteRel.ZombiBattle.Scripts.View
{
    internal interface ICommand
    {
        void Execute();
    }
}
