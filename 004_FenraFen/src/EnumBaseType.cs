using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace FenraFen
{
    /// <summary>
    /// Base of a class whose static instances act as the values of an enumeration with a key
    /// and a name; each instance made is added to its type's list of values.
    /// </summary>
    public abstract class EnumBaseType<T> where T : EnumBaseType<T>
    {
        private static readonly List<T> _Values = new List<T>();

        public int Key { get; private set; }
        public string Value { get; private set; }

        protected EnumBaseType(int key, string value)
        {
            Key = key;
            Value = value;
            _Values.Add((T)this);
        }

        protected static ReadOnlyCollection<T> GetBaseValues()
        {
            return _Values.AsReadOnly();
        }

        protected static T GetBaseByKey(int key)
        {
            return _Values.FirstOrDefault(t => t.Key == key);
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
