/*
 * Keeps a one-to-one mapping between T1 and T2 items by holding a forward and a reverse dictionary
 * that every mutating member updates together under one lock. Lookups, membership tests, copying
 * and removal can start from either side, and the argument's type picks the overload. Add rejects
 * a pair when either item is already mapped. The indexer setters instead overwrite, first dropping
 * any pairs that would clash with the new one. Both paths keep each T1 paired with at most one T2,
 * and each T2 with at most one T1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentedor.Revit.Collections.Generic
{
    public class Map<T1, T2>
    {
        /// <summary>
        /// Forward lookup from T1 to T2. It holds the same pairs as reverseDictionary, with key and
        /// value swapped.
        /// </summary>
        private readonly Dictionary<T1, T2> dictionary;
        /// <summary>
        /// Reverse lookup from T2 to T1, kept as the mirror of dictionary.
        /// </summary>
        private readonly Dictionary<T2, T1> reverseDictionary;
        /// <summary>
        /// Single lock guarding both dictionaries, so code that takes it sees the two change as one
        /// step.
        /// </summary>
        private readonly object syncObj = new object();

        public Map()
        {
            this.dictionary = new Dictionary<T1, T2>();
            this.reverseDictionary = new Dictionary<T2, T1>();
        }

        public void Add(T1 item1, T2 item2)
        {
            lock (syncObj)
            {
                // Both sides are checked before either Add runs, so a rejected pair leaves both
                // dictionaries unchanged. For example, adding (a, 2) when 2 already maps to b
                // throws and leaves a unmapped.
                if (dictionary.ContainsKey(item1) || reverseDictionary.ContainsKey(item2))
                {
                    throw new InvalidOperationException("Entry already exists");
                }

                dictionary.Add(item1, item2);
                reverseDictionary.Add(item2, item1);
            }
        }

        public void Add(T2 item2, T1 item1)
        {
            // Lets callers pass the pair in either order. The lock is taken inside the overload
            // this forwards to.
            Add(item1, item2);
        }

        public void Clear()
        {
            lock (syncObj)
            {
                dictionary.Clear();
                reverseDictionary.Clear();
            }
        }

        public bool Contains(KeyValuePair<T1, T2> item)
        {
            lock (syncObj)
            {
                // True only when the key is present and mapped to an equal value under the default
                // comparers.
                return dictionary.Contains(item);
            }
        }

        public bool Contains(KeyValuePair<T2, T1> item)
        {
            lock (syncObj)
            {
                return reverseDictionary.Contains(item);
            }
        }

        public bool ContainsKey(T1 key)
        {
            lock (syncObj)
            {
                return dictionary.ContainsKey(key);
            }
        }

        public bool ContainsKey(T2 key)
        {
            lock (syncObj)
            {
                return reverseDictionary.ContainsKey(key);
            }
        }

        public void CopyTo(KeyValuePair<T1, T2>[] array, int arrayIndex)
        {
            lock (syncObj)
            {
                ((ICollection<KeyValuePair<T1, T2>>)dictionary).CopyTo(array, arrayIndex);
            }
        }

        public void CopyTo(KeyValuePair<T2, T1>[] array, int arrayIndex)
        {
            lock (syncObj)
            {
                ((ICollection<KeyValuePair<T2, T1>>)reverseDictionary).CopyTo(array, arrayIndex);
            }
        }

        public int Count
        {
            get
            {
                lock (syncObj)
                {
                    // Reads the forward dictionary alone, since both dictionaries hold the same
                    // number of pairs.
                    return dictionary.Count;
                }
            }
        }

        public bool IsReadOnly
        {
            // Always false, because the map accepts adds, removes and indexer writes.
            get { return false; }
        }

        public bool Remove(T1 key)
        {
            lock (syncObj)
            {
                T2 value;
                // The partner is fetched first because the reverse entry is keyed by it, not by
                // the key passed in.
                if (dictionary.TryGetValue(key, out value))
                {
                    // Returns true only when both entries were removed.
                    return dictionary.Remove(key) && reverseDictionary.Remove(value);
                }

                return false;
            }
        }

        public bool Remove(T2 key)
        {
            lock (syncObj)
            {
                T1 value;
                // Mirror of Remove(T1): fetches the T1 partner so that the forward entry is
                // removed as well.
                if (reverseDictionary.TryGetValue(key, out value))
                {
                    return reverseDictionary.Remove(key) && dictionary.Remove(value);
                }

                return false;
            }
        }

        /// <summary>
        /// Removes the pair from the forward dictionary and, when found, its reverse entry too.
        /// </summary>
        public bool Remove(KeyValuePair<T1, T2> item)
        {
            lock (syncObj)
            {
                // The reverse removal runs only when the forward pair matched both key and value.
                // For example, removing (a, 2) when a maps to 1 changes nothing and returns false.
                return ((ICollection<KeyValuePair<T1, T2>>)dictionary).Remove(item) && reverseDictionary.Remove(item.Value);
            }
        }

        public bool Remove(KeyValuePair<T2, T1> item)
        {
            lock (syncObj)
            {
                // Nothing is removed unless key maps to exactly item.Value; the forward entry then
                // goes too.
                return ((ICollection<KeyValuePair<T2, T1>>)reverseDictionary).Remove(item) && dictionary.Remove(item.Value);
            }
        }

        public T2 this[T1 key]
        {
            get
            {
                lock (syncObj)
                {
                    // Throws KeyNotFoundException when key is unmapped; TryGetValue avoids the
                    // throw.
                    return dictionary[key];
                }
            }
            // Clears any old partner first, e.g. setting a to 2 when a already maps
            // to 1 removes 1 pointing back to a.
            set
            {
                lock (syncObj)
                {
                    T2 oldValue;
                    if (dictionary.TryGetValue(key, out oldValue)) reverseDictionary.Remove(oldValue);
                    T1 oldKey;
                    // If value already belongs to another key, that key's forward entry is dropped
                    // too. For example, setting a to 2 when b maps to 2 removes b, leaving 2
                    // paired only with a.
                    if (reverseDictionary.TryGetValue(value, out oldKey)) dictionary.Remove(oldKey);
                    dictionary[key] = value;
                    reverseDictionary[value] = key;
                }
            }
        }

        public T1 this[T2 key]
        {
            get
            {
                lock (syncObj)
                {
                    // Throws KeyNotFoundException when key is unmapped.
                    return reverseDictionary[key];
                }
            }
            set
            {
                // Mirror of the T1 setter. It drops key's old T1 partner and the T2 that already
                // held value, then stores the new pair both ways.
                lock (syncObj)
                {
                    T1 oldValue;
                    if (reverseDictionary.TryGetValue(key, out oldValue)) dictionary.Remove(oldValue);
                    T2 oldKey;
                    if (dictionary.TryGetValue(value, out oldKey)) reverseDictionary.Remove(oldKey);
                    reverseDictionary[key] = value;
                    dictionary[value] = key;
                }
            }
        }

        public bool TryGetValue(T1 key, out T2 value)
        {
            lock (syncObj)
            {
                // On a miss, returns false and sets value to default(T2).
                return dictionary.TryGetValue(key, out value);
            }
        }

        public bool TryGetValue(T2 key, out T1 value)
        {
            lock (syncObj)
            {
                return reverseDictionary.TryGetValue(key, out value);
            }
        }

        public IEnumerable<T1> Values1
        {
            // The reverse dictionary's values are the T1 items, so Values1 reads from it and
            // Values2 from the forward dictionary.
            get { return reverseDictionary.Values.AsEnumerable(); }
        }

        public IEnumerable<T2> Values2
        {
            get { return dictionary.Values.AsEnumerable(); }
        }
    }
}
