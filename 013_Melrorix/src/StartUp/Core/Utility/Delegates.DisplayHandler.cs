/*
 * Declares a parameterless, void-returning display-handler delegate type.
 */
using Melrorix.StartUp.Core.Models.Args;

namespace Melrorix.StartUp.Core.Utility
{
	public delegate void DelegateDisplayHandler();
}
