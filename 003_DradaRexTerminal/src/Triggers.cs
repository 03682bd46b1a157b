/*
 * Runs actions repeatedly on one shared 250 ms dispatcher timer, each action a fixed number of
 * times with its own minimum gap between runs. Add starts the timer on first use and activates the
 * trigger. Each tick then fires the triggers that are due and drops the ones that are finished or
 * were passed to Remove.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace DradaRex.Terminal
{
	internal static class Triggers
	{
		public static void Add(Trigger operation)
		{
			if (_timer == null)
			{
				_timer = new DispatcherTimer();
				// Due times are checked only on ticks, so firing rounds up to the tick grid: a 600
				// ms trigger fires at 750 ms if ticks fall at 250, 500 and 750 ms after Activate.
				_timer.Interval = new TimeSpan(0, 0, 0, 0, 250);
				_timer.Tick += Timer_Tick;
				_timer.Start();				
			}
			lock (_activeOperations)
			{
				_activeOperations.Add(operation);
				operation.Activate();
			}
		}

		public static void Add(int interval, int maxFireNumber, Action action)
		{
			Add(new Trigger(interval, maxFireNumber, action));
		}

		public static void Remove(Trigger operation)
		{
			lock (_activeOperations)
			{
				// Remove only marks the trigger. It is not fired during the next tick and leaves
				// the list at the end of that tick.
				if (_activeOperations.Contains(operation))
					_inactiveOperations.Add(operation);
			}
		}

		/// <summary>
		/// The loop runs over a copy of the list, so an action may add a trigger; removed and
		/// finished triggers are collected first and dropped after the loop.
		/// </summary>
		private static void Timer_Tick(object sender, EventArgs e)
		{
			lock (_activeOperations)
			{
				foreach (var op in _activeOperations.ToArray())
				{
					if (op.IsActive && !_inactiveOperations.Contains(op))
						op.CheckAndFire();

					if (op.Enabled && !op.IsActive)
						_inactiveOperations.Add(op);
				}
				if (_inactiveOperations.Count > 0)
				{
					foreach (var op in _inactiveOperations)
						_activeOperations.Remove(op);
					_inactiveOperations.Clear();
				}
			}
		}

		private static List<Trigger> _activeOperations = new List<Trigger>();
		private static List<Trigger> _inactiveOperations = new List<Trigger>();
		private static DispatcherTimer _timer;
	}

	internal class Trigger
	{
		public Trigger(int interval, int maxFireNumber, Action action)
		{
			_interval = interval;
			_maxFireNumber = maxFireNumber;
			_action = action;
		}

		public bool IsActive
		{
			// With maxFireNumber 3 the action runs three times, after which IsActive is false and
			// the next tick removes the trigger.
			get { return _enabled && _fireCount < _maxFireNumber; }
		}

		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		public void Activate()
		{
			_enabled = true;
			_fireCount = 0;
			_lastInvoke = DateTime.UtcNow;
		}

		public void CheckAndFire()
		{
			if (!IsActive) return;
			var now = DateTime.UtcNow;
			if ((now - _lastInvoke).TotalMilliseconds >= _interval)
			{
				try
				{
					// An action that throws is swallowed but still counts as a fire and restarts
					// the interval.
					_action.Invoke();
				}
				catch(Exception){}
				_lastInvoke = now;
				++_fireCount;
			}
		}
		
		private bool _enabled;
		private int _interval;
		private int _fireCount;
		private int _maxFireNumber;
		private DateTime _lastInvoke;
		private Action _action;
	}
}
