using System.Collections.Generic;

namespace Melrorix.Framework
{
    /// <summary>
    /// TransExp as extension methods: source.Trans&lt;TIn, TOut&gt;(), or Trans&lt;TOut&gt;() from the
    /// source's runtime type.
    /// </summary>
    public static class TransExtensions
    {
        public static TOut Trans<TIn, TOut>(this TIn source) where TOut : new()
        {
            return TransExp<TIn, TOut>.Trans(source);
        }

        public static List<TOut> Trans<TIn, TOut>(this IEnumerable<TIn> sources) where TOut : new()
        {
            return TransExp<TIn, TOut>.Trans(sources);
        }

        public static TOut Trans<TOut>(this object source) where TOut : new()
        {
            if (source == null)
                return default(TOut);
            var type = typeof(TransExp<,>).MakeGenericType(source.GetType(), typeof(TOut));
            return (TOut)type.GetMethod("Trans", new[] { source.GetType() }).Invoke(null, new[] { source });
        }
    }
}
