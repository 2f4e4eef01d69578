using System;
using System.Collections;

namespace Analog {
	namespace Data {
		////////////////////////////////////////////////////////////////////
		//
		// History
		//
		// class to store values in
		//
		public class History : IEnumerable {
			/// <summary>
			/// Queue is first-in, first-out, so stored values come back in arrival order.
			/// </summary>
			Queue inBuffer;

			IEnumerator pastEnum;
			object mostRecent;
			/// <summary>
			/// pastIndex, oldIndex and present are separate counters, so stepping through the past
			/// keeps its own position.
			/// </summary>
			int pastIndex, oldIndex, present;
			bool movedInPast;

			int _size;
			bool _cyclical;
			bool _infinite;
			bool _hasBackPast;
			bool _hasForwardPast;
			bool _pastMode;

			public History() {
				// Without a size the history keeps every value.
				inBuffer = new Queue();
				_infinite = true;
			}

			/// <summary>
			/// size bounds how many values are kept, and cyclical is stored alongside it.
			/// </summary>
			public History(int size, bool cyclical) {
				inBuffer = new Queue(size);
				_size = size;
				_cyclical = cyclical;
			}

			public void Update(object UIvalue) {
				// A new value is the present: the walk through the past starts again from it.
				PushInBuffer(UIvalue);
				mostRecent = UIvalue;
				present = inBuffer.Count - 1;
				pastIndex = present;
				oldIndex = present;
				movedInPast = false;
				_pastMode = false;
				_hasBackPast = present > 0;
				_hasForwardPast = false;
			}

			void PushInBuffer(object UIvalue) {
				// A full buffer drops its oldest value when cyclical, else keeps what it has.
				if (!_infinite && inBuffer.Count >= _size) {
					if (!_cyclical)
						return;
					inBuffer.Dequeue();
				}
				inBuffer.Enqueue(UIvalue);
			}

			public object MostRecent() {
				return mostRecent;
			}

			public object BackInPast() {
				return BackInPast(1);
			}

			public object BackInPast(int decrement) {
				return BackAndForth(-decrement);
			}

			public object ForwardInPast() {
				return BackAndForth(1);
			}

			object BackAndForth(int xcrement) {
				int count = inBuffer.Count;
				if (count == 0)
					return null;
				oldIndex = pastIndex;
				pastIndex += xcrement;
				// A cyclical history wraps around at both ends, any other stops at the oldest and newest value.
				if (_cyclical)
					pastIndex = ((pastIndex % count) + count) % count;
				else if (pastIndex < 0)
					pastIndex = 0;
				else if (pastIndex > count - 1)
					pastIndex = count - 1;
				movedInPast = pastIndex != oldIndex;
				_pastMode = pastIndex != count - 1;
				_hasBackPast = _cyclical ? count > 1 : pastIndex > 0;
				_hasForwardPast = _cyclical ? count > 1 : pastIndex < count - 1;
				return GetPastValue(pastIndex);
			}

			object GetPastValue(int index) {
				return inBuffer.ToArray()[index];
			}

			public void Flush() {
				inBuffer.Clear();
				mostRecent = null;
				pastIndex = oldIndex = present = 0;
				movedInPast = _pastMode = _hasBackPast = _hasForwardPast = false;
			}

			public object[] GetCollection() {
				return inBuffer.ToArray();
			}

			public object GetBufferClone() {
				return inBuffer.Clone();
			}

			public Type GetInType() {
				return mostRecent == null ? null : mostRecent.GetType();
			}

			/// <summary>
			/// Implementing IEnumerable lets callers use foreach over the stored values.
			/// </summary>
			public System.Collections.IEnumerator GetEnumerator() {
				return inBuffer.GetEnumerator();
			}

			public int Size {
				get {
					return _size;
				}
				set {
					// A smaller size drops the oldest values.
					_size = value;
					while (!_infinite && inBuffer.Count > _size)
						inBuffer.Dequeue();
				}
			}

			public bool Cyclical {
				get {return _cyclical;}
				set {_cyclical = value;}
			}

			public bool Infinite {
				get {
					return _infinite;
				}
				set {
					_infinite = value;
				}
			}

			/// <summary>
			/// These have no setter, so only the class itself changes the flags behind them.
			/// </summary>
			public bool HasBackPast {
				get {return _hasBackPast;}
			}

			public bool HasForwardPast {
				get {return _hasForwardPast;}
			}

			public bool PastMode {
				get {return _pastMode;}
			}
		}
	}
}
