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

			public History() {}

			/// <summary>
			/// size bounds how many values are kept, and cyclical is stored alongside it.
			/// </summary>
			public History(int size, bool cyclical) {}

			public void Update(object UIvalue) {
			}

			void PushInBuffer(object UIvalue) {
			}

			public object MostRecent() {
				return null;
			}

			public object BackInPast() {
				return null;
			}

			public object BackInPast(int decrement) {
				return null;
			}

			public object ForwardInPast() {
				return null;
			}

			object BackAndForth(int xcrement) {
				return null;
			}

			object GetPastValue(int index) {
				return null;
			}

			public void Flush() {
			}

			public object[] GetCollection() {
				return null;
			}

			public object GetBufferClone() {
				return null;
			}

			public Type GetInType() {
				return null;
			}

			/// <summary>
			/// Implementing IEnumerable lets callers use foreach over the stored values.
			/// </summary>
			public System.Collections.IEnumerator GetEnumerator() {
				return null;
			}

			public int Size {
				get {
					return 0;
				}
				set {
				}
			}

			public bool Cyclical {
				get {return false;}
				set {}
			}

			public bool Infinite {
				get {
					return false;
				}
				set {
				}
			}

			/// <summary>
			/// These have no setter, so only the class itself changes the flags behind them.
			/// </summary>
			public bool HasBackPast {
				get {return false;}
			}

			public bool HasForwardPast {
				get {return false;}
			}

			public bool PastMode {
				get {return false;}
			}
		}
	}
}
