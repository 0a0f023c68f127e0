/*
 * Drives TimerManager directly, without the host, calling Update once per simulated frame. A
 * repeating timer fires again and again until StopTimer removes it, while a one-shot timer fires
 * once and is dropped. A callback may also stop its own timer and add another while Update is
 * running.
 */
using System.Collections.Generic;
using GameCore.Managers;
using Xunit;

namespace Tests
{
    public class TimerTests
    {
        [Fact]
        public void RepeatingTimerCallsBackUntilStoppedAndOneShotIsDropped()
        {
            var timers = new TimerManager();
            var calls = new List<object>();
            void Repeating(object data) => calls.Add(data);
            void Once(object data) => calls.Add(data);
            timers.AddTimer(Repeating, "tick", 0.05f, true);
            timers.AddTimer(Once, "once", 0.05f, false);

            for (int frame = 0; frame < 12; frame++)
                timers.Update();
            // Twelve frames at the stub's 1/60 s are 0.2 s, which is four 0.05 s intervals, so
            // there are four ticks. The one-shot timer fires once.
            Assert.Equal(4, calls.FindAll(data => (string) data == "tick").Count);
            Assert.Single(calls.FindAll(data => (string) data == "once"));

            timers.StopTimer(Repeating);
            calls.Clear();
            for (int frame = 0; frame < 12; frame++)
                timers.Update();
            Assert.Empty(calls);
        }

        [Fact]
        public void CallbackMayStopItselfAndStartAnother()
        {
            var timers = new TimerManager();
            var calls = new List<string>();
            void Second(object data) => calls.Add("second");
            void First(object data)
            {
                calls.Add("first");
                timers.StopTimer(First);
                timers.AddTimer(Second, null, 0.01f, false);
            }
            timers.AddTimer(First, null, 0.01f, true);

            for (int frame = 0; frame < 5; frame++)
                timers.Update();
            // First stops its own repeating timer inside its callback, so it runs only once. The
            // Second timer it adds then runs once on a later Update.
            Assert.Equal(new[] { "first", "second" }, calls);
        }
    }
}
