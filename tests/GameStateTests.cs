/*
 * Checks the game state machine from two sides. Most tests drive the example process through
 * ExampleRun and match text in the status blocks that each wait prints. The microphone tests
 * instead build GameObjects in this process and raise EnterGameStateEvent directly through
 * LanrorelEventSystem.Instance. Since Status(n) is the block printed by the n-th wait, each wait
 * in a command string marks one checkpoint.
 */
using System;
using System.Threading.Tasks;
using Lanrorel.Core;
using Lanrorel.EventSystem;
using Lanrorel.Utiliy;
using UnityEngine;
using Xunit;

namespace Lanrorel.Tests
{
    /// <summary>
    /// Shares the one in-process engine with CreepTests, so the two never run at once.
    /// </summary>
    [Collection("Engine")]
    public class GameStateTests
    {
        [Fact]
        public void SpaceInTheMainMenuStartsWaveZeroOnce()
        {
            // Status 1 comes before any key, status 2 after the first Space and status 3 after the
            // second.
            var run = new ExampleRun("wait 0.1; press Space; wait 0.1; press Space; wait 0.1");

            Assert.Contains("state MainMenu", run.Status(1));
            Assert.Contains("panels: MainMenu on, HUD off, Pause off", run.Status(1));
            Assert.Contains("recording False", run.Status(1));
            // Both later statuses still read wave 0, so the second Space, pressed while Running,
            // neither restarts nor advances the wave.
            foreach (int n in new[] { 2, 3 })
            {
                Assert.Contains("state Running, input Movement, wave 0,", run.Status(n));
                Assert.Contains("played StartWave", run.Status(n));
                Assert.Contains("panels: MainMenu off, HUD on, Pause off", run.Status(n));
                Assert.Contains("recording True", run.Status(n));
                Assert.Contains("spawners to spawn: 3, 3", run.Status(n));
            }
            // Count matches at line starts across the whole output, so exactly one line beginning
            // Started wave:0 shows the wave started once.
            Assert.Equal(1, ExampleRun.Count(run.Output, "Started wave:0"));
            Assert.DoesNotContain("Started wave:1", run.Output);
        }

        [Fact]
        public void MenuButtonsSetStateInputPanelsAndRecording()
        {
            var run = new ExampleRun("click testChangeToPause; wait 0.02; click testChangeToInGameMenu; wait 0.02; "
                + "click testChangeToCraftingMenu; wait 0.02; click testChangeToGameOver; wait 0.02; "
                + "click testChangeToRunning; wait 0.02; click testChangeToPause; wait 0.02");

            string[] expected =
            {
                "state Paused, input None", "panels: MainMenu off, HUD off, Pause on", "recording False",
                "state InGameMenu, input Menu", "panels: MainMenu off, HUD off, Pause on", "recording False",
                "state CraftingMenu, input Menu", "panels: MainMenu off, HUD off, Pause off", "recording False",
                "state GameOver, input None", "panels: MainMenu off, HUD off, Pause off", "recording False",
                "state Running, input Movement, wave 0", "panels: MainMenu off, HUD on, Pause off", "recording True",
                "state Paused, input None", "panels: MainMenu off, HUD off, Pause on", "recording False"
            };
            for (int i = 0; i < expected.Length; i++)
            {
                // Each status has three expected strings, so i / 3 + 1 picks the status: i = 4
                // gives 4 / 3 + 1 = 2, the block after clicking testChangeToInGameMenu.
                Assert.Contains(expected[i], run.Status(i / 3 + 1));
            }
        }

        [Fact]
        public void ADestroyedMicrophoneInputNoLongerStartsRecording()
        {
            var microphone = new GameObject("Old scene's microphone");
            AudioSource playback = microphone.AddComponent<AudioSource>();
            microphone.AddComponent<MicrophoneInput>();
            // The object is destroyed and Engine.Run(1) steps the engine before the event is
            // raised, so the event meets a MicrophoneInput that is already gone; a null clip shows
            // it started no recording.
            UnityEngine.Object.Destroy(microphone);
            Engine.Run(1);

            LanrorelEventSystem.Instance.Invoke(new EnterGameStateEvent(GameStateTypeEnum.Running));

            Assert.Null(playback.clip);
        }

        [Fact]
        public void EnteringRunningGivesUpOnAMicrophoneThatDeliversNoSamples()
        {
            var microphone = new GameObject("Refused microphone");
            AudioSource playback = microphone.AddComponent<AudioSource>();
            microphone.AddComponent<MicrophoneInput>();
            Microphone.delivers = false;
            try
            {
                // The event runs on a pool thread and gets ten seconds, so a wait for samples that
                // never ends fails the test instead of hanging the run.
                Task entering = Task.Run(() => LanrorelEventSystem.Instance.Invoke(new EnterGameStateEvent(GameStateTypeEnum.Running)));

                Assert.True(entering.Wait(TimeSpan.FromSeconds(10)));
                Assert.True(playback.isPlaying);
            }
            finally
            {
                // Microphone.delivers is static and shared with the other engine tests, so it is
                // restored even when an assertion throws.
                Microphone.delivers = true;
                UnityEngine.Object.Destroy(microphone);
            }
        }

        [Fact]
        public void LanguageChangesAndAnEmptyCodeIsRefused()
        {
            // The last click passes no code, so status 3 must keep de-DE and the output must
            // report the failure.
            var run = new ExampleRun("wait 0.02; click changeLanguageTo de-DE; wait 0.02; click changeLanguageTo; wait 0.02");

            Assert.Contains("language en-US (loaded en-US)", run.Status(1));
            Assert.Contains("language de-DE (loaded de-DE)", run.Status(2));
            Assert.Contains("changeLanguageTo failed", run.Output);
            Assert.Contains("language de-DE (loaded de-DE)", run.Status(3));
        }
    }
}
