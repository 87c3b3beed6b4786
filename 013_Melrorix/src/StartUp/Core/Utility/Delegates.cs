/*
 * Display-handler delegate types taking a bool or a SelecteEffectArg.
 */
using Melrorix.StartUp.Core.Models.Args;

namespace Melrorix.StartUp.Core.Utility
{
	public delegate void DelegateBoolDisplayHandler(bool input);


	public delegate void DelegateIntStringsDisplayHandler(SelecteEffectArg arg);
}
