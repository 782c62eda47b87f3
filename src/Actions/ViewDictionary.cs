/*
 * Single shared int-keyed store of LogItem values that also keeps a running text with one line per
 * key, taken from value.ToString(true) when the key is first added. Instance() creates the one
 * object on first call. Add(int, LogItem) is the only path that appends text: the indexer setter
 * and Add(KeyValuePair) reach it for new keys. Replacing an existing key and both Remove overloads
 * leave the text as it is. Negative keys are ignored, and reads of missing keys give LogItem.Empty
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SysAdminViewer.Actions {
	internal sealed class ViewDictionary: IDictionary<int, LogItem> {
		/// <summary>
		/// Held for the life of the process once Instance() creates it.
		/// </summary>
		private static ViewDictionary _viewInstance;

		/// <summary>
		/// Lines appear in the order in which keys were first added.
		/// </summary>
		private readonly StringBuilder _fullString;

		private readonly Dictionary<int, LogItem> _items;
		/*---------------------------------------------------------------------------------*/
		public string FullString {
			get {
				if (_fullString != null) {
					return _fullString.ToString();
				}
				return string.Empty;
			}
		}
		/*---------------------------------------------------------------------------------*/
		private ViewDictionary() {
			if (_items == null) {
				_items = new Dictionary<int, LogItem>();
			} else {
				_items.Clear();
			}
			if (_fullString == null) {
				_fullString = new StringBuilder();
			} else {
				_fullString.Length = 0;
			}
		}
		/*---------------------------------------------------------------------------------*/
		internal static ViewDictionary Instance() {
			// Later calls return the same object, so every caller shares its items and text.
			if (_viewInstance == null) {
				_viewInstance = new ViewDictionary();
			}
			return _viewInstance;
		}
		/*---------------------------------------------------------------------------------*/
		public void Add(int key, LogItem value) {
			if (_items == null) {
				throw new SysAdminException(ExceptionType.Common);
			}

			// Negative keys are dropped silently, with no exception.
			if (key < 0) return;

			// Only the value changes here: Add(3, a) then Add(3, b) stores b, but FullString still
			// holds the line made from a.
			if (_items.ContainsKey(key)) {
				_items[key] = value;
			} else {
				_items.Add(key, value);
				_fullString.AppendLine(value.ToString(true));
			}
		}
		/*---------------------------------------------------------------------------------*/
		public bool ContainsKey(int key) {
			return _items != null && _items.ContainsKey(key);
		}
		/*---------------------------------------------------------------------------------*/
		public ICollection<int> Keys {
			get {
				try {
					if (_items != null) {
						return _items.Keys;
					}
				} catch (StackOverflowException) {
				}
				return null;
			}
		}
		/*---------------------------------------------------------------------------------*/
		public bool Remove(int key) {
			// Only the entry is removed; its line stays in FullString.
			return ContainsKey(key) && (_items.ContainsKey(key) && _items.Remove(key));
		}
		/*---------------------------------------------------------------------------------*/
		public bool TryGetValue(int key, out LogItem value) {
			bool res = false;
			// On a false result, value is LogItem.Empty after Clear: this happens for a negative
			// key, an empty store or a missing key.
			value = LogItem.Empty;
			value.Clear();
			if (key >= 0 && Count > 0 && _items.ContainsKey(key)) {
				value = _items[key];
				res = true;
			}
			return res;
		}
		/*---------------------------------------------------------------------------------*/
		public ICollection<LogItem> Values {
			get {
				if (_items.Values != null) {
					return _items.Values;
				}
				return null;
			}
		}
		/*---------------------------------------------------------------------------------*/
		public LogItem this[int key] {
			get {
				// A missing key gives LogItem.Empty rather than KeyNotFoundException.
				if (Count > 0) {
					if (ContainsKey(key)) {
						return _items[key];
					}
					return LogItem.Empty;
				}
				return LogItem.Empty;
			}
			set {
				if (ContainsKey(key)) {
					_items[key] = value;
				} else {
					// New keys go through Add, so a negative key is ignored and a text line is
					// appended.
					Add(key, value);
				}
			}
		}
		/*---------------------------------------------------------------------------------*/
		public void Add(KeyValuePair<int, LogItem> item) {
			if (item.Key < 0) return;
			// A pair whose value equals LogItem.Empty is skipped, a check Add(int, LogItem) does
			// not make.
			if (item.Value == LogItem.Empty) return;

			Add(item.Key, item.Value);

		}
		/*---------------------------------------------------------------------------------*/
		public void Clear() {
			if (_items.Count > 0) {
				_items.Clear();
			}
			if (_fullString != null) {
				_fullString.Length = 0;
			}
		}
		/*---------------------------------------------------------------------------------*/
		public bool Contains(KeyValuePair<int, LogItem> item) {
			if (item.Key < 0) return false;
			// Only the key is compared; the stored value may differ from item.Value and this still
			// returns true.
			if (item.Value == LogItem.Empty) return false;

			return _items.ContainsKey(item.Key);
		}
		/*---------------------------------------------------------------------------------*/
		public void CopyTo(KeyValuePair<int, LogItem>[] array, int arrayIndex) {
			if (_items == null) return;
			
			if (array == null) {
				throw new ArgumentNullException("array");
			}
			// The whole store must fit after arrayIndex: with an array of length 10 and 4 items,
			// arrayIndex may be 0 to 6.
			if (arrayIndex > array.Length - _items.Count || arrayIndex < 0) {
				throw new ArgumentOutOfRangeException("arrayIndex");
			}

			foreach (KeyValuePair<int, LogItem> pair in _items) {
				array[arrayIndex] = pair;
				// checked makes an overflow throw OverflowException instead of wrapping to a
				// negative index.
				arrayIndex = checked(arrayIndex + 1);
			}
		}
		/*---------------------------------------------------------------------------------*/
		public int Count {
			get {
				if (_items != null) {
					return _items.Count;
				}
				return 0;
			}
		}
		/*---------------------------------------------------------------------------------*/
		public bool IsReadOnly {
			get { return false; }
		}
		/*---------------------------------------------------------------------------------*/
		public bool Remove(KeyValuePair<int, LogItem> item) {
			if (item.Key < 0) return false;
			if (item.Value == LogItem.Empty) return false;

			return _items.ContainsKey(item.Key) && _items.Remove(item.Key);
		}
		/*---------------------------------------------------------------------------------*/
		public IEnumerator<KeyValuePair<int, LogItem>> GetEnumerator() {
			if (Count > 0) {
				// Builds a snapshot list, so changing the store while enumerating does not
				// invalidate the enumerator.
				List<KeyValuePair<int, LogItem>> obList = new List<KeyValuePair<int, LogItem>>(_items.Count);

				foreach (int key in _items.Keys) {
					if (_items.ContainsKey(key)) {
						obList.Add(new KeyValuePair<int, LogItem>(key, this[key]));
					}
				}

				obList.TrimExcess();

				return obList.GetEnumerator();
			}
			// An empty store gives an enumerator over an empty list, never null.
			return new List<KeyValuePair<int, LogItem>>(0).GetEnumerator();
		}
		/*---------------------------------------------------------------------------------*/
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
	}
}
