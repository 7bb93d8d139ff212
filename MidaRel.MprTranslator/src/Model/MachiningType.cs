using MidaRel.BanTranslator.Model;

namespace MidaRel.MprTranslator.Model
{
	/// <summary>
	/// Machining kinds of the .mpr blocks, valued as the job's machining types.
	/// </summary>
	enum MachiningType
	{
		DrillHorizontal = MachineType.HorizonHole,
		Drill = MachineType.VerticalHole,
		// Milled along a contour (its vertices).
		Groove = MachineType.Milling,
		// Straight from X,Y to EndX,EndY with a width.
		Pocket = MachineType.Slot
	}

	/// <summary>
	/// Panel face by its outward normal, valued as the job's face numbers.
	/// </summary>
	enum MachineFace
	{
		MinusX = (int)OperatePlaneFlags.Left,
		PlusX = (int)OperatePlaneFlags.Right,
		MinusY = (int)OperatePlaneFlags.Front,
		PlusY = (int)OperatePlaneFlags.Back,
		PlusZ = (int)OperatePlaneFlags.Up,
		MinusZ = (int)OperatePlaneFlags.Down
	}
}
