/*
 * Executor contract: a settable ExcecuterType tag and one Excecute entry point taking an object.
 */
using Melrorix.StartUp.Core.Monitor.Models;

namespace Melrorix.StartUp.Core.Monitor.Excecuter
{
	/// <summary>
	/// 资源监视线程执行类接口
	/// </summary>
	public interface IMonitorExcecuter
	{
		ExcecuterType ExcecuterType { get; set; }

		void Excecute(object param);
	}
}
