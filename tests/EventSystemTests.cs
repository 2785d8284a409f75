/*
 * Checks that LanrorelEventSystem calls only listeners of the invoked type, in the order they were
 * added, and that a listener may change the list while an event goes out.
 */
using System.Collections.Generic;
using Lanrorel.EventSystem;
using Xunit;

namespace Lanrorel.Tests
{
    public class EventSystemTests
    {
        [Fact]
        public void ListenersRunInOrderAndMayChangeTheListWhileTheyRun()
        {
            var events = new LanrorelEventSystem();
            var heard = new List<string>();
            System.Action<LoseGameEvent> second = e => heard.Add("second");
            System.Action<LoseGameEvent> first = null;
            first = e =>
            {
                heard.Add("first");
                events.RemoveEventListener(first);
                events.AddEventListener<LoseGameEvent>(x => heard.Add("added"));
            };
            events.AddEventListener(first);
            events.AddEventListener(second);
            events.AddEventListener<WaveClearedEvent>(e => heard.Add("other type"));

            events.Invoke(new LoseGameEvent());
            events.Invoke(new LoseGameEvent());

            // On the first Invoke, first removes itself and adds a listener, and second still
            // runs, but the new listener doesn't; the second Invoke runs second, then the added
            // one.
            Assert.Equal(new[] { "first", "second", "second", "added" }, heard);
        }
    }
}
