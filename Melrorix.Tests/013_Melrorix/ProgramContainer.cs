using Autofac;
using Caliburn.Micro;
using Melrorix.StartUp;

namespace Melrorix.Tests.StartUp
{
    /// <summary>The container that Program.Main builds and IoC.Get resolves from.</summary>
    internal static class ProgramContainer
    {
        public static void Use()
        {
            var container = ContainerConfig.Build(typeof(ContainerConfig).Assembly);
            IoC.GetInstance = (service, key) => string.IsNullOrWhiteSpace(key) ? container.Resolve(service) : container.ResolveKeyed(key, service);
        }
    }
}
