using System;

namespace FenraFen
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// The object read from this one, or null when this one is null.
        /// </summary>
        public static TResult With<TInput, TResult>(this TInput o, Func<TInput, TResult> evaluator) where TInput : class where TResult : class
        {
            return o == null ? null : evaluator(o);
        }

        /// <summary>
        /// The value read from the object, or the failure value when the object is null.
        /// </summary>
        public static TResult Return<TInput, TResult>(this TInput o, Func<TInput, TResult> evaluator, TResult failureValue) where TInput : class
        {
            return o == null ? failureValue : evaluator(o);
        }
    }
}
