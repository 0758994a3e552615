// Stand-in for the Boo runtime (Boo.Lang): the bases of the generator classes the Boo and
// UnityScript compilers make for each coroutine, and the callable interface. A generator's
// enumerator is a state machine: MoveNext switches on _state (0 at the start), and Yield /
// YieldDefault record the next state and the value handed to the engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
	public abstract class GenericGenerator<T> : IEnumerable<T>
	{
		public abstract IEnumerator<T> GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
	{
		protected T _current;
		protected int _state;

		public T Current { get { return _current; } }
		object IEnumerator.Current { get { return _current; } }

		public abstract bool MoveNext();

		// A generator runs once; it cannot be rewound.
		public void Reset() { throw new NotSupportedException("A generator cannot be reset."); }
		public void Dispose() { }

		// `yield value`: go on at state next time.
		protected bool Yield(int state, T value)
		{
			_state = state;
			_current = value;
			return true;
		}

		// `yield` with no value (null to the engine: wait one frame).
		protected bool YieldDefault(int state)
		{
			_state = state;
			_current = default(T);
			return true;
		}
	}

	// A callable value (a Boo/UnityScript function reference).
	public interface ICallable
	{
		object Call(object[] args);
	}
}
