using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace RENNOTIA.Common
{
    /// <summary>
    /// 反射帮助类
    /// </summary>
    public static class ReflectionHelper
    {
        public static string GetEnumDescription(Enum value)
        {
            return MyTools.GetEnumDescription(value);
        }

        /// <summary>
        /// 取m => m.Prop中的成员，值类型属性外的装箱转换先去掉
        /// </summary>
        public static MemberInfo GetMemberInfo(LambdaExpression exp)
        {
            Expression body = exp.Body;
            UnaryExpression unary = body as UnaryExpression;
            if (unary != null && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
            {
                body = unary.Operand;
            }
            return ((MemberExpression)body).Member;
        }

        /// <summary>
        /// T所在程序集中实现T、有无参构造函数的每个类各建一个实例
        /// </summary>
        public static List<T> CreateAllInstancesOf<T>()
        {
            return typeof(T).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && typeof(T).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (T)Activator.CreateInstance(t))
                .ToList();
        }
    }
}
