using RestSharp;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;

namespace POS
{
    [GeneratedCode("simple-json", "1.0.0")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class JsonObject : IDictionary<string, object>, ICollection<KeyValuePair<string, object>>, IEnumerable<KeyValuePair<string, object>>, System.Collections.IEnumerable
    {
        private readonly Dictionary<string, object> _members;

        public ICollection<string> Keys
        {
            get => _members.Keys;
        }

        public ICollection<object> Values
        {
            get => _members.Values;
        }

        public int Count
        {
            get => _members.Count;
        }

        public bool IsReadOnly
        {
            get => false;
        }

        public object this[string key]
        {
            get => _members[key];
            set => _members[key] = value;
        }

        public object this[int index]
        {
            get => GetAtIndex(_members, index);
        }

        public JsonObject() => _members = new Dictionary<string, object>();

        public JsonObject(IEqualityComparer<string> comparer) => _members = new Dictionary<string, object>(comparer);

        internal static object GetAtIndex(IDictionary<string, object> obj, int index)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");
            if (index >= obj.Count)
                throw new ArgumentOutOfRangeException("index");
            int position = 0;
            foreach (KeyValuePair<string, object> keyValuePair in obj)
            {
                if (position++ == index)
                    return keyValuePair.Value;
            }
            return null;
        }

        public void Add(string key, object value) => _members.Add(key, value);

        public bool ContainsKey(string key) => _members.ContainsKey(key);

        public bool Remove(string key) => _members.Remove(key);

        public bool TryGetValue(string key, out object value) => _members.TryGetValue(key, out value);

        public void Add(KeyValuePair<string, object> item) => _members.Add(item.Key, item.Value);

        public void Clear() => _members.Clear();

        public bool Contains(KeyValuePair<string, object> item) => _members.ContainsKey(item.Key) && Equals(_members[item.Key], item.Value);

        public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex)
        {
            if (array == null)
                throw new ArgumentNullException("array");
            int remaining = this.Count;
            foreach (KeyValuePair<string, object> keyValuePair in this)
            {
                array[arrayIndex++] = keyValuePair;
                if (--remaining <= 0)
                    break;
            }
        }

        public bool Remove(KeyValuePair<string, object> item) => _members.Remove(item.Key);

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _members.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _members.GetEnumerator();

        public override string ToString() => SimpleJson.SerializeObject(this);
    }
}
