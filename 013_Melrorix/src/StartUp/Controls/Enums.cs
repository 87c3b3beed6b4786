
/*
 * Enums for data-grid mouse states and single or multiple selection.
 */
namespace Melrorix.StartUp.Controls
{
	public enum DataGridMouseState
	{
		None,
		Down,
		Up,
		ShiftDown,
		ShiftUp,
		CtrDown,
		CtrUp
	}


	public enum DataGridSelectionType
	{
		Single,
		Multiple
	}
}
