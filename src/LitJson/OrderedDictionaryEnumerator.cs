/*
 * Adapts a generic enumerator over string-to-JsonData pairs to the non-generic
 * IDictionaryEnumerator interface, forwarding MoveNext and Reset to the wrapped enumerator and
 * reading its current pair for Key, Value and Entry.
 */
using System.Collections;
using System.Collections.Generic;

namespace LitJson
{
    internal class OrderedDictionaryEnumerator : IDictionaryEnumerator, IEnumerator
    {
        IEnumerator<KeyValuePair<string, JsonData>> list_enumerator;

        public OrderedDictionaryEnumerator (IEnumerator<KeyValuePair<string, JsonData>> enumerator) {
            list_enumerator = enumerator;
        }

        public object Current {
            // Returns a boxed DictionaryEntry, so non-generic foreach callers see the key and
            // value together, as with Hashtable enumeration.
            get { return Entry ; }
        }

        public DictionaryEntry Entry {
            get {
                KeyValuePair<string, JsonData> curr = list_enumerator.Current;
                return new DictionaryEntry (curr.Key, curr.Value);
            }
        }

        public object Key {
            get { return list_enumerator.Current.Key; }
        }

        public object Value {
            get { return list_enumerator.Current.Value; }
        }

        public bool MoveNext () {
            return list_enumerator.MoveNext ();
        }

        public void Reset () {
            list_enumerator.Reset ();
        }
    }
}
