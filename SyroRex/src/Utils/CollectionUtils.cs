using System;
using System.Collections;
using System.Collections.Generic;
using SyroRex.Delegates;

namespace SyroRex.Utils
{
    /// <summary>
    /// Collection and tree-walk helpers. Each one can be called as CollectionUtils.X(source, ...)
    /// or as an extension, source.X(...).
    /// </summary>
    public static class CollectionUtils
    {
        public static int Sum<T>(IEnumerable<T> source, Func<T, int> selector)
        {
            var sum = 0;
            foreach (var item in source)
                sum += selector(item);
            return sum;
        }

        /// <summary>A new list with the same items, which the caller may change freely.</summary>
        public static List<T> Copy<T>(this List<T> source)
        {
            return new List<T>(source);
        }

        /// <summary>Whether any item matches; false for a null source.</summary>
        public static bool Any<T>(this IEnumerable<T> source, XFunc<bool, T> predicate)
        {
            if (source == null)
                return false;
            foreach (var item in source)
            {
                if (predicate(item))
                    return true;
            }
            return false;
        }

        /// <summary>Whether the source holds at least one item; false for a null source.</summary>
        public static bool HasLength(this IEnumerable source)
        {
            if (source == null)
                return false;
            var collection = source as ICollection;
            if (collection != null)
                return collection.Count > 0;
            var enumerator = source.GetEnumerator();
            try
            {
                return enumerator.MoveNext();
            }
            finally
            {
                var disposable = enumerator as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
        }

        /// <summary>A new list of the mapped items, in source order. A null source gives null.</summary>
        public static List<TResult> Mapping<T, TResult>(this IEnumerable<T> source, XFunc<TResult, T> mapper)
        {
            return Mapping<TResult>((IEnumerable)source, item => mapper((T)item));
        }

        /// <summary>
        /// The same for an untyped source such as a TreeNodeCollection: Nodes.Mapping(m => (TreeNode)m).
        /// A null source gives null.
        /// </summary>
        public static List<TResult> Mapping<TResult>(this IEnumerable source, XFunc<TResult, object> mapper)
        {
            if (source == null)
                return null;
            var result = new List<TResult>();
            foreach (var item in source)
                result.Add(mapper(item));
            return result;
        }

        /// <summary>
        /// All descendants of node (not node itself), depth first, each parent before its children.
        /// getChilds gives the direct children of a node; null counts as none.
        /// </summary>
        public static List<T> GetChilds<T>(this T node, XFunc<IEnumerable<T>, T> getChilds)
        {
            var result = new List<T>();
            if (node != null)
                CollectChilds(node, getChilds, result);
            return result;
        }

        private static void CollectChilds<T>(T node, XFunc<IEnumerable<T>, T> getChilds, List<T> result)
        {
            var childs = getChilds(node);
            if (childs == null)
                return;
            foreach (var child in new List<T>(childs))
            {
                result.Add(child);
                CollectChilds(child, getChilds, result);
            }
        }

        /// <summary>The ancestors of node, nearest first, up to the one whose parent is null.</summary>
        public static List<T> GetParents<T>(this T node, XFunc<T, T> getParent) where T : class
        {
            var result = new List<T>();
            if (node == null)
                return result;
            var parent = getParent(node);
            while (parent != null)
            {
                result.Add(parent);
                parent = getParent(parent);
            }
            return result;
        }

        /// <summary>
        /// Runs action on every descendant of node (not node itself), depth first, each parent before
        /// its children. getChilds gives the direct children, e.g. m => m.Nodes; items that are not T
        /// are skipped. The children are read before action runs on them.
        /// </summary>
        public static void EachChildsDo<T>(this T node, XFunc<IEnumerable, T> getChilds, Action<T> action)
        {
            if (node == null)
                return;
            var childs = getChilds(node);
            if (childs == null)
                return;
            var list = new List<T>();
            foreach (var child in childs)
            {
                if (child is T)
                    list.Add((T)child);
            }
            foreach (var child in list)
            {
                action(child);
                EachChildsDo(child, getChilds, action);
            }
        }
    }
}
