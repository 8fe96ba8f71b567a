using System;

namespace ElleLia.Helpers
{
    /// <summary>
    /// Invokes every member of a multicast delegate and combines their results.
    /// </summary>
    public static class DelegateExtensions
    {
        public static bool InvokeAllMembers(this BoolDelegate p_delegate, BoolDelegateOperation p_operation)
        {
            bool result = p_operation == BoolDelegateOperation.And;
            foreach (BoolDelegate member in p_delegate.GetInvocationList())
            {
                bool value = member();
                result = p_operation == BoolDelegateOperation.And ? result && value : result || value;
            }

            return result;
        }

        public static float InvokeAllMembers<T>(this FloatDelegate<T> p_delegate, MathDelegateOperation p_operation, T p_arg)
        {
            float result = p_operation == MathDelegateOperation.Plus ? 0f : 1f;
            foreach (FloatDelegate<T> member in p_delegate.GetInvocationList())
            {
                float value = member(p_arg);
                result = p_operation switch
                {
                    MathDelegateOperation.Plus => result + value,
                    MathDelegateOperation.Multiply => result * value,
                    _ => throw new ArgumentOutOfRangeException(nameof(p_operation))
                };
            }

            return result;
        }
    }
}
