/*
 * Runs the example with axis and mouse commands, optionally in gamepad mode. It then checks the
 * player position, facing and camera positions that each wait prints.
 */
using Xunit;

namespace Lanrorel.Tests
{
    public class PlayerTests
    {
        [Fact]
        public void KeyboardMovesAndMouseTurnsThePlayer()
        {
            var run = new ExampleRun("axis Horizontal 1; wait 1; axis Vertical -1; wait 1; axis Horizontal 0; axis Vertical 0; wait 0.02; "
                + "mouse 700 300; wait 0.02; mouse 400 5000; wait 0.02");

            Assert.Contains("player (6.00, 0.00, -3.00)", run.Status(1));
            Assert.Contains("walking True", run.Status(1));
            // During the second second both axes are held, and the player moves by (4.24, 0,
            // -4.24), which has a length of about 6.
            Assert.Contains("player (10.24, 0.00, -7.24)", run.Status(2));
            Assert.Contains("walking False", run.Status(3));
            Assert.Contains("facing (0.92, 0.00, 0.38)", run.Status(4));
            Assert.Contains("facing (0.92, 0.00, 0.38)", run.Status(5));
        }

        [Fact]
        public void GamepadMovesAndTurnsThePlayer()
        {
            var run = new ExampleRun("axis Horizontal1 1; axis Mouse X 1; wait 1; axis Horizontal1 0; axis Mouse X 0; axis Mouse Y -1; wait 0.1; "
                + "axis Mouse Y 0; wait 0.1", "gamepad");

            // In gamepad mode, Mouse X at 1 turns the player to face +x and Mouse Y at -1 turns it
            // to face -z, while the position reached in the first second stays put.
            Assert.Contains("player (6.00, 0.00, -3.00) facing (1.00, 0.00, 0.00)", run.Status(1));
            Assert.Contains("player (6.00, 0.00, -3.00) facing (-0.00, 0.00, -1.00)", run.Status(2));
            Assert.Contains("facing (-0.00, 0.00, -1.00)", run.Status(3));
        }

        [Fact]
        public void MainCameraTrailsAndSettlesWhileTheZoomCameraKeepsItsOffset()
        {
            var run = new ExampleRun("axis Horizontal 1; wait 1; axis Horizontal 0; wait 3");

            // The zoom camera sits at the player plus (0, 5, -5) at once, while the main camera
            // still trails at x 4.93 and reaches the player's x of 6 three seconds later.
            Assert.Contains("cameras: main (4.93, 10.00, -7.00), zoom (6.00, 5.00, -8.00)", run.Status(1));
            Assert.Contains("cameras: main (6.00, 10.00, -7.00), zoom (6.00, 5.00, -8.00)", run.Status(2));
        }
    }
}
