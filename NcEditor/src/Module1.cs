/*
 * Declares, in one holder, a set of static fields that keep the same address for their lifetime,
 * and a long list of extern methods whose bodies live in native code. Those natives cover Win32,
 * the C runtime, MFC and ATL, COM, GDI+, OpenCascade-typed objects and the editor's own targets
 * and parameters. Managed callers reach native objects only through raw pointers. Nothing here
 * allocates, frees or checks anything, so ownership, lifetime and null handling are set by the
 * native side. Each declaration's calling convention, argument order and bool marshaling must
 * match the native function exactly, or the stack or the arguments are corrupted.
 */
using Microsoft.VisualC;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using ATL;
using b;
using ncelog;
using NestTargets;
using nce;
using opencascade;
using StandardTemplates;
using Gdiplus;

/// <summary>
/// Has no instance members: every field and method is static, so the class only groups shared state
/// and native entry points.
/// </summary>
internal class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps this static at one address for its whole lifetime, so a pointer
    /// to it handed to native code stays valid. Every field in this class carries the attribute for
    /// the same reason.
    /// </summary>
    [FixedAddressValueType]
    internal static int ProgressCount;
    /// <summary>
    /// One of four Progress.State fields (Primary, Secondary, Tertiary, Final) that share one type
    /// but are stored separately. Nothing in this class reads or writes them, so any order among
    /// them is set by callers.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State PrimaryProgressState;
    /// <summary>
    /// A managed bool takes one byte, so native code holding a pointer to this field must read and
    /// write exactly one byte, not a four-byte BOOL.
    /// </summary>
    [FixedAddressValueType]
    internal static bool IsProgressActive;
    [FixedAddressValueType]
    internal static Progress.State SecondaryProgressState;
    [FixedAddressValueType]
    internal static int ProgressStepIndex;
    [FixedAddressValueType]
    internal static Progress.State TertiaryProgressState;
    [FixedAddressValueType]
    internal static Progress.State FinalProgressState;
    /// <summary>
    /// Unsigned count kept beside the begin/end pair below, so it can never be negative.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    /// <summary>
    /// Together with __onexitend_app_domain, this pointer bounds a table of parameterless function
    /// pointers. The pointer difference gives a slot count: end three slots past begin means three
    /// entries.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// Opaque native pointer whose target type is not declared, so it is only stored and passed on,
    /// never dereferenced from managed code.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* ProgressHandle;
    [FixedAddressValueType]
    internal static int ProgressFlags;

    /// <summary>
    /// Reverses EncodePointer within the same process, so DecodePointer(EncodePointer(p)) returns
    /// p. The ReliabilityContract promises success without corrupting state, which lets it run
    /// inside constrained execution regions.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* DecodePointer(void* Ptr);

    /// <summary>
    /// Returns the encoded form of a null pointer. That value is not zero, so an encoded slot that
    /// means "empty" must be compared against this result rather than against null.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "_encoded_null", CallingConvention = CallingConvention.Cdecl)]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern unsafe void* _encoded_null();

    /// <summary>
    /// Produces a per-process encoded value that is meaningless until passed back through
    /// DecodePointer in the same process.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern unsafe void* EncodePointer(void* Ptr);

    /// <summary>
    /// ThisCall passes p0 as the object the native member function runs on. SetLastError makes the
    /// runtime save the Win32 last error right after the call, so Marshal.GetLastWin32Error still
    /// reports it after later calls.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseContainerBase(_Container_base0* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseLocaleFacet(locale.facet* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MovePartDataParam* CopyMovePartData(MovePartDataParam* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyPlanePartInfo(PlanePartInfo* p0);

    /// <summary>
    /// p0 is the target object and p1 the source. Both have the same type, and the return has that
    /// type too.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PlanePartInfo* AssignPlanePartInfo(PlanePartInfo* p0, PlanePartInfo* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CommandTarget* CloneCommandTarget(CommandTarget* p0);

    /// <summary>
    /// Takes two same-typed targets, with p0 as the instance, and returns a CommandTarget pointer.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CommandTarget* JoinCommandTargets(CommandTarget* p0, CommandTarget* p1);

    /// <summary>
    /// p1 is a narrow, null-terminated byte string. A managed string must be converted to such
    /// bytes before the call.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CommandTarget* FindCommandTargetByName(CommandTarget* p0, sbyte* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DisposeCommandTarget(CommandTarget* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CommandTarget* AssignCommandTarget(CommandTarget* p0, CommandTarget* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PlanePlateInfo* MergePlanePlateInfo(PlanePlateInfo* p0, PlanePlateInfo* p1);

    /// <summary>
    /// The size is a 32-bit unsigned value, so a request of 4 GB or more cannot be expressed. Cdecl
    /// means the caller pops the argument after the call.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* AllocateRaw(uint p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IntRes2d_IntersectionPoint* CopyIntersectionPoint(IntRes2d_IntersectionPoint* p0);

    /// <summary>
    /// StdCall: the callee pops its argument. Mixing conventions unbalances the stack on x86. The
    /// result is null when the free succeeds, so callers test against null, not nonzero.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* LocalFree(void* p0);

    /// <summary>
    /// p1 must point to at least p2 writable bytes. The returned count can be compared with p2 to
    /// see how much was actually read.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint ReadArchiveBytes2(CArchive* p0, void* p1, uint p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WriteArchiveBytes(CArchive* p0, void* p1, uint p2);

    /// <summary>
    /// The position is a 32-bit unsigned value, so neither it nor the SeekArchive offset below can
    /// address beyond 4 GB.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetArchivePosition(CArchive* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SeekArchive(CArchive* p0, uint p1);

    /// <summary>
    /// These __Cxx helpers all use Cdecl, so their argument layout must not change.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    /// <summary>
    /// Raises a native exception and does not return normally, so code placed after a call to it is
    /// not reached.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowInvalidArgException();

    /// <summary>
    /// The critical section must not be owned by any thread when deleted, and must not be entered
    /// again afterwards.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// MarshalAs U1 sends the bool as one byte. Default bool marshaling is a four-byte BOOL, which
    /// a native one-byte bool parameter would misread.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CCadGroup* SetGroupFlag(CCadGroup* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe jg* GetGroupItems(CCadGroup* p0);

    /// <summary>
    /// Returns the byte length without the terminator, so a three-character string yields 6.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SysStringByteLen(char* p0);

    /// <summary>
    /// p0 is the exception object and p1 describes its type. The call raises a native exception and
    /// does not return.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// Takes an error code as int and throws, so it does not return.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowOleException(int p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IntRes2d_IntersectionSegment* CopyIntersectionSegment(IntRes2d_IntersectionSegment* p0);

    /// <summary>
    /// p0 is the storage being initialised and p1 a narrow null-terminated message. The same
    /// pointer type comes back, so calls can be chained.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Standard_OutOfMemory* InitOutOfMemory(Standard_OutOfMemory* p0, sbyte* p1);

    /// <summary>
    /// Has no DllImport, so its native body is bound from this module itself. PreserveSig passes
    /// the int through unchanged. The call throws natively and does not return.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _com_issue_error(int p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    /// <summary>
    /// Frees the block at p0. The pointer must come from the matching native allocator and must not
    /// be used again afterwards.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);

    /// <summary>
    /// Receives CPlex** rather than CPlex* so it can replace the caller's chain head with the newly
    /// linked block. p1 and p2 are unsigned sizes.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CPlex* AllocatePlexBlock(CPlex** p0, uint p1, uint p2);

    /// <summary>
    /// ThisCall on a chain head. Block pointers from that chain are invalid after it returns.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreePlexBlock(CPlex* p0);

    /// <summary>
    /// Cdecl allocation with a 32-bit unsigned size, so sizes from 4 GB upwards cannot be
    /// requested.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* AllocateBuffer2(uint p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeBuffer2(void* p0);

    /// <summary>
    /// Returns an int disposition that decides whether an exception handler runs. p2 is passed
    /// through as a plain int.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseBuffer(void* p0);

    /// <summary>
    /// p0 is the storage and p1 a narrow null-terminated message, the same shape as
    /// InitOutOfMemory.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Standard_Failure* InitFailureMessage(Standard_Failure* p0, sbyte* p1);

    /// <summary>
    /// Assigns p1 into p0 and returns p0's type, which allows chained assignment.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Standard_Failure* AssignFailure(Standard_Failure* p0, Standard_Failure* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DisposeFailure(Standard_Failure* p0);

    /// <summary>
    /// Marks the VARIANT empty without freeing its old contents. Use it on fresh storage before
    /// VariantCopy targets that storage.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void VariantInit(tagVARIANT* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowMemoryException();

    /// <summary>
    /// Allocates p1 bytes and copies p1 bytes from p0. If p0 is null, the new string's contents are
    /// left uninitialised.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* SysAllocStringByteLen(sbyte* p0, uint p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// p0 is an int cause code and p1 a narrow file name. The call throws and does not return.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AfxThrowArchiveException(int p0, sbyte* p1);

    /// <summary>
    /// Takes five arguments: the object pointer, an int offset, two type descriptors and an int
    /// flag. A failed pointer cast yields null.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

    /// <summary>
    /// Clears p0 before copying p1 into it, so p0 must already hold a valid VARIANT (for example
    /// after VariantInit). Returns an HRESULT, where 0 means success.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

    /// <summary>
    /// p0 is the sequence and p1 the node being linked into it.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void LinkSequenceNode(NCollection_BaseSequence* p0, NCollection_SeqNode* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Bnd_Box* CreateBoundingBox(Bnd_Box* p0);

    /// <summary>
    /// Both arguments are boxes: p0 is the instance passed as this and p1 is the other box.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AddToBoundingBox(Bnd_Box* p0, Bnd_Box* p1);

    /// <summary>
    /// The return is marshaled as one byte for the same reason as the bool parameter of
    /// SetGroupFlag.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool BoundingBoxOverlaps(Bnd_Box* p0, Bnd_Box* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe jd* CreateObjectRef();

    /// <summary>
    /// Atomically adds one and returns the new value, so a counter at 5 becomes 6 and 6 is
    /// returned. The int must not move during the call, which holds for fixed-address fields like
    /// those above.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InterlockedIncrement(int* p0);

    /// <summary>
    /// Has no DllImport, so the native body comes from this module itself. The uint size caps a
    /// single request below 4 GB.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* AllocateHeapBlock(uint p0);

    /// <summary>
    /// Copies p2 bytes from p1 to p0 even when the ranges overlap, and returns p0. Copying 10 bytes
    /// one position forward inside one buffer gives the same result as using a temporary buffer.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    /// <summary>
    /// On success, the clone's address is written to *p1 and Status 0 (Ok) is returned. The clone
    /// is separate from p0 and must be released separately.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Status GdipCloneStringFormat(GpStringFormat* p0, Gdiplus.GpStringFormat** p1);

    /// <summary>
    /// Same out-pointer pattern as the string-format clone. *p1 is only meaningful when the
    /// returned Status is Ok.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Status GdipClonePath(GpPath* p0, GpPath** p1);

    /// <summary>
    /// Returns a narrow string pointer rather than an object, using p1 as a node list.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* FindTypeInfoNode(type_info* p0, __type_info_node* p1);

    /// <summary>
    /// Cdecl copy from p1 into p0. Both are untyped, so nothing on the managed side checks that
    /// they point to the same kind of object.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

    /// <summary>
    /// Takes a narrow null-terminated string. ReleaseErrorText below takes the same pointer type.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ShowErrorText(sbyte* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseErrorText(sbyte* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe StandardTemplates.exception* AssignException(StandardTemplates.exception* p0, StandardTemplates.exception* p1);

    /// <summary>
    /// Takes sbyte**, a pointer to a message pointer, not the message itself, so one more level of
    /// indirection is needed than for InitFailureMessage.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe StandardTemplates.exception* InitExceptionFromMessage(StandardTemplates.exception* p0, sbyte** p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DisposeException(StandardTemplates.exception* p0);

    /// <summary>
    /// p0 and p1 are narrow strings and p2 an unsigned size. The result is a pointer to a new type
    /// descriptor.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Standard_Type* CreateStandardType(sbyte* p0, sbyte* p1, uint p2, opencascade.ir* p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseTransient(Standard_Transient* p0);

    /// <summary>
    /// Returns the count as int. It is read from the object at p0, which must still be alive at the
    /// time of the call.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetTransientRefCount(Standard_Transient* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetStringBuffer(AtlString* p0);

    /// <summary>
    /// One of several parameterless Cdecl getters, alongside GetFileTarget, GetSystemParamTarget,
    /// GetNestTarget, GetSelectTarget, GetSimulationTarget and GetBridgeCutSimulationTarget. Each
    /// returns a pointer to a native target, and callers use that pointer as the first argument of
    /// the matching ThisCall methods.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CAdapterTarget* GetAdapterTarget();

    /// <summary>
    /// The parameters are code page, flags, wide source, source length, output buffer, output size,
    /// default char and a used-default flag. A source length of -1 with an output size of 0 returns
    /// the bytes needed including the terminator, so "abc" gives 4.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CFileTarget* GetFileTarget();

    /// <summary>
    /// The bool result is read as one byte because of MarshalAs U1. IsCmdUIChecked below does the
    /// same, while GetCmdUIState returns a plain int.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool IsCmdUIEnabled(CNcCmdUI* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool IsCmdUIChecked(CNcCmdUI* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetCmdUIState(CNcCmdUI* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AuthenticationParam* CopyAuthenticationParam(AuthenticationParam* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DisposeAuthenticationParam(AuthenticationParam* p0);

    /// <summary>
    /// p1 is a wide-character string, unlike the narrow sbyte* name taken by
    /// FindCommandTargetByName.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CommandTarget* AssignCommandTargetText(CommandTarget* p0, char* p1);

    /// <summary>
    /// Takes a string manager, such as the one AfxGetStringManager returns, and initialises the
    /// string at p0. Pair it with DisposeString on the same pointer.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AtlString* InitStringFromManager(AtlString* p0, IAtlStringMgr* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DisposeString(AtlString* p0);

    /// <summary>
    /// Three integers passed by value with Cdecl. The first two are unsigned and the third signed.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void SetTraceLevel(uint p0, uint p1, int p2);

    /// <summary>
    /// Order is target, output parameter, then int. WriteSystemParam puts the int before the
    /// parameter, so the two calls cannot share an argument list.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AuthenticationParam* ReadSystemParam(CSystemParamTarget* p0, AuthenticationParam* p1, int p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WriteSystemParam(CSystemParamTarget* p0, int p1, AuthenticationParam* p2);

    /// <summary>
    /// Returns the shared global parameter object that GetSystemType, IsGlobalParamValid and the
    /// dialog window methods take as their first argument.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CNcEditorGlobalParam* GetGlobalParam();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CNcCmdUI* CloneCmdUI(CNcCmdUI* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DisposeCmdUI(CNcCmdUI* p0);

    /// <summary>
    /// Takes a narrow null-terminated message. A managed string must be converted to ANSI bytes
    /// before passing it.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void NceShowMessage(sbyte* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSystemParamTarget* GetSystemParamTarget();

    /// <summary>
    /// Receives a pointer to a window message and returns an int. Nonzero conventionally means the
    /// message was handled.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PreTranslateAppMessage(tagMSG* p0);

    /// <summary>
    /// The parameters are a command id, an int code, an untyped extra pointer and handler info. The
    /// int result reports handling.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int OnCmdMsg(uint p0, int p1, void* p2, AFX_CMDHANDLERINFO* p3);

    /// <summary>
    /// Takes no arguments and returns nothing, so nothing here tells whether the editor existed
    /// before the call.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyNcEditor();

    /// <summary>
    /// Result marshaled as one byte. p0 points to the initialise parameters nested in
    /// CApplicationBase.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool LoadLocalResource(CApplicationBase.SystemInitializeParam* p0);

    /// <summary>
    /// p0 is a parent window handle and p1 an int. The return is a window handle that can be
    /// checked with IsWindow.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* CreateNcEditor(HWND__* p0, int p1, StandardTemplates.ia* p2);

    /// <summary>
    /// The bool result is one byte, the same as for LoadLocalResource.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool UnLoadResource();

    /// <summary>
    /// Two command targets and a command UI object. The int result reports whether the update was
    /// handled.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int OnUpdateCmdUI(CommandTarget* p0, CommandTarget* p1, CNcCmdUI* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void OnIdle();

    /// <summary>
    /// Takes a CommandTarget and returns a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool LoadLocalCultrue(CommandTarget* p0);

    /// <summary>
    /// ThisCall on the global parameter object. The result is the nested SystemType enum, marshaled
    /// as its underlying integer.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CNcEditorGlobalParam.SystemType GetSystemType(CNcEditorGlobalParam* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool IsGlobalParamValid(CNcEditorGlobalParam* p0);

    /// <summary>
    /// Three unsigned values and one signed value are passed by position, so swapping any two uint
    /// arguments still compiles.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int SendTargetMessage(uint p0, uint p1, uint p2, int p3);

    /// <summary>
    /// StdCall, unlike the Cdecl target getters above.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IAtlStringMgr* AfxGetStringManager();

    /// <summary>
    /// Two ints in, a one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool GetGlassCutMinNumber(int p0, int p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CNceLog* GetCNceLogger();

    /// <summary>
    /// Takes the same arguments as FindCommandTargetByName but returns an int rather than a
    /// CommandTarget pointer.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int FindCommandByName(CommandTarget* p0, sbyte* p1);

    /// <summary>
    /// Returns the number of characters copied, excluding the null. With an 8-character buffer,
    /// "Button" returns 6, and a longer class name is cut to 7 characters plus the null. 0 means
    /// failure.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetClassNameA(HWND__* p0, sbyte* p1, int p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CNestTarget* GetNestTarget();

    /// <summary>
    /// p1 counts wide characters, not bytes, and must include room for the null, so copying "abc"
    /// needs at least 4. The result is 0 on success.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int wcscpy_s(char* p0, uint p1, char* p2);

    /// <summary>
    /// The parameters are the object, an output target and a narrow property name. The returned
    /// pointer has the output's type.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CommandTarget* GetObjectProperty(CCadObject* p0, CommandTarget* p1, sbyte* p2);

    /// <summary>
    /// Returns null when no window in the calling thread's queue has focus.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* GetFocus();

    /// <summary>
    /// Eleven positional arguments: six doubles, two uints and two ints. Exchanging any two doubles
    /// still compiles, so the order must match the native signature exactly.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ApplySimulationStep(CSimulationTarget* p0, double p1, double p2, double p3, double p4, double p5, double p6, uint p7, uint p8, int p9, int p10);

    /// <summary>
    /// The bool argument is marshaled as one byte.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe jg* GetSelectionList(CSelectTarget* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSelectTarget* GetSelectTarget();

    /// <summary>
    /// The return is one byte. p0 comes from GetNestTarget.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool TryNestItem(CNestTarget* p0, ov* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSimulationTarget* GetSimulationTarget();

    /// <summary>
    /// Order is parameter, output target, then dialog type. SetDialogWindow puts the type before
    /// the target.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CommandTarget* GetDialogWindow(CNcEditorGlobalParam* p0, CommandTarget* p1, CNcEditorGlobalParam.DialogType p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetDialogWindow(CNcEditorGlobalParam* p0, CNcEditorGlobalParam.DialogType p1, CommandTarget* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CBridgeCutSimulationTarget* GetBridgeCutSimulationTarget();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetBridgeCutMode(CBridgeCutSimulationTarget* p0, int p1);

    /// <summary>
    /// The parameters are target, uint, two doubles and uint. The two uint arguments sit on either
    /// side of the coordinates.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AddBridgeCutPoint(CBridgeCutSimulationTarget* p0, uint p1, double p2, double p3, uint p4);

    /// <summary>
    /// Returns an int where nonzero means the handle names an existing window. It is not marshaled
    /// as bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int IsWindow(HWND__* p0);

    /// <summary>
    /// Case-insensitive comparison that returns negative, zero or positive. "ABC" against "abc"
    /// gives 0.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _mbsicmp(byte* p0, byte* p1);

    /// <summary>
    /// Returns a double count of seconds and takes no arguments.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern double GetElapsedSeconds();

    /// <summary>
    /// Takes a module handle, a reason code and a reserved pointer. The standard reasons are 0
    /// process detach, 1 process attach, 2 thread attach and 3 thread detach. Nonzero means
    /// success.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

    /// <summary>
    /// Returns an int flag rather than a bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int AfxIsModuleDll();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* AfxGetInstanceHandleHelper();

    /// <summary>
    /// Same three parameters and result as InternalDllMain. Both have no DllImport and are bound
    /// from this module.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// Ends the process with the given runtime error code and does not return.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _amsg_exit(int p0);

    /// <summary>
    /// Sets up the stack protection cookie. It has to run before any function that checks the
    /// cookie returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    /// <summary>
    /// Waits for the given number of milliseconds. 0 gives up the rest of the current time slice.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    /// <summary>
    /// Runs the registered exit routines and flushes runtime state without ending the process.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    /// <summary>
    /// Receives the exception record pointers and returns an int filter decision.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Ends the program through the terminate handler and does not return.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();
}
