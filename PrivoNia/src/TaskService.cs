/*
 * Runs named actions repeatedly at a fixed interval, with one System.Timers.Timer for each running
 * task. A single lazily created TaskService keeps the registered tasks in a list and the live
 * timers in a dictionary keyed by the same id. AddTask only registers a task; its timer is created
 * by Start or StartAll. Stop closes and drops the timer but keeps the task so it can start again,
 * while Delete and DeleteAll drop both. Each tick hands the action to the thread pool through
 * Tick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;

namespace PrivoNia
{
    /// <summary>
    /// Каждые N ms
    /// </summary>
    public class ActionTimeSpan
    {

        public string Id { get; set; }
        public Action ActionToExecute { get; set; }
        public TimeSpan Laps { get; set; }

        public override bool Equals(object obj)
        {
            // Equality is by Id alone, whatever the action or interval; List.Remove in Delete
            // relies on this comparison.
            return Id == ((ActionTimeSpan)obj).Id;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class TaskService
    {
        #region NaT:

        private static TaskService instance;
        /// <summary>
        /// Holds at most one task per id, because AddTask refuses an id that is already present.
        /// </summary>
        private ICollection<ActionTimeSpan> _tasks { get; set; }
        /// <summary>
        /// Timers keyed by task id; an entry exists only from Start until Stop of that task.
        /// </summary>
        private Dictionary<string, Timer> _timer { get; set; }

        public static TaskService Instance
        {
            get
            {
                // Created on first access and reused afterwards; with a private constructor this
                // is the only way to get an instance.
                instance = instance == null ? new TaskService() : instance;
                return instance;
            }
        }

        #endregion NaT;

        private TaskService()
        {
            _tasks = new List<ActionTimeSpan>();
            _timer = new Dictionary<string, Timer>();
        }

        public bool AddTask(string id, Action action, TimeSpan time)
        {
            // An id that is already registered returns false and leaves the existing action and
            // interval unchanged.
            if (_tasks.FirstOrDefault(t => t.Id == id) == null)
            {
                _tasks.Add(new ActionTimeSpan {
                    Id = id,
                    ActionToExecute = action,
                    Laps = time
                });

                return true;
            }

            return false;
        }

        public void StartAll()
        {
            // Stopping first disposes every current timer, so each task then gets one fresh timer
            // rather than a second one beside the old.
            StopAll();

            foreach (var e in _tasks)
            {
                Start(e.Id);
            }
        }

        public void StopAll()
        {
            foreach (var e in _tasks)
            {
                Stop(e.Id);
            }
        }

        public void DeleteAll()
        {
            StopAll();
            _tasks.Clear();
            _timer.Clear();
        }

        public bool Start(string id)
        {
            // Stop removes any existing timer for this id, so calling Start twice restarts the
            // task instead of running it twice.
            Stop(id);
            ActionTimeSpan ts = null;

            ts = _tasks.FirstOrDefault(t => t.Id == id);

            if (ts != null)
            {
                if (!_timer.ContainsKey(id))
                {
                    Timer timer = new Timer();

                    timer.BeginInit();
                    {
                        // Truncates to whole milliseconds, so 1.5 ms becomes 1. A span under 1 ms
                        // becomes 0, which Timer rejects with an ArgumentException.
                        timer.Interval = (int)ts.Laps.TotalMilliseconds;
                        // Each tick reads ActionToExecute from the captured task object and passes
                        // it to Tick, so the timer thread does not wait for the action to finish.
                        timer.Elapsed += delegate (object e, ElapsedEventArgs a) { Tick(ts.ActionToExecute); };
                    }
                    timer.EndInit();

                    timer.Start();
                    _timer.Add(ts.Id, timer);
                }
                else
                {
                    Edit(id, ts.Laps);
                    _timer.First(timer => timer.Key == ts.Id).Value.Start();
                }
            }
            else { return false; }

            return true;
        }

        /// <summary>
        /// The stored interval is updated even when no timer exists, so the next Start uses it;
        /// false is returned only for an unknown id.
        /// </summary>
        public bool Edit(string id, TimeSpan timespan)
        {
            ActionTimeSpan ts = null;

            ts = _tasks.FirstOrDefault(t => t.Id == id);

            if (ts != null)
            {
                ts.Laps = timespan;

                if (_timer.ContainsKey(id))
                {
                    Timer existingTimer = _timer.First(timer => timer.Key == ts.Id).Value;
                    // The running state is saved before the interval changes and restored
                    // afterwards, so Edit never starts a stopped timer.
                    bool wasEnabled = existingTimer.Enabled;
                    existingTimer.BeginInit();
                    existingTimer.Interval = (int)ts.Laps.TotalMilliseconds;
                    existingTimer.EndInit();
                    if (wasEnabled) { existingTimer.Start(); }
                }
            }
            else { return false; }

            return true;
        }

        /// <summary>
        /// Returns true for any registered id, whether it was running or not.
        /// </summary>
        public bool Stop(string id)
        {
            ActionTimeSpan ts = null;

            ts = _tasks.FirstOrDefault(t => t.Id == id);
            
            if (ts != null)
            {
                if (_timer.ContainsKey(id))
                {
                    Timer existingTimer = _timer.First(timer => timer.Key == ts.Id).Value;
                    existingTimer.Stop();
                    // Close releases the timer, so it is dropped from the dictionary and a later
                    // Start builds a new one.
                    existingTimer.Close();
                    _timer.Remove(id);
                }
            }
            else { return false; }

            return true;
        }

        public bool Delete(string id)
        {
            ActionTimeSpan ats = null;

            ats = _tasks.FirstOrDefault(t => t.Id == id);

            // For an unknown id Stop finds nothing and changes nothing.
            Stop(id);

            if (ats != null)
            {
                if (_timer.ContainsKey(id))
                { _timer.Remove(id); }
                _tasks.Remove(ats);
            }
            else { return false; }

            return true;
        }

        /// <summary>
        /// Being async void lets the timer handler return at once. Awaiting inside the try catches
        /// exceptions from the action and writes them to debug output instead of letting them
        /// escape on the thread pool.
        /// </summary>
        private async void Tick(Action action)
        {
            try
            {
                await Task.Run(() => action.Invoke());
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }
    }
}
