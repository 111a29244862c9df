using System;
using System.Collections.Generic;

public static class TryGetKey
{
    /// <summary>
    /// Reverse lookup by linear scan: returns the key of the first matching value in enumeration
    /// order, so with duplicate values which key comes back is not fixed.
    /// </summary>
    public static bool tryGetKey<K, V>(this IDictionary<K, V> instance, V value, out K key)
    {
        var iter = instance.GetEnumerator();
        while (iter.MoveNext())
        {
            V outValue = iter.Current.Value;
            // Compared with the default equality comparer, so a null stored value does not throw.
            if (EqualityComparer<V>.Default.Equals(outValue, value))
            {
                key = iter.Current.Key;
                return true;
            }
        }
        // On no match the key is default(K), null for reference types, and the result is false.
        key = default(K); 
        return false;
    }
}
