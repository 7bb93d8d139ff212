/*
 * Defines a plain 2D point, a settings holder with a mode, a size and a sixteen-slot string array,
 * and static wrappers that forward motion data to native targets fetched through Module1. Each
 * AddTrackTracePoint and AddTrackPoint overload gets the current simulation target, returns false
 * when it is null, and otherwise passes its values to ApplySimulationStep, filling any axis,
 * buffer index or cut type it lacks with zero. The slab and view methods work the same way against
 * the bridge-cut target but return nothing. ShowProperty checks the selection list before sending
 * it on as a message.
 */
using System;
using System.Runtime.InteropServices;

namespace NcEditor
{
	public class Point
	{
		public Point(double x_, double y_)
		{
			X = x_;
			Y = y_;
		}
		/// <summary>
		/// Leaves X and Y at their default of 0.0.
		/// </summary>
		public Point(){}
		public double X
		{
			get;
			set;
		}

		public double Y
		{
			get;
			set;
		}
	}

	public class NcEditorInfo
	{
		/// <summary>
		/// Starts with mode 1, size 0 and sixteen null entries.
		/// </summary>
		public NcEditorInfo()
		{
			nMode = 1;
			nSize = 0;
			nInfoArray = new string[16];
		}

		public int nMode
		{
			get;
			set;
		}

		public int nSize
		{
			get;
			set;
		}

		public string[] nInfoArray
		{
			get;
			set;
		}
	}

	public partial class NcEditorNet
	{
		/// <summary>
		/// The parameter order differs from the forwarded call: nB_ follows nY_ here but is passed
		/// fifth, after nZ_ and nA_, so callers must follow this signature.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static bool AddTrackTracePoint(int nCutType_, int nBufferIndex_, uint nType_, double nX_, double nY_, double nB_, uint nCadID_, double nZ_, double nA_, double nC_)
		{
			CSimulationTarget* pSimul = Module1.GetSimulationTarget();
			if (pSimul != null)
				return Module1.ApplySimulationStep(pSimul, nX_, nY_, nZ_, nA_, nB_, nC_, nType_, nCadID_, nBufferIndex_, nCutType_);
			return false;
		}

		/// <summary>
		/// Same as the full overload, with cut type fixed at 0.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static bool AddTrackTracePoint(int nBufferIndex_, uint nType_, double nX_, double nY_, double nB_, uint nCadID_, double nZ_, double nA_, double nC_)
		{
			CSimulationTarget* pSimul = Module1.GetSimulationTarget();
			if (pSimul != null)
				return Module1.ApplySimulationStep(pSimul, nX_, nY_, nZ_, nA_, nB_, nC_, nType_, nCadID_, nBufferIndex_, 0);
			return false;
		}

		/// <summary>
		/// Buffer index and cut type are both passed as 0.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static bool AddTrackTracePoint(uint nType_, double nX_, double nY_, double nB_, uint nCadID_, double nZ_, double nA_, double nC_)
		{
			CSimulationTarget* pSimul = Module1.GetSimulationTarget();
			if (pSimul != null)
				return Module1.ApplySimulationStep(pSimul, nX_, nY_, nZ_, nA_, nB_, nC_, nType_, nCadID_, 0, 0);
			return false;
		}

		/// <summary>
		/// Planar point, so Z, A, B and C all go through as 0.0.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static bool AddTrackPoint(int nBufferIndex_, uint nType_, double nX_, double nY_, uint nCadID_)
		{
			CSimulationTarget* pSimul = Module1.GetSimulationTarget();
			if (pSimul != null)
				return Module1.ApplySimulationStep(pSimul, nX_, nY_, 0.0, 0.0, 0.0, 0.0, nType_, nCadID_, nBufferIndex_, 0);
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static bool AddTrackPoint(uint nType_, double nX_, double nY_, uint nCadID_)
		{
			CSimulationTarget* pSimul = Module1.GetSimulationTarget();
			if (pSimul != null)
				return Module1.ApplySimulationStep(pSimul, nX_, nY_, 0.0, 0.0, 0.0, 0.0, nType_, nCadID_, 0, 0);
			return false;
		}

		/// <summary>
		/// Does nothing when no bridge-cut target is available.
		/// </summary>
		unsafe public static void AddSlabMovingMotion(uint nType_, double nX_, double nY_, uint nCadID_)
		{
			CBridgeCutSimulationTarget* pSimul = Module1.GetBridgeCutSimulationTarget();
			if (pSimul != null)
				Module1.AddBridgeCutPoint(pSimul, nType_, nX_, nY_, nCadID_);
		}

		/// <summary>
		/// Sets the bridge-cut target to mode -1 when one exists.
		/// </summary>
		unsafe public static void AggregateView(int nCadID_)
		{
			CBridgeCutSimulationTarget* pSimul = Module1.GetBridgeCutSimulationTarget();
			if (pSimul != null)
				Module1.SetBridgeCutMode(pSimul, -1);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static bool ShowProperty()
		{
			CSelectTarget* pSelectTarget = Module1.GetSelectTarget();
			var out_ModelType = Module1.GetSelectionList(pSelectTarget, false);
			// Reads the 32-bit int at byte offset 4 of the returned list and compares it, as
			// unsigned, with 1, so only 0 fails. A negative value such as -1 becomes 4294967295
			// and passes.
			if ((uint)(*((int*)(void*)((IntPtr)out_ModelType + 4))) < 1u)
			{
				Module1.SendTargetMessage(0, 33036, null, 0);
				return false;
			}

			// Returns true only when the message result is 0.
			if (Module1.SendTargetMessage(0, 33835, out_ModelType, 0) == 0)
				return true;
			return false;
		}
	}
}
