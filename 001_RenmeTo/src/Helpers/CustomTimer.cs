using System;
using System.Threading;
using Xamarin.Forms;

namespace RenmeTo.Helpers
{
    /// <summary>
    /// Runs an action on the main thread every interval between Start and Stop.
    /// </summary>
    public class CustomTimer
    {
        readonly TimeSpan timespan;
        readonly Action callback;
        CancellationTokenSource cancellation;

        public CustomTimer(TimeSpan timespan, Action callback)
        {
            this.timespan = timespan;
            this.callback = callback;
        }

        /// <summary>
        /// A second Start restarts the count instead of running two timers side by side.
        /// </summary>
        public void Start()
        {
            Stop();
            var current = new CancellationTokenSource();
            cancellation = current;
            Device.StartTimer(timespan, () =>
            {
                if (current.IsCancellationRequested)
                    return false;
                callback.Invoke();
                return !current.IsCancellationRequested;
            });
        }

        public void Stop()
        {
            cancellation?.Cancel();
            cancellation = null;
        }
    }
}
