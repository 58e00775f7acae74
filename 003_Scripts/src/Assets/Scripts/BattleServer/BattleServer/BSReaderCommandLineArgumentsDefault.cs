using System;
using com.VelteRel.BattleServer.CommandLineArguments;

namespace com.VelteRel.BattleServer
{
    /// <summary>
    /// Считыватель аргументов командной строки по умочанию.
    /// </summary>
    public class BSReaderCommandLineArgumentsDefault : IBSReaderCommandLineArgs
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public BSReaderCommandLineArgumentsDefault()
        {
        }
        
        /// <summary>
        /// Считать параметры переданные в комантную строку
        /// </summary>
        public void Read(BSBaseArgument[] arguments)
        {
            if (arguments != null)
            {
                var cmdlineArgs = Environment.GetCommandLineArgs();
                foreach (var cmdlineArg in cmdlineArgs)
                {
                    for (int i = 0; i < arguments.Length; i++)
                    {
                        arguments[i].ReadArgument(cmdlineArg);
                    }
                }
            }
        }
    }
}
