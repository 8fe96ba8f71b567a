// Stand-in for ModestTree.MiscExtensions (Zenject's internal helpers): Zenject is not available here.
using System.Collections.Generic;

namespace ModestTree
{
    public static class MiscExtensions
    {
        // The interface's own IndexOf, which arrays hide from a plain call.
        public static int IndexOf<T>(this IList<T> list, T item) => list.IndexOf(item);
    }
}
