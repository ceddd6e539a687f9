/*
 * Keeps a one-to-one map between keys and values in two dictionaries, one for each direction, so
 * lookups work either way. Every write updates both dictionaries. Add undoes its first insert if
 * the second fails, so a duplicate key or a duplicate value leaves the map unchanged. Enumeration
 * reads only the key-to-value side.
 */
using System.Collections;
using System.Collections.Generic;

namespace JalvaDor.OMS.Common
{
    public class CrossDictionary<K, V> : IEnumerable<KeyValuePair<K, V>>
    {
        private Dictionary<K, V> _keysValues;
        private Dictionary<V, K> _valuesKeys;
        public IEqualityComparer<K> _keyComparer { get; private set; }
        public IEqualityComparer<V> _valueComparer { get; private set; }

        public CrossDictionary()
        {
            _keyComparer = EqualityComparer<K>.Default;
            _valueComparer = EqualityComparer<V>.Default;

            CreateDictionaries();
        }

        public CrossDictionary(IEqualityComparer<K> keyComparer, IEqualityComparer<V> valuesComparer)
        {
            // A null comparer falls back to the type's default equality.
            _keyComparer = keyComparer ?? EqualityComparer<K>.Default;
            _valueComparer = valuesComparer ?? EqualityComparer<V>.Default;

            CreateDictionaries();
        }

        private void CreateDictionaries()
        {
            _keysValues = new Dictionary<K, V>(_keyComparer);
            _valuesKeys = new Dictionary<V, K>(_valueComparer);
        }
        
        public void Add(K key, V value)
        {
            _keysValues.Add(key, value);
            try
            {
                // Throws if the value is already mapped. The catch removes the key just added and
                // rethrows.
                _valuesKeys.Add(value,key);
            }
            catch
            {
                _keysValues.Remove(key);
                throw;
            }
        }

        public V this[K key]
        {
            get
            {
                return _keysValues[key];
            }
            set
            {
                V oldValue;
                // Drops the reverse entry of the old value first. Example: if 1 maps to a, setting
                // this[1] = b removes a→1, then stores 1→b and b→1.
                if (_keysValues.TryGetValue(key, out oldValue))
                    _valuesKeys.Remove(oldValue);
                _keysValues[key] = value;
                _valuesKeys[value] = key;
            }
        }

        /// <summary>
        /// Reverse indexer, mirroring the key indexer. When K and V are the same type, both
        /// indexers have the same signature and calls to them are ambiguous, so Value and Key are
        /// the lookups that still work.
        /// </summary>
        public K this[V v]
        {
            get { return _valuesKeys[v]; }
            set
            {
                K oldKey;
                if (_valuesKeys.TryGetValue(v, out oldKey))
                    _keysValues.Remove(oldKey);
                _valuesKeys[v] = value;
                _keysValues[value] = v;
            }
        }

        public V Value(K key)
        {
            return _keysValues[key];
        }

        public K Key(V value)
        {
            return _valuesKeys[value];
        }

        public bool ContainsKey(K key)
        {
            return _keysValues.ContainsKey(key);
        }

        public bool ContainsValue(V value)
        {
            return _valuesKeys.ContainsKey(value);
        }

        public bool TryGetValue(K key, out V value)
        {
            return _keysValues.TryGetValue(key, out value);
        }

        public bool TryGetKey(V value, out K key)
        {
            return _valuesKeys.TryGetValue(value, out key);
        }

        public IEnumerator<KeyValuePair<K, V>> GetEnumerator()
        {
            return _keysValues.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
