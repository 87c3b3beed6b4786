/*
 * Registry of monitor executors. The static constructor creates one instance of each
 * IMonitorExcecuter implementation by reflection and keys it by its ExcecuterType. GetExcecuter
 * hands out that single shared instance, so executor fields persist between calls. Two executors
 * with the same type make Add throw, which fails the type initializer.
 */
using System.Collections.Generic;
using Melrorix.StartUp.Core.Monitor.Excecuter;
using Melrorix.StartUp.Core.Monitor.Models;
using RENNOTIA.Common;

namespace Melrorix.StartUp.Core.Monitor
{
    /// <summary>
    /// 执行者工厂类
    /// </summary>
    public class ExcecuterFactory
    {
        private static Dictionary<ExcecuterType, IMonitorExcecuter> excecuters;
        static ExcecuterFactory()
        {
            excecuters = new Dictionary<ExcecuterType, IMonitorExcecuter>();
            var list = ReflectionHelper.CreateAllInstancesOf<IMonitorExcecuter>();
            foreach (var item in list)
            {
                excecuters.Add(item.ExcecuterType, item);
            }
        }

        /// <summary>
        /// Returns null for an unregistered type, so callers must check.
        /// </summary>
        public static IMonitorExcecuter GetExcecuter(ExcecuterType type)
        {
            if (excecuters.ContainsKey(type))
                return excecuters[type];
            return null;
        }
    }
}
