/*
 * Two-level dictionary whose indexer creates and stores an empty inner dictionary for any missing
 * outer key, so a read can add an entry.
 */
using System.Collections.Generic;

public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
	public Dictionary<T2, T3> this[T1 key]
	{
		get
		{
			if (!base.ContainsKey(key))
			{
				Add(key, new Dictionary<T2, T3>());
			}
			TryGetValue(key, out Dictionary<T2, T3> value);
			return value;
		}
	}

	/// <summary>
	/// Never adds anything; it returns false when the outer key is missing.
	/// </summary>
	public bool ContainsKey(T1 key1, T2 key2)
	{
		TryGetValue(key1, out Dictionary<T2, T3> value);
		return value != null && value.ContainsKey(key2);
	}
}
