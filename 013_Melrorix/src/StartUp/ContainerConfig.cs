using Autofac;
using Caliburn.Micro;
using Melrorix.Framework;
using Melrorix.StartUp.Interfaces;
using System;
using System.Linq;
using System.Reflection;

namespace Melrorix.StartUp
{
    /// <summary>
    /// The container of IoC.Get: built by Bootstrapper.ConfigureIoc for the WPF shell and by Program.Main
    /// for the Windows Forms start. Holds no WPF type, so that it also runs where WPF is not.
    /// </summary>
    public static class ContainerConfig
    {
        public static IContainer Build(params Assembly[] viewAssemblies)
        {
            var types = LoadableTypes(viewAssemblies);
            var builder = new ContainerBuilder();

            builder.RegisterTypes(types)
                .Where(type => type.Name.EndsWith("ViewModel"))
                .Where(type => type.GetInterface(typeof(INotifyPropertyChangedEx).Name) != null)
                .Where(type => type.GetInterface(typeof(ISingleInstance).Name) == null)
                .AsSelf()
                .InstancePerDependency();

            builder.RegisterTypes(types)
                .Where(type => type.Name.EndsWith("ViewModel"))
                .Where(type => type.GetInterface(typeof(INotifyPropertyChangedEx).Name) != null)
                .Where(type => type.GetInterface(typeof(ISingleInstance).Name) != null)
                .AsSelf()
                .AsImplementedInterfaces()
                .SingleInstance();

            builder.RegisterTypes(types)
                .Where(type => type.Name.EndsWith("View"))
                .AsSelf()
                .InstancePerDependency();

            // WPF's window manager; where there is no WPF (Mono) it is not among the loadable types.
            builder.RegisterTypes(types.Where(type => type.Name == "WindowManagerExtensions").ToArray())
                .AsImplementedInterfaces()
                .SingleInstance();

            builder.RegisterType<EventAggregator>()
                .AsImplementedInterfaces()
                .SingleInstance();

            builder.RegisterAssemblyTypes(Assembly.Load("RENNOTIA.Bll"))
                .Where(type => type.Name.EndsWith("Business"))
                .AsImplementedInterfaces()
                .SingleInstance();

            builder.RegisterAssemblyTypes(Assembly.Load("RENNOTIA.Bll"))
                .Where(type => type.Name.EndsWith("Service"))
                .AsImplementedInterfaces()
                .SingleInstance();

            builder.RegisterAssemblyTypes(Assembly.Load("RENNOTIA.DalSqlite"))
                .Where(type => type.Name.EndsWith("Repository"))
                .AsImplementedInterfaces()
                .SingleInstance();

            builder.RegisterAssemblyTypes(Assembly.Load("RENNOTIA.API.Melrorix"))
                .Where(type => type.Name.EndsWith("API"))
                .AsImplementedInterfaces()
                .SingleInstance();

            builder.RegisterType<APIService>()
                .SingleInstance()
                .As<IAPIService>();

            builder.RegisterType<LogService>()
                .SingleInstance()
                .As<ILogService>();

            builder.RegisterType<MelrorixContext>()
                .SingleInstance()
                .AsSelf();

            return builder.Build();
        }

        /// <summary>
        /// The types of the assemblies that load; under Mono those that derive from or hold WPF types don't.
        /// </summary>
        private static Type[] LoadableTypes(Assembly[] assemblies)
        {
            return assemblies.SelectMany(assembly =>
            {
                try
                {
                    return assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    return ex.Types.Where(type => type != null).ToArray();
                }
            }).Where(Loads).ToArray();
        }

        private static bool Loads(Type type)
        {
            try
            {
                return typeof(object).IsAssignableFrom(type);
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }
    }
}
