/*
 * Tests BSParseArgumentsStep with a port and a battleId argument fed from a fixed string array
 * instead of the process command line. Parse starts the step and expects Finished to fire before
 * Start returns, then hands back the step and both arguments for checks on IsError, ErrorMessage
 * and Value.
 */
using com.VelteRel.BattleServer;
using com.VelteRel.BattleServer.CommandLineArguments;
using com.VelteRel.BattleServer.LifeCircle.Steps;
using Xunit;

namespace ZombiBattle.Tests
{
    public class BattleServerArgumentsTests
    {
        private sealed class GivenArgs : IBSReaderCommandLineArgs
        {
            private readonly string[] _args;

            public GivenArgs(params string[] args)
            {
                _args = args;
            }

            /// <summary>
            /// Every given string is offered to every argument in turn, so an argument matching no
            /// prefix, such as "Host.dll", is simply passed over by each.
            /// </summary>
            public void Read(BSBaseArgument[] arguments)
            {
                foreach (var arg in _args)
                {
                    foreach (var argument in arguments)
                    {
                        argument.ReadArgument(arg);
                    }
                }
            }
        }

        private static (BSParseArgumentsStep step, BSIntArgument port, BSStringArgument battleId) Parse(params string[] args)
        {
            // The defaults (27003 and "test offline") hold when no matching string is given; the
            // validator messages are what ErrorMessage shows on failure.
            var port = new BSIntArgument("--port=", new BSArgumentValidatorDefault("Port must be > 0"), 27003);
            var battleId = new BSStringArgument("--battleId=", new BSArgumentValidatorDefault("BattleId is empty"), "test offline");
            var step = new BSParseArgumentsStep(new BSBaseArgument[] { port, battleId }, new GivenArgs(args));
            var finished = false;
            step.Finished += (s, e) => finished = true;
            step.Start();
            // Finished must already have fired here, so the step finishes synchronously inside
            // Start.
            Assert.True(finished);
            return (step, port, battleId);
        }

        [Fact]
        public void GoodValuesAreRead()
        {
            var (step, port, battleId) = Parse("Host.dll", "--port=27100", "--battleId=b42");

            Assert.False(step.IsError);
            Assert.Equal(27100, port.Value);
            Assert.Equal("b42", battleId.Value);
        }

        [Fact]
        public void AnUnparsableIntFinishesWithAnError()
        {
            var (step, _, _) = Parse("--port=abc");

            Assert.True(step.IsError);
            // An unparsable int is reported with the raw argument in the message.
            Assert.Contains("--port=abc", step.ErrorMessage);
        }

        [Fact]
        public void AnEmptyStringFailsValidation()
        {
            var (step, _, _) = Parse("--battleId=");

            Assert.True(step.IsError);
            // "--battleId=" parses to an empty string, which the validator rejects with its own
            // message unchanged.
            Assert.Equal("BattleId is empty", step.ErrorMessage);
        }
    }
}
