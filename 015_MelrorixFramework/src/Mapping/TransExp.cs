using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Melrorix.Framework
{
    /// <summary>
    /// Copies an object into a new TOut, property by property of the same name and an assignable
    /// type, through a delegate compiled once per pair of types.
    /// </summary>
    public static class TransExp<TIn, TOut> where TOut : new()
    {
        private static readonly Func<TIn, TOut> copy = Build();

        public static TOut Trans(TIn source)
        {
            return source == null ? default(TOut) : copy(source);
        }

        public static List<TOut> Trans(IEnumerable<TIn> sources)
        {
            return sources == null ? new List<TOut>() : sources.Select(Trans).ToList();
        }

        private static Func<TIn, TOut> Build()
        {
            var source = Expression.Parameter(typeof(TIn), "source");
            var bindings = new List<MemberBinding>();
            foreach (var target in typeof(TOut).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (target.GetSetMethod() == null || target.GetIndexParameters().Length > 0 || bindings.Any(b => b.Member.Name == target.Name))
                    continue;
                var from = typeof(TIn).GetProperties(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(p => p.Name == target.Name);
                if (from == null || from.GetGetMethod() == null || from.GetIndexParameters().Length > 0 || !target.PropertyType.IsAssignableFrom(from.PropertyType))
                    continue;
                bindings.Add(Expression.Bind(target, Expression.Property(source, from)));
            }
            return Expression.Lambda<Func<TIn, TOut>>(Expression.MemberInit(Expression.New(typeof(TOut)), bindings), source).Compile();
        }
    }
}
