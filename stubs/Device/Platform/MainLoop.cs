// Stand-in of the phone for running the app's shared code on net10.0 (no phone, no emulator): not a rebuilt platform.
// Adapted from shared/reference/headless-forms.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Phone
{
    /// <summary>
    /// A single-threaded "UI thread" loop: a SynchronizationContext whose posts and timers
    /// only run while the owning thread pumps (RunUntilIdle / RunUntil / RunFor).
    /// </summary>
    public sealed class MainLoop : SynchronizationContext
    {
        readonly object _gate = new object();
        readonly Queue<(SendOrPostCallback cb, object state)> _queue = new Queue<(SendOrPostCallback, object)>();
        readonly List<Timer> _timers = new List<Timer>();
        readonly Stopwatch _clock = Stopwatch.StartNew();
        long _timerSeq;

        sealed class Timer { public long Seq; public TimeSpan Due; public TimeSpan Interval; public Func<bool> Callback; }

        public MainLoop() { MainThread = Thread.CurrentThread; }

        public Thread MainThread { get; }
        public bool IsMainThread => Thread.CurrentThread == MainThread;
        public TimeSpan Now => _clock.Elapsed;
        /// <summary>Exceptions thrown by posted work (e.g. async void handlers). Rethrown by the pump unless cleared.</summary>
        public List<Exception> Errors { get; } = new List<Exception>();
        public bool RethrowErrors { get; set; } = true;

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (_gate) { _queue.Enqueue((d, state)); Monitor.PulseAll(_gate); }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsMainThread) { d(state); return; }
            using (var done = new ManualResetEventSlim())
            {
                Exception error = null;
                Post(_ => { try { d(state); } catch (Exception e) { error = e; } finally { done.Set(); } }, null);
                done.Wait();
                if (error != null) throw error;
            }
        }

        public override SynchronizationContext CreateCopy() => this;

        int _asyncVoid;
        /// <summary>async void methods (event handlers, Command(async () => ...)) started and not yet finished.
        /// Non-zero after RunUntilIdle usually means one is parked on a dialog: look at Dialogs.</summary>
        public int PendingAsyncVoid => Volatile.Read(ref _asyncVoid);
        public override void OperationStarted() => Interlocked.Increment(ref _asyncVoid);
        public override void OperationCompleted() => Interlocked.Decrement(ref _asyncVoid);

        public void Post(Action action) => Post(_ => action(), null);

        /// <summary>Repeating timer with Device.StartTimer semantics: runs on the loop, repeats while callback returns true.</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            lock (_gate)
            {
                _timers.Add(new Timer { Seq = _timerSeq++, Due = Now + interval, Interval = interval, Callback = callback });
                Monitor.PulseAll(_gate);
            }
        }

        public int PendingTimers { get { lock (_gate) return _timers.Count; } }
        public int PendingWork { get { lock (_gate) return _queue.Count; } }

        /// <summary>Runs one queued item or one due timer. Returns false if nothing was runnable.</summary>
        public bool RunOne()
        {
            EnsureMainThread();
            SendOrPostCallback cb = null; object state = null; Timer timer = null;
            lock (_gate)
            {
                if (_queue.Count > 0) (cb, state) = _queue.Dequeue();
                else
                {
                    var now = Now;
                    foreach (var t in _timers)
                        if (t.Due <= now && (timer == null || t.Due < timer.Due)) timer = t;
                    if (timer != null) _timers.Remove(timer);
                }
            }
            if (cb == null && timer == null) return false;
            var previous = Current;
            SetSynchronizationContext(this);
            try
            {
                if (cb != null) cb(state);
                else if (timer.Callback())
                {
                    lock (_gate) { timer.Due = Now + timer.Interval; _timers.Add(timer); }
                }
            }
            catch (Exception e) { Errors.Add(e); }
            finally { SetSynchronizationContext(previous); }
            return true;
        }

        /// <summary>
        /// Pumps until the queue is empty, no timer is due within <paramref name="timerHorizon"/>, and nothing
        /// new was posted for <paramref name="quiet"/> (covers background work such as Task.Delay / HTTP that posts back).
        /// </summary>
        public void RunUntilIdle(TimeSpan? quiet = null, TimeSpan? timerHorizon = null, TimeSpan? timeout = null)
        {
            var q = quiet ?? TimeSpan.FromMilliseconds(50);
            var horizon = timerHorizon ?? TimeSpan.FromMilliseconds(250);
            var deadline = Now + (timeout ?? TimeSpan.FromSeconds(30));
            while (true)
            {
                while (RunOne()) { Throw(); if (Now > deadline) throw new TimeoutException("main loop never became idle"); }
                lock (_gate)
                {
                    var wait = q;
                    var next = NextTimerDue();
                    if (next.HasValue && next.Value - Now <= horizon)
                        wait = next.Value - Now > TimeSpan.Zero ? next.Value - Now : TimeSpan.Zero;
                    if (_queue.Count == 0 && wait > TimeSpan.Zero)
                        Monitor.Wait(_gate, wait);
                    if (_queue.Count == 0 && !(NextTimerDue() is TimeSpan n && n - Now <= horizon)) return;
                }
                if (Now > deadline) throw new TimeoutException("main loop never became idle");
            }
        }

        /// <summary>Pumps until condition holds (checked between work items).</summary>
        public void RunUntil(Func<bool> condition, TimeSpan? timeout = null)
        {
            var deadline = Now + (timeout ?? TimeSpan.FromSeconds(10));
            while (!condition())
            {
                if (!RunOne())
                    lock (_gate) { if (_queue.Count == 0) Monitor.Wait(_gate, TimeSpan.FromMilliseconds(5)); }
                Throw();
                if (Now > deadline) throw new TimeoutException("condition not met while pumping the main loop");
            }
        }

        /// <summary>Pumps for a wall-clock duration (lets timers fire).</summary>
        public void RunFor(TimeSpan duration)
        {
            var end = Now + duration;
            while (Now < end)
            {
                if (!RunOne())
                    lock (_gate) { if (_queue.Count == 0) Monitor.Wait(_gate, TimeSpan.FromMilliseconds(2)); }
                Throw();
            }
        }

        TimeSpan? NextTimerDue()
        {
            TimeSpan? next = null;
            foreach (var t in _timers) if (next == null || t.Due < next) next = t.Due;
            return next;
        }

        void Throw()
        {
            if (!RethrowErrors || Errors.Count == 0) return;
            var errors = Errors.ToArray();
            Errors.Clear();
            if (errors.Length == 1) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(errors[0]).Throw();
            throw new AggregateException(errors);
        }

        void EnsureMainThread()
        {
            if (!IsMainThread) throw new InvalidOperationException("the main loop can only be pumped from the thread that created it");
        }
    }
}
