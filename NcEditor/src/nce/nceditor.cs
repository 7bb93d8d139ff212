/*
 * Mirrors the native plate resource manager as a sequential struct holding one int. Clone copies
 * it memberwise, so the copy carries the same __identity value. NativeMethods is declared here as
 * an empty partial class.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using Microsoft.Win32.SafeHandles;

namespace nce
{
	// Type: nce::CPlateResourceManager
	[System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Sequential)]
	public struct CPlateResourceManager : ICloneable
	{
		#region Fields
		
		public int __identity;
		
		#endregion Fields
		public CPlateResourceManager Clone()
		{
			return (CPlateResourceManager)this.MemberwiseClone();
		}
		
		object ICloneable.Clone()
		{
			return this.MemberwiseClone();
		}
	}
	
	#region Native methods
	
	internal partial class NativeMethods {
	}
	#endregion Native methods
}
