/*
 * Contract for writing exported content to a caller-supplied StreamWriter.
 */
using System.IO;
namespace Melrorix.StartUp.Core.Transfer.Export
{
	public interface IExport
	{
		void Export(StreamWriter sw);
	}
}
