// Stand-in for UnityScript's runtime Array (UnityScript.Lang.Array): a growable list of objects.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();

        public int length
        {
            get => items.Count;
            set { if (value < items.Count) items.RemoveRange(value, items.Count - value); else while (items.Count < value) items.Add(null); }
        }

        public void Add(object value) => items.Add(value);
        public object this[int index] => items[index];
    }
}
