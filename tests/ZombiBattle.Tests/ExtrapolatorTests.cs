/*
 * Starts an Extrapolator built with 3 and 0, updates it seven times by −0.5, and checks that it
 * raises OnChanged three times and OnCompleted once and ends with Value 0.
 */
using Xunit;

namespace ZombiBattle.Tests
{
    public class ExtrapolatorTests
    {
        [Fact]
        public void CountsDownToItsEnd()
        {
            var timer = new com.VelteRel.Extrapolator.Extrapolator(3, 0);
            var changes = 0;
            var completed = 0;
            timer.OnChanged += () => changes++;
            timer.OnCompleted += () => completed++;

            timer.Start();
            // The handler counters cover all seven calls, including those made after completion.
            for (var i = 0; i < 7; i++)
            {
                timer.Update(-0.5f);
            }

            Assert.Equal(3, changes);
            Assert.Equal(1, completed);
            Assert.Equal(0, timer.Value);
        }
    }
}
