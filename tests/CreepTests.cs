/*
 * Checks the example scene's creep waves end to end. Most tests build an ExampleRun from a
 * semicolon-separated script of key presses, axis values, clicks, sung tones and waits, then match
 * substrings of its status text. The numbers passed to Status line up with the script's waits. The
 * last test instead runs the engine frame by frame and damages a creep directly.
 */
using Lanrorel.Creeps;
using UnityEngine;
using Xunit;

namespace Lanrorel.Tests
{
    /// <summary>
    /// The tests share the engine's static scene state, and xUnit runs the tests of one collection
    /// one at a time, so runs don't interleave.
    /// </summary>
    [Collection("Engine")]
    public class CreepTests
    {
        [Fact]
        public void SpawnersBringOutTheWaveOnePerIntervalOnlyWhileRunning()
        {
            var run = new ExampleRun("press Space; wait 2.1; wait 2; wait 2; wait 2");
            var paused = new ExampleRun("press Space; wait 2.1; click testChangeToPause; wait 4");

            // The counts rise by two per wait and stop at six, when status 3 shows both spawners
            // with none left; the paused run stays at two, with two left on each.
            int[] creeps = { 2, 4, 6, 6 };
            for (int n = 1; n <= 4; n++)
            {
                Assert.Equal(creeps[n - 1], ExampleRun.Count(run.Status(n), "creep "));
                // The trailing comma keeps "enemies left 2" from also matching "enemies left 20".
                Assert.Contains("enemies left " + creeps[n - 1] + ",", run.Status(n));
            }
            Assert.Contains("spawners to spawn: 0, 0", run.Status(3));
            Assert.Equal(2, ExampleRun.Count(paused.Status(2), "creep "));
            Assert.Contains("spawners to spawn: 2, 2", paused.Status(2));
        }

        [Fact]
        public void CreepsHitTheMicrophoneOncePerCooldownAndLoseTheGame()
        {
            var run = new ExampleRun("axis Horizontal 1; wait 3; axis Horizontal 0; press Space; wait 6.5; wait 0.2; wait 0.5; wait 0.5; wait 3");

            Assert.Contains("microphone health 100/100", run.Status(2));
            Assert.Contains("microphone health 75/100", run.Status(3));
            // No second hit lands within the 0.2-second step, but one does within the next half
            // second, taking 25 more.
            Assert.Contains("microphone health 75/100", run.Status(4));
            Assert.Contains("microphone health 50/100", run.Status(5));
            Assert.Contains("state MainMenu, input Menu, wave -1,", run.Status(6));
            Assert.Contains("played Lose", run.Status(6));
        }

        [Fact]
        public void CreepsChaseAndHitThePlayerThenGoBackToTheMicrophone()
        {
            var run = new ExampleRun("press Space; wait 8; wait 6");

            Assert.Contains("health 75/100", run.Status(1));
            Assert.Contains("creep 1 (0.00, 0.00, -2.79), health 100/100, bar 1.00, attack on, played Attack", run.Status(1));
            Assert.Contains("health 0/100, walking", run.Status(2));
            Assert.Contains("creep 1 (0.00, 0.00, 0.00)", run.Status(2));
        }

        [Fact]
        public void HitCreepsShowTheirHealthDieAndComeBackFromThePool()
        {
            var run = new ExampleRun("press Space; wait 2.1; sing 220; wait 1.5; sing 0; wait 1; wait 1.6; wait 0.5");

            // The bar follows health over 100, so 45 gives 0.45.
            Assert.Contains("creep 1 (0.00, 0.00, 12.61), health 45/100, bar 0.45, attack on", run.Status(2));
            Assert.Contains("creep 1 (0.00, 0.00, 10.30), health 0/100, bar hidden, attack off, played Die", run.Status(3));
            Assert.Contains("enemies left 3,", run.Status(3));
            Assert.Contains("creep 1 (0.00, 0.00, 17.44), health 100/100, bar 1.00, attack on", run.Status(4));
            // The respawned creep goes from z 17.44 to 15.69, which is 1.75 in half a second.
            Assert.Contains("creep 1 (0.00, 0.00, 15.69)", run.Status(5));
        }

        [Fact]
        public void KnockBackDamagesAndTheCreepWalksOn()
        {
            new Example.Scene(false);
            Input.PressKey(KeyCode.Space);
            // 105 frames of 0.02 s make 2.1 s, the first wait the scripted tests use.
            Engine.Run(105);
            Creep creep = Object.FindObjectsOfType<Creep>()[0];
            Vector3 hit = creep.transform.position;

            creep.TakeDamage(30, Vector3.forward, 5f, 1f);
            Engine.Run(10);

            Assert.Equal(70, creep.GetComponent<Health>().currentHealth);
            Assert.Equal(0.7f, creep.GetComponent<Healthbar>().healthInstance.GetComponent<UnityEngine.UI.Image>().fillAmount);
            Assert.True(creep.transform.position.z < hit.z - 0.5f);
        }
    }
}
