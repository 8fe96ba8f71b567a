// Stand-in for Zenject.ZenjectException: Zenject is not available here.
using System;

namespace Zenject
{
    public class ZenjectException : Exception
    {
        public ZenjectException(string message) : base(message)
        {
        }
    }
}
