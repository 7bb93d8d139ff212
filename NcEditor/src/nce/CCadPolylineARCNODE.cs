/*
 * Holds an arc's start, end and radius as three doubles in declared, sequential order, matching a
 * native ARCNODE record.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using Microsoft.Win32.SafeHandles;

namespace nce
{
	// Type: nce::CCadPolyline::ARCNODE;
	[System.Runtime.InteropServices.StructLayout
		(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public struct CCadPolylineARCNODE
	{
		#region Fields
		
		public double dbStart;
		
		public double dbEnd;
		
		public double dbRadius;
		
		#endregion Fields
	}
}
