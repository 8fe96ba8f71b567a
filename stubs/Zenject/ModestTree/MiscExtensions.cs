// Stand-in for ModestTree.MiscExtensions (Zenject's internal helpers): Zenject is not available here.
using System.Collections.Generic;

namespace ModestTree
{
    public static class MiscExtensions
    {
        public static int IndexOf<T>(this IList<T> list, T item)
        {
            EqualityComparer<T> comparer = EqualityComparer<T>.Default;
            for (int i = 0; i < list.Count; i++)
            {
                if (comparer.Equals(list[i], item))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
