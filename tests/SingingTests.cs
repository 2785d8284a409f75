/*
 * Runs the example with sing commands, which give a pitch in hertz. It checks the projectile
 * lines, their colour and damage, creep health and the game result in the printed statuses.
 */
using Xunit;

namespace Lanrorel.Tests
{
    public class SingingTests
    {
        [Fact]
        public void SungNotesFireColouredProjectilesOnlyWhileRunningAndAlive()
        {
            var run = new ExampleRun("press Space; wait 0.1; sing 262; wait 0.02; wait 0.8; wait 0.1; sing 220; wait 1.1; "
                + "sing 0; wait 1; sing 330; wait 1; click testChangeToPause; sing 262; wait 1");
            // Eleven idle seconds leave the player at health 0, so its later singing must fire
            // nothing.
            var dead = new ExampleRun("press Space; wait 11; sing 262; wait 1");

            Assert.Contains("projectile (0.00, 1.50, -2.00), colour RGBA(1.00, 0.00, 0.00, 1.00), damage 100", run.Status(2));
            Assert.Equal(1, ExampleRun.Count(run.Status(3), "projectile"));
            // One projectile at 0.82 seconds into singing and two at 0.92 seconds put the second
            // shot between those times.
            Assert.Equal(2, ExampleRun.Count(run.Status(4), "projectile"));
            Assert.Contains("colour RGBA(0.50, 0.00, 1.00, 1.00), damage 55", run.Status(5));
            for (int n = 6; n <= 8; n++)
            {
                // No line may show a projectile at height 1.5 with negative z, the launch
                // position, while singing 0 Hz or 330 Hz, or 262 Hz while paused.
                Assert.DoesNotMatch(@"projectile \(0.00, 1.50, -", run.Status(n));
            }
            Assert.Contains("recording False", run.Status(8));
            Assert.Contains("health 0/100", dead.Status(1));
            Assert.Equal(0, ExampleRun.Count(dead.Status(2), "projectile"));
        }

        [Fact]
        public void ProjectilesPassDyingCreepsAndExpireAfterTheirLifetime()
        {
            var hits = new ExampleRun("press Space; wait 2.1; sing 262; wait 1.1; sing 0; wait 1.8");
            var misses = new ExampleRun("mouse 0 300; press Space; sing 262; wait 0.1; sing 0; wait 9.9; wait 0.1; wait 2");

            Assert.Contains("creep 1 (0.00, 0.00, 12.75), health 0/100", hits.Status(3));
            Assert.Contains("creep 2 (0.00, 0.00, 14.76), health 0/100", hits.Status(3));
            // Both creeps are at health 0 yet still count among the two enemies left.
            Assert.Contains("enemies left 2,", hits.Status(3));
            Assert.Contains("sound not played, children shown", misses.Status(2));
            // The missed projectile was fired 10.0 seconds before status 2 and 10.1 seconds before
            // status 3, so it expires between those times.
            Assert.Contains("sound played, children hidden", misses.Status(3));
            Assert.Equal(0, ExampleRun.Count(misses.Status(4), "projectile"));
        }

        [Fact]
        public void KillingTheWavesBySingingWinsTheGame()
        {
            var run = new ExampleRun("press Space; sing 262; wait 20");

            Assert.Contains("Started wave:1", run.Output);
            // Only one status is printed, after twenty seconds of singing, and by then both waves
            // are killed.
            Assert.Contains("state MainMenu, input Menu, wave -1,", run.Status(1));
            Assert.Contains("played Win", run.Status(1));
        }
    }
}
