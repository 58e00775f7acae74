/*
 * Argument reader that ignores the real command line and assigns fixed values by argument name: a
 * test battle id, local host and matcher URI, port 27002, lifetime 60 and 2 participants.
 */
using com.VelteRel.BattleServer;
using com.VelteRel.BattleServer.CommandLineArguments;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.ServerLifecicleSteps
{
    public class ReaderArgTest : IBSReaderCommandLineArgs
    {
        public const string ARG_BATTLE_ID = "--battleId=";
        public const string ARG_PORT = "--port=";
        public const string ARG_HOST = "--host=";
        public const string ARG_MATCHER_URI = "--matcherUri=";
        public const string ARG_BS_TIME_LIFE = "--bsmd.lifetime=";
        public const string ARG_NUMBER_OF_PARTICIPANTS = "--numberOfParticipants=";

        public void Read(BSBaseArgument[] arguments)
        {
            for (var i = 0; i < arguments.Length; i++)
            {
                // The checks are independent ifs. Arguments matching none of these names, such as
                // map, bet, participants, health or code, keep whatever value they already had.
                if (arguments[i].Name == ARG_BATTLE_ID) arguments[i].SetValue("test offline");
                if (arguments[i].Name == ARG_PORT) arguments[i].SetValue(27002);
                if (arguments[i].Name == ARG_HOST) arguments[i].SetValue("http://127.0.0.1/");
                if(arguments[i].Name == ARG_MATCHER_URI) arguments[i].SetValue("http://127.0.0.1/");
                // Compares against the literal that NetServerInitialization uses for its lifetime
                // argument, not this class's ARG_BS_TIME_LIFE, whose text differs.
                if (arguments[i].Name == "--lifetime=") arguments[i].SetValue(60);
                if (arguments[i].Name == ARG_NUMBER_OF_PARTICIPANTS) arguments[i].SetValue(2);
            }
        }
    }
}
