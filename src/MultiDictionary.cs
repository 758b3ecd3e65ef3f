/*
 * Maps each key to a list of values, keeping keys sorted by the default comparer or a supplied
 * one. Add appends to the key's list and creates the list on first use.
 */
using System.Collections.Generic;

public class MultiDictionary<Key, Value>
{
    SortedDictionary<Key, List<Value>> dic_;

    public MultiDictionary()
    {
        dic_ = new SortedDictionary<Key, List<Value>>();
    }

    public MultiDictionary(IComparer<Key> comparer)
    {
        dic_ = new SortedDictionary<Key, List<Value>>(comparer);
    }

    public void Add(Key key, Value value)
    {
        List<Value> list = null;

        if (dic_.TryGetValue(key, out list))
        {
            list.Add(value);
        }
        else
        {
            list = new List<Value>();
            list.Add(value);
            dic_.Add(key, list);
        }
    }

    public bool ContainsKey(Key key)
    {
        return dic_.ContainsKey(key);
    }

    /// <summary>
    /// Reading an absent key stores a new empty list under it, so ContainsKey and keys report that
    /// key afterwards.
    /// </summary>
    public List<Value> this[Key key]
    {
        get
        {
            List<Value> list = null;
            if (!dic_.TryGetValue(key, out list))
            {
                list = new List<Value>();
                dic_.Add(key, list);
            }

            return list;
        }
    }

    public IEnumerable<Key> keys
    {
        get { return dic_.Keys; }
    }
}
