namespace ElleLia.Helpers
{
    /// <summary>
    /// Invokes every member of a multicast delegate and combines their results.
    /// </summary>
    public static class DelegateExtensions
    {
        // And: every member is asked, and all must answer true.
        public static bool InvokeAllMembers(this BoolDelegate p_delegate, BoolDelegateOperation p_operation)
        {
            bool result = true;
            foreach (BoolDelegate member in p_delegate.GetInvocationList())
                result &= member();
            return result;
        }

        // Plus: the sum of every member's result.
        public static float InvokeAllMembers<T>(this FloatDelegate<T> p_delegate, MathDelegateOperation p_operation, T p_arg)
        {
            float result = 0f;
            foreach (FloatDelegate<T> member in p_delegate.GetInvocationList())
                result += member(p_arg);
            return result;
        }
    }
}
