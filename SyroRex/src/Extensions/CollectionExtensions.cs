using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SyroRex.Delegates;

namespace SyroRex.Extensions
{
    /// <summary>
    /// List helpers. A null source counts as empty. FirstOrDefault, LastOrDefault and Distinct take a
    /// List or an array, so they win over the System.Linq versions where both are in scope.
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>A new list sorted by key1, then by key2; each key ascending when its flag is true.</summary>
        public static List<T> OrderBy<T, TKey1, TKey2>(this IEnumerable<T> source, XFunc<TKey1, T> keySelector1, bool asc1,
            XFunc<TKey2, T> keySelector2, bool asc2 = true)
        {
            if (source == null)
                return new List<T>();
            Func<T, TKey1> key1 = m => keySelector1(m);
            Func<T, TKey2> key2 = m => keySelector2(m);
            var ordered = asc1 ? Enumerable.OrderBy(source, key1) : Enumerable.OrderByDescending(source, key1);
            ordered = asc2 ? Enumerable.ThenBy(ordered, key2) : Enumerable.ThenByDescending(ordered, key2);
            return new List<T>(ordered);
        }

        /// <summary>A new list sorted by the key, largest first; equal keys keep their order.</summary>
        public static List<T> OrderByDesc<T, TKey>(this IEnumerable<T> source, XFunc<TKey, T> keySelector)
        {
            if (source == null)
                return new List<T>();
            Func<T, TKey> key = m => keySelector(m);
            return new List<T>(Enumerable.OrderByDescending(source, key));
        }

        /// <summary>
        /// The items grouped by key: one entry per key in order of first appearance, each holding its
        /// items in source order.
        /// </summary>
        public static List<KeyValuePair<TKey, List<T>>> Grouping<T, TKey>(this IEnumerable<T> source, XFunc<TKey, T> keySelector)
        {
            var keys = new List<TKey>();
            var groups = new List<List<T>>();
            if (source != null)
            {
                var comparer = EqualityComparer<TKey>.Default;
                foreach (var item in source)
                {
                    var key = keySelector(item);
                    var index = keys.FindIndex(m => comparer.Equals(m, key));
                    if (index < 0)
                    {
                        keys.Add(key);
                        groups.Add(new List<T>());
                        index = keys.Count - 1;
                    }
                    groups[index].Add(item);
                }
            }

            var result = new List<KeyValuePair<TKey, List<T>>>();
            for (var i = 0; i < keys.Count; i++)
                result.Add(new KeyValuePair<TKey, List<T>>(keys[i], groups[i]));
            return result;
        }

        /// <summary>The first item that matches, or default(T).</summary>
        public static T XFind<T>(this IEnumerable<T> source, XFunc<bool, T> predicate)
        {
            if (source != null)
            {
                foreach (var item in source)
                {
                    if (predicate(item))
                        return item;
                }
            }
            return default(T);
        }

        /// <summary>A new list of the items that match, in source order.</summary>
        public static List<T> XFindAll<T>(this IEnumerable<T> source, XFunc<bool, T> predicate)
        {
            var result = new List<T>();
            if (source != null)
            {
                foreach (var item in source)
                {
                    if (predicate(item))
                        result.Add(item);
                }
            }
            return result;
        }

        public static bool XAny<T>(this IEnumerable<T> source, XFunc<bool, T> predicate)
        {
            if (source != null)
            {
                foreach (var item in source)
                {
                    if (predicate(item))
                        return true;
                }
            }
            return false;
        }

        public static T GetFirstOrDefault<T>(this IEnumerable<T> source)
        {
            if (source != null)
            {
                foreach (var item in source)
                    return item;
            }
            return default(T);
        }

        public static T FirstOrDefault<T>(this List<T> source)
        {
            return source != null && source.Count > 0 ? source[0] : default(T);
        }

        public static T FirstOrDefault<T>(this T[] source)
        {
            return source != null && source.Length > 0 ? source[0] : default(T);
        }

        public static T LastOrDefault<T>(this List<T> source)
        {
            return source != null && source.Count > 0 ? source[source.Count - 1] : default(T);
        }

        /// <summary>
        /// The last item of an untyped collection such as a TreeNodeCollection, given as T:
        /// Nodes.LastOrDefault&lt;TreeNode&gt;(). default(T) when empty or when the last item is not a T.
        /// </summary>
        public static T LastOrDefault<T>(this IEnumerable source)
        {
            var result = default(T);
            if (source != null)
            {
                foreach (var item in source)
                    result = item is T ? (T)item : default(T);
            }
            return result;
        }

        /// <summary>A new list without repeated items, each kept where it first appears.</summary>
        public static List<T> Distinct<T>(this List<T> source)
        {
            var result = new List<T>();
            if (source == null)
                return result;
            var seen = new HashSet<T>();
            foreach (var item in source)
            {
                if (seen.Add(item))
                    result.Add(item);
            }
            return result;
        }

        public static void EachDo<T>(this IEnumerable<T> source, Action<T> action)
        {
            if (source == null)
                return;
            foreach (var item in source)
                action(item);
        }

        /// <summary>A dictionary of key and value per item; a repeated key keeps the value of its last item.</summary>
        public static Dictionary<TKey, TValue> MappingDictionary<T, TKey, TValue>(this IEnumerable<T> source,
            XFunc<TKey, T> keySelector, XFunc<TValue, T> valueSelector)
        {
            var result = new Dictionary<TKey, TValue>();
            if (source == null)
                return result;
            foreach (var item in source)
                result[keySelector(item)] = valueSelector(item);
            return result;
        }
    }
}
