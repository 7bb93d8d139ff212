/*
 * Unmanaged helpers that work on native objects through raw pointers and fixed byte offsets: COM
 * strings and variants, MFC and ATL wrappers, GDI+ values, reference-counted handles, small
 * geometry structs, exception type hooks, and inline-or-heap strings and three-word vectors. Many
 * methods copy, reset or transfer a few fields and return the destination pointer, so calls chain
 * like C++ assignment operators. Ownership moves read the source field, clear it, then write the
 * destination. Failing COM and OLE results become exceptions through ThrowOnHResult,
 * ThrowOnComError or _com_issue_error. Heap buffers are released through delete or the FreeBuffer2
 * family.
 */
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Placement form: returns the given address unchanged and ignores size, so construction
    /// happens in memory the caller supplies.
    /// </summary>
    internal static void* PlaceNew(uint size, void* _Where) => _Where;

    /// <summary>
    /// Matching placement release; it does nothing because the memory belongs to the caller.
    /// </summary>
    internal static void delete(void* pointer, void* place) { }

    /// <summary>
    /// Callers in this file pass only failure codes here: the value -2147024882 goes to the memory
    /// exception, and every other value goes to the OLE exception carrying hr.
    /// </summary>
    internal static void ThrowOnHResult(int hr)
    {
        if (hr == -2147024882)
            AfxThrowMemoryException();
        AfxThrowOleException(hr);
    }

    /// <summary>
    /// _N counts UTF-16 characters, and shifting left by one turns it into a byte count for
    /// memmove, so 5 characters move 10 bytes; memmove keeps overlapping ranges correct.
    /// </summary>
    internal static char* wmemmove(char* _S1, char* _S2, uint _N) => (char*)memmove(_S1, _S2, _N << 1);

    /// <summary>
    /// Deletes the Win32 critical section at the start of the object and always reports 0.
    /// </summary>
    internal static int DestroyCriticalSection(ATL.CComCriticalSection* self)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
        return 0;
    }

    /// <summary>
    /// Copies the BSTR in src's first field into self as a fresh allocation; SysStringByteLen and
    /// SysAllocStringByteLen work by byte length, so embedded nulls survive the copy.
    /// </summary>
    internal static ATL.CComBSTR* AssignBstr(ATL.CComBSTR* self, ATL.CComBSTR* src)
    {
        char* copy;
        uint source = *(uint*)src;
        if (source == 0)
            copy = null;
        else
            copy = SysAllocStringByteLen(*(char**)src, SysStringByteLen(source));
        *(char**)self = copy;
        // Only a non-null source whose copy came back null throws; copying a null BSTR is a normal
        // empty result.
        if (*(int*)src != 0 && copy == null)
            ThrowOnHResult(-2147024882);
        return self;
    }

    /// <summary>
    /// Returns a new BSTR duplicating self's string by byte length, or null when self holds none;
    /// the caller owns the result.
    /// </summary>
    internal static char* CopyBstr(ATL.CComBSTR* self)
    {
        uint source = *(uint*)self;
        if (source == 0)
            return null;
        else
            return SysAllocStringByteLen(*(char**)self, SysStringByteLen(source));
    }

    /// <summary>
    /// Tests only the BSTR pointer, so a non-null zero-length string does not count as empty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBstrEmpty(ATL.CComBSTR* self) => *(int*)self == 0;

    /// <summary>
    /// Setting vt to 0 (VT_EMPTY) first gives VariantCopy a valid empty destination. On failure the
    /// variant becomes VT_ERROR (10), the failing HRESULT is stored as scode at offset 8, and then
    /// the error is thrown.
    /// </summary>
    internal static ATL.CComVariant* AssignVariant(ATL.CComVariant* self, ATL.CComVariant* varSrc)
    {
        *(short*)self = 0;
        int result = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
        if (result < 0)
        {
            *(short*)self = 10;
            *(int*)((byte*)self + 8) = result;
            ThrowOnHResult(result);
        }
        return self;
    }

    /// <summary>
    /// Returns VariantCopy's HRESULT unchecked, leaving error handling to the caller.
    /// </summary>
    internal static int CopyVariantTo(ATL.CComVariant* self, tagVARIANT* pSrc) => VariantCopy((tagVARIANT*)self, pSrc);

    /// <summary>
    /// Same failure handling as AssignVariant, but the destination is not cleared first, so self
    /// must already hold a valid variant for VariantCopy to clear.
    /// </summary>
    internal static void CopyVariant(ATL.CComVariant* self, tagVARIANT* pSrc)
    {
        int result = VariantCopy((tagVARIANT*)self, pSrc);
        if (result < 0)
        {
            *(short*)self = 10;
            *(int*)((byte*)self + 8) = result;
            ThrowOnHResult(result);
        }
    }

    /// <summary>
    /// Copies the 64-bit span value in one store.
    /// </summary>
    internal static ATL.CFileTimeSpan* AssignTimeSpan(ATL.CFileTimeSpan* self, ATL.CFileTimeSpan* span)
    {
        *(long*)self = *(long*)span;
        return self;
    }

    /// <summary>
    /// Zeroes all four 32-bit coordinates, giving an empty rectangle at the origin.
    /// </summary>
    internal static CRect* ClearRect(CRect* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        *(int*)((byte*)self + 12) = 0;
        return self;
    }

    /// <summary>
    /// Always reports 0.
    /// </summary>
    internal static int _AfxInitManaged() => 0;

    internal static CObject* ObjectSelf(CObject* self) => self;

    /// <summary>
    /// These CObject hooks have empty bodies, so destruction, serialization, reset and dump leave
    /// the object as it was.
    /// </summary>
    internal static void DestroyObject(CObject* self) { }

    internal static void SerializeObject(CObject* self, CArchive* ar) { }

    internal static void ResetObject(CObject* self) { }

    internal static void DumpObject(CObject* self, CDumpContext* dc) { }

    /// <summary>
    /// Returns 1 when bit 0 of the int at offset 24 is clear and 0 when it is set; flags 6 give 1,
    /// and flags 7 give 0.
    /// </summary>
    internal static int IsArchiveStoring(CArchive* self) => ~(*(int*)((byte*)self + 24)) & 1;

    internal static CArchive* AssignArchive(CArchive* self, CArchive* arSrc)
    {
        CloneCommandTarget((CommandTarget*)((byte*)self + 20));
        return self;
    }

    /// <summary>
    /// A short read becomes an archive exception: any count other than nCount, such as 6 of 8
    /// bytes, throws with cause code 3.
    /// </summary>
    internal static void ReadArchiveBytes(CArchive* self, void* lpBuf, uint nCount)
    {
        if (ReadArchiveBytes2(self, lpBuf, nCount) != nCount)
            AfxThrowArchiveException(3, null);
    }

    internal static CDumpContext* AssignDumpContext(CDumpContext* self, CDumpContext* dcSrc) => self;

    /// <summary>
    /// Transfers ownership by clearing the source before self takes the handle, so only one wrapper
    /// holds it. Reading the handle first means a self-move keeps it, because the final write
    /// restores the value.
    /// </summary>
    internal static ATL.CHandle* MoveHandle(ATL.CHandle* self, ATL.CHandle* other)
    {
        void* handle = *(void**)other;
        *(void**)other = null;
        *(void**)self = handle;
        return self;
    }

    internal static void SetHandle(ATL.CHandle* self, void* handle) => *(void**)self = handle;

    /// <summary>
    /// Hands the handle to the caller and leaves the wrapper null, so it no longer holds the
    /// handle.
    /// </summary>
    internal static void* DetachHandle(ATL.CHandle* self)
    {
        void* handle = *(void**)self;
        *(void**)self = null;
        return handle;
    }

    internal static ATL.CAtlReleaseManagedClassFactories* ReleaseFactories(ATL.CAtlReleaseManagedClassFactories* self) => self;

    /// <summary>
    /// Registers ReleaseManagedFactoriesOnExit through _atexit_m so it runs as exit-time cleanup.
    /// </summary>
    internal static void RegisterExitCleanup()
    {
        _atexit_m(&ReleaseManagedFactoriesOnExit);
    }

    /// <summary>
    /// Moves the key handle the same way MoveHandle does and zeroes the two ints at offsets 4 and 8
    /// on both objects. A self-move keeps the handle because it is read before the source is
    /// cleared.
    /// </summary>
    internal static ATL.CRegKey* MoveRegKey(ATL.CRegKey* self, ATL.CRegKey* key)
    {
        HKEY__* handle = *(HKEY__**)key;
        *(HKEY__**)key = null;
        *(int*)((byte*)key + 4) = 0;
        *(int*)((byte*)key + 8) = 0;
        *(HKEY__**)self = handle;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Returns the key handle and empties the wrapper, including the two ints after the handle,
    /// without closing the key.
    /// </summary>
    internal static HKEY__* DetachRegKey(ATL.CRegKey* self)
    {
        HKEY__* handle = *(HKEY__**)self;
        *(HKEY__**)self = null;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return handle;
    }

    /// <summary>
    /// Takes the key handle and zeroes the two ints that follow it.
    /// </summary>
    internal static void AttachRegKey(ATL.CRegKey* self, HKEY__* hKey)
    {
        *(HKEY__**)self = hKey;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
    }

    /// <summary>
    /// The block's payload starts right after a 4-byte header.
    /// </summary>
    internal static void* GetPlexData(CPlex* self) => (byte*)self + 4;

    /// <summary>
    /// Each of the four Gdiplus assignments copies two 4-byte fields: floats for SizeF and PointF,
    /// ints for Size and Point.
    /// </summary>
    internal static Gdiplus.SizeF* AssignSizeF(Gdiplus.SizeF* self, Gdiplus.SizeF* size)
    {
        *(float*)self = *(float*)size;
        *(float*)((byte*)self + 4) = *(float*)((byte*)size + 4);
        return self;
    }

    internal static Gdiplus.Size* AssignSize(Gdiplus.Size* self, Gdiplus.Size* size)
    {
        *(int*)self = *(int*)size;
        *(int*)((byte*)self + 4) = *(int*)((byte*)size + 4);
        return self;
    }

    internal static Gdiplus.PointF* AssignPointF(Gdiplus.PointF* self, Gdiplus.PointF* point)
    {
        *(float*)self = *(float*)point;
        *(float*)((byte*)self + 4) = *(float*)((byte*)point + 4);
        return self;
    }

    internal static Gdiplus.Point* AssignPoint(Gdiplus.Point* self, Gdiplus.Point* point)
    {
        *(int*)self = *(int*)point;
        *(int*)((byte*)self + 4) = *(int*)((byte*)point + 4);
        return self;
    }

    /// <summary>
    /// Nulls the native pointer first so it stays null if cloning fails. GdipCloneStringFormat
    /// writes the new handle into self, and its status is stored at offset 4 rather than thrown.
    /// </summary>
    internal static Gdiplus.StringFormat* CloneStringFormat(Gdiplus.StringFormat* self, Gdiplus.StringFormat* source)
    {
        *(void**)self = null;
        *(int*)((byte*)self + 4) = (int)GdipCloneStringFormat(*(Gdiplus.GpStringFormat**)source, (Gdiplus.GpStringFormat**)self);
        return self;
    }

    internal static void AttachPath(Gdiplus.GraphicsPath* self, Gdiplus.GpPath* nativePath) => *(Gdiplus.GpPath**)self = nativePath;

    /// <summary>
    /// Records only failures: an Ok status returns without writing offset 4, so an earlier error
    /// stays recorded.
    /// </summary>
    internal static Gdiplus.Status SetPathStatus(Gdiplus.GraphicsPath* self, Gdiplus.Status status)
    {
        if (status != Gdiplus.Status.Ok)
        {
            *(Gdiplus.Status*)((byte*)self + 4) = status;
            return status;
        }
        return Gdiplus.Status.Ok;
    }

    /// <summary>
    /// Negative HRESULTs are failures and raise a COM error; zero and positive codes such as
    /// S_FALSE pass through.
    /// </summary>
    internal static void ThrowOnComError(int hr)
    {
        if (hr < 0)
            _com_issue_error(hr);
    }

    /// <summary>
    /// Shares the source's data block instead of copying characters: the pointer is copied, and the
    /// reference count at offset 8 of the block is incremented atomically. A null source leaves
    /// self null with no count change.
    /// </summary>
    internal static _bstr_t* AssignComBstr(_bstr_t* self, _bstr_t* source)
    {
        int data = *(int*)source;
        *(int*)self = data;
        if (data != 0)
            InterlockedIncrement((int*)(data + 8));
        return self;
    }

    /// <summary>
    /// Adds a reference to the shared block when one is present and ignores a null block.
    /// </summary>
    internal static void AddRefBstr(_bstr_t* self)
    {
        uint data = *(uint*)self;
        if (data != 0)
            InterlockedIncrement((int*)(data + 8));
    }

    /// <summary>
    /// Returns the count read back after the atomic increment, so a count of 1 becomes 2 and 2 is
    /// returned.
    /// </summary>
    internal static uint AddRefBstrData(_bstr_t.Data_t* self)
    {
        int* refCount = (int*)((byte*)self + 8);
        InterlockedIncrement(refCount);
        return (uint)*refCount;
    }

    /// <summary>
    /// VariantInit gives the destination a valid empty state that VariantCopy can clear; a failed
    /// copy raises a COM error through _com_issue_error.
    /// </summary>
    internal static _variant_t* AssignComVariant(_variant_t* self, _variant_t* varSrc)
    {
        VariantInit((tagVARIANT*)self);
        int result = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
        if (result < 0)
            _com_issue_error(result);
        return self;
    }

    internal static StandardTemplates._Exception_ptr* AssignExceptionPtr(StandardTemplates._Exception_ptr* self, StandardTemplates._Exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy(self, _Rhs);
        return self;
    }

    /// <summary>
    /// Same conversion as wmemmove: _Count characters are moved as _Count * 2 bytes.
    /// </summary>
    internal static char* MoveWideChars(char* _First1, char* _First2, uint _Count) => (char*)memmove(_First1, _First2, _Count << 1);

    internal static void CopyWideChar(char* _Left, char* _Right) => *_Left = *_Right;

    /// <summary>
    /// Compares as unsigned bytes, so 0x80 sorts above 0x7F even though an sbyte would read it as
    /// negative. The first differing byte decides: ab against ac with a count of 2 returns -1 at
    /// index 1, and a count of 0 returns 0.
    /// </summary>
    internal static int CompareBytes(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        for (uint index = 0; index < _Count; index++)
        {
            byte left = ((byte*)_First1)[index];
            byte right = ((byte*)_First2)[index];
            if (left < right)
                return -1;
            if (left > right)
                return 1;
        }
        return 0;
    }

    /// <summary>
    /// Scans to the terminating zero and returns the distance in bytes: abc gives 3, and an empty
    /// string gives 0 without entering the loop.
    /// </summary>
    internal static uint CountChars(sbyte* _First)
    {
        sbyte* end = _First;
        if (*_First != 0)
        {
            do
            {
                end = end + 1;
            }
            while (*end != 0);
        }
        return (uint)((byte*)end - (byte*)_First);
    }

    /// <summary>
    /// memmove keeps overlapping ranges correct.
    /// </summary>
    internal static sbyte* MoveChars(sbyte* _First1, sbyte* _First2, uint _Count) => (sbyte*)memmove(_First1, _First2, _Count);

    internal static void CopyChar(sbyte* _Left, sbyte* _Right) => *_Left = *_Right;

    /// <summary>
    /// Does nothing; this iterator base keeps no parent link.
    /// </summary>
    internal static void ResetIterator(StandardTemplates._Iterator_base0* self, void* parent) { }

    /// <summary>
    /// Copies the container's first field into the iterator when a container is given; a null
    /// parent leaves the iterator unchanged.
    /// </summary>
    internal static void InitIteratorParent(StandardTemplates._Iterator_base12* self, StandardTemplates._Container_base12* _Parent)
    {
        if (_Parent != null)
            *(void**)self = *(void**)_Parent;
    }

    internal static StandardTemplates.TrivialValue* AssignHz(StandardTemplates.TrivialValue* self, StandardTemplates.TrivialValue* other) => self;

    /// <summary>
    /// The three standard exception destructors here all forward to DisposeException on the shared
    /// exception base.
    /// </summary>
    internal static void DestroyRuntimeError(StandardTemplates.runtime_error* self) => DisposeException((StandardTemplates.exception*)self);

    internal static StandardTemplates.locale* AssignLocale(StandardTemplates.locale* self, StandardTemplates.locale* _Right)
    {
        StandardTemplates.LocaleImpl* impl = *(StandardTemplates.LocaleImpl**)_Right;
        *(StandardTemplates.LocaleImpl**)self = impl;
        ReleaseLocaleFacet((StandardTemplates.locale.facet*)impl);
        return self;
    }

    internal static void DestroySystemError(StandardTemplates.system_error* self) => DisposeException((StandardTemplates.exception*)self);

    internal static void DestroyIosFailure(StandardTemplates.ios_base.failure* self) => DisposeException((StandardTemplates.exception*)self);

    /// <summary>
    /// Copies the 16-byte field as two 64-bit words.
    /// </summary>
    internal static nclib.LCRO_FIELD* AssignLcroField(nclib.LCRO_FIELD* self, nclib.LCRO_FIELD* another_)
    {
        *(long*)self = *(long*)another_;
        *(long*)((byte*)self + 8) = *(long*)((byte*)another_ + 8);
        return self;
    }

    /// <summary>
    /// The Get...Type hooks ignore self and return their class's static type handle, and the paired
    /// Destroy... hooks forward to DisposeFailure on the Standard_Failure base.
    /// </summary>
    internal static opencascade.TypeHandle* GetDomainErrorType(Standard_DomainError* self) => GetDomainErrorStaticType();

    internal static void DestroyDomainError(Standard_DomainError* self) => DisposeFailure((Standard_Failure*)self);

    internal static opencascade.TypeHandle* GetRangeErrorType(Standard_RangeError* self) => GetRangeErrorStaticType();

    internal static void DestroyRangeError(Standard_RangeError* self) => DisposeFailure((Standard_Failure*)self);

    internal static opencascade.TypeHandle* GetOutOfRangeType(Standard_OutOfRange* self) => GetOutOfRangeStaticType();

    internal static void DestroyOutOfRange(Standard_OutOfRange* self) => DisposeFailure((Standard_Failure*)self);

    internal static opencascade.TypeHandle* GetConstructionErrorType(Standard_ConstructionError* self) => GetConstructionErrorStaticType();

    internal static void DestroyConstructionError(Standard_ConstructionError* self) => DisposeFailure((Standard_Failure*)self);

    /// <summary>
    /// Resets X at offset 0 and Y at offset 8 to the origin.
    /// </summary>
    internal static gp_XY* ResetXY(gp_XY* self)
    {
        *(double*)self = 0;
        *(double*)((byte*)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Stores both coordinates and returns self for chaining.
    /// </summary>
    internal static gp_XY* SetXY(gp_XY* self, double X, double Y)
    {
        *(double*)self = X;
        *(double*)((byte*)self + 8) = Y;
        return self;
    }

    internal static double GetX(gp_XY* self) => *(double*)self;

    internal static double GetY(gp_XY* self) => *(double*)((byte*)self + 8);

    /// <summary>
    /// Zeroes the three doubles at offsets 0, 8 and 16.
    /// </summary>
    internal static gp_XYZ* ResetXYZ(gp_XYZ* self)
    {
        *(double*)self = 0;
        *(double*)((byte*)self + 8) = 0;
        *(double*)((byte*)self + 16) = 0;
        return self;
    }

    /// <summary>
    /// All three allocation helpers here draw from AllocateBuffer2, so memory from any of them is
    /// released through FreeBuffer2 by any of the matching Free methods.
    /// </summary>
    internal static void* AllocateMemory(uint theSize) => AllocateBuffer2(theSize);

    internal static void FreeMemory(void* theAddress) => FreeBuffer2(theAddress);

    internal static void* AllocateMemoryBlock(uint theSize) => AllocateBuffer2(theSize);

    internal static void FreeMemoryBlock(void* theAddress) => FreeBuffer2(theAddress);

    internal static gp_Pnt* ResetPnt(gp_Pnt* self)
    {
        *(double*)self = 0;
        *(double*)((byte*)self + 8) = 0;
        *(double*)((byte*)self + 16) = 0;
        return self;
    }

    internal static opencascade.TypeHandle* GetVectorNullMagnitudeType(gp_VectorWithNullMagnitude* self) => GetVectorNullMagnitudeStaticType();

    internal static void DestroyVectorNullMagnitude(gp_VectorWithNullMagnitude* self) => DisposeFailure((Standard_Failure*)self);

    internal static gp_Vec* ResetVec(gp_Vec* self)
    {
        *(double*)self = 0;
        *(double*)((byte*)self + 8) = 0;
        *(double*)((byte*)self + 16) = 0;
        return self;
    }

    internal static void* AllocateBuffer(uint theSize) => AllocateBuffer2(theSize);

    internal static void FreeBuffer(void* theAddress) => FreeBuffer2(theAddress);

    /// <summary>
    /// Xp goes to offset 0 and Yp to offset 8, the same layout that GetPnt2dX and GetPnt2dY read.
    /// </summary>
    internal static gp_Pnt2d* SetPnt2d(gp_Pnt2d* self, double Xp, double Yp)
    {
        *(double*)self = Xp;
        *(double*)((byte*)self + 8) = Yp;
        return self;
    }

    internal static gp_Pnt2d* ResetPnt2d(gp_Pnt2d* self)
    {
        *(double*)self = 0;
        *(double*)((byte*)self + 8) = 0;
        return self;
    }

    internal static double GetPnt2dX(gp_Pnt2d* self) => *(double*)self;

    internal static double GetPnt2dY(gp_Pnt2d* self) => *(double*)((byte*)self + 8);

    internal static math.DPOINT2* ResetDPoint2(math.DPOINT2* self)
    {
        *(double*)self = 0;
        *(double*)((byte*)self + 8) = 0;
        return self;
    }

    internal static math.DPOINT2* AssignDPoint2(math.DPOINT2* self, math.DPOINT2* other_)
    {
        *(double*)self = *(double*)other_;
        *(double*)((byte*)self + 8) = *(double*)((byte*)other_ + 8);
        return self;
    }

    /// <summary>
    /// The int segment sits at offset 0 and the double ratio at offset 8; the 4 bytes between them
    /// are not written.
    /// </summary>
    internal static math.POLYPOS* SetPolyPos(math.POLYPOS* self, int nSegment, double nRatido_)
    {
        *(int*)self = nSegment;
        *(double*)((byte*)self + 8) = nRatido_;
        return self;
    }

    /// <summary>
    /// Zeroes two int-and-double pairs, at offsets 0 and 8 and at offsets 16 and 24, and stores
    /// nType_ at offset 32, the only value kept from the caller.
    /// </summary>
    internal static math.PosRange* ResetPosRange(math.PosRange* self, int nType_)
    {
        *(int*)self = 0;
        *(double*)((byte*)self + 8) = 0;
        *(int*)((byte*)self + 16) = 0;
        *(double*)((byte*)self + 16 + 8) = 0;
        *(int*)((byte*)self + 32) = nType_;
        return self;
    }

    /// <summary>
    /// These release helpers cast to the storage type and pass destruction to the matching Destroy
    /// function.
    /// </summary>
    internal static void ReleaseIv(StandardTemplates.FirstVector* self) => DestroyFirstVector((StandardTemplates.FirstVectorStorage*)self);

    internal static void ReleaseIw(StandardTemplates.SecondVector* self) => DestroySecondVector((StandardTemplates.SecondVectorStorage*)self);

    /// <summary>
    /// Copies three doubles; the identity check skips the copy when both pointers name the same
    /// object.
    /// </summary>
    internal static CutSubModelParam* AssignCutSubModelParam(CutSubModelParam* self, CutSubModelParam* SubModelParam_)
    {
        if (self != SubModelParam_)
        {
            *(double*)self = *(double*)SubModelParam_;
            *(double*)((byte*)self + 8) = *(double*)((byte*)SubModelParam_ + 8);
            *(double*)((byte*)self + 16) = *(double*)((byte*)SubModelParam_ + 16);
        }
        return self;
    }

    /// <summary>
    /// Two-double form of the same self-checked copy.
    /// </summary>
    internal static AngleParam* AssignAngleParam(AngleParam* self, AngleParam* AngleParam_)
    {
        if (self != AngleParam_)
        {
            *(double*)self = *(double*)AngleParam_;
            *(double*)((byte*)self + 8) = *(double*)((byte*)AngleParam_ + 8);
        }
        return self;
    }

    internal static opencascade.TypeHandle* GetDimensionErrorType(Standard_DimensionError* self) => GetDimensionErrorStaticType();

    internal static void DestroyDimensionError(Standard_DimensionError* self) => DisposeFailure((Standard_Failure*)self);

    internal static opencascade.TypeHandle* GetDimensionMismatchType(Standard_DimensionMismatch* self) => GetDimensionMismatchStaticType();

    internal static void DestroyDimensionMismatch(Standard_DimensionMismatch* self) => DisposeFailure((Standard_Failure*)self);

    internal static opencascade.TypeHandle* GetProgramErrorType(Standard_ProgramError* self) => GetProgramErrorStaticType();

    internal static void DestroyProgramError(Standard_ProgramError* self) => DisposeFailure((Standard_Failure*)self);

    internal static void DestroyOutOfMemory(Standard_OutOfMemory* self) => InitOutOfMemory(self, null);

    internal static opencascade.TypeHandle* GetNullObjectType(Standard_NullObject* self) => GetNullObjectStaticType();

    internal static void DestroyNullObject(Standard_NullObject* self) => DisposeFailure((Standard_Failure*)self);

    /// <summary>
    /// Shares Other's head node by copying the pointer, and calls ReleaseTransient only for a
    /// non-null node, so an empty list copies as empty.
    /// </summary>
    internal static TopLoc_SListOfItemLocation* AssignItemLocationList(TopLoc_SListOfItemLocation* self, TopLoc_SListOfItemLocation* Other)
    {
        Standard_Transient* node = *(Standard_Transient**)Other;
        *(Standard_Transient**)self = node;
        if (node != null)
            ReleaseTransient(node);
        return self;
    }

    /// <summary>
    /// A location is destroyed through the item list stored at its start.
    /// </summary>
    internal static void DestroyLocation(TopLoc_Location* self) => DestroyItemLocationList((TopLoc_SListOfItemLocation*)self);

    internal static opencascade.TypeHandle* GetNoSuchObjectType(Standard_NoSuchObject* self) => GetNoSuchObjectStaticType();

    internal static void DestroyNoSuchObject(Standard_NoSuchObject* self) => DisposeFailure((Standard_Failure*)self);

    /// <summary>
    /// Same pointer-sharing step as AssignItemLocationList, applied to the list at the start of the
    /// location.
    /// </summary>
    internal static TopLoc_Location* AssignLocation(TopLoc_Location* self, TopLoc_Location* other)
    {
        Standard_Transient* items = *(Standard_Transient**)other;
        *(Standard_Transient**)self = items;
        if (items != null)
            ReleaseTransient(items);
        return self;
    }

    internal static opencascade.TypeHandle* GetTypeMismatchType(Standard_TypeMismatch* self) => GetTypeMismatchStaticType();

    internal static void DestroyTypeMismatch(Standard_TypeMismatch* self) => DisposeFailure((Standard_Failure*)self);

    /// <summary>
    /// Clears the link pointer at offset 0 and the int at offset 4.
    /// </summary>
    internal static NCollection_SeqNode* ResetSeqNode(NCollection_SeqNode* self)
    {
        *(void**)self = null;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal static NCollection_SeqNode* GetSeqNodeNext(NCollection_SeqNode* self) => *(NCollection_SeqNode**)self;

    internal static opencascade.TypeHandle* GetNotDoneType(StdFail_NotDone* self) => GetNotDoneStaticType();

    internal static void DestroyNotDone(StdFail_NotDone* self) => DisposeFailure((Standard_Failure*)self);

    /// <summary>
    /// Bit 0 of the flags at offset 56 marks a void box.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBoxVoid(Bnd_Box* self) => (*(int*)((byte*)self + 56) & 1) != 0;

    /// <summary>
    /// Returns the squared diagonal of the box widened by its gap. Each extent subtracts the value
    /// at offset 0, 16 or 32 from the one at 8, 24 or 40 and adds the gap at offset 48 twice. For
    /// example, 0 to 3 with gap 0.5 gives dx 4, and with dy and dz at 0 the result is 16. A void
    /// box returns 0.
    /// </summary>
    internal static double GetBoxSquaredSize(Bnd_Box* self)
    {
        if ((*(int*)((byte*)self + 56) & 1) != 0)
            return 0;

        double dy;
        double dz;
        double dx;
        dx = (*(double*)((byte*)self + 8) - *(double*)self + *(double*)((byte*)self + 48) + *(double*)((byte*)self + 48));
        dy = (*(double*)((byte*)self + 24) - *(double*)((byte*)self + 16) + *(double*)((byte*)self + 48) + *(double*)((byte*)self + 48));
        dz = (*(double*)((byte*)self + 40) - *(double*)((byte*)self + 32) + *(double*)((byte*)self + 48) + *(double*)((byte*)self + 48));
        return dy * dy + dx * dx + dz * dz;
    }

    internal static CMovePartDataSingleton* AssignMovePartData(CMovePartDataSingleton* self, CMovePartDataSingleton* rhs_)
    {
        CopyMovePartData((MovePartDataParam*)((byte*)self + 8));
        return self;
    }

    /// <summary>
    /// Copies the single int field; the two similar assignments below do the same.
    /// </summary>
    internal static HomeDeco.ManualCreateBevelParam* AssignManualCreateBevel(HomeDeco.ManualCreateBevelParam* self, HomeDeco.ManualCreateBevelParam* another_)
    {
        *(int*)self = *(int*)another_;
        return self;
    }

    /// <summary>
    /// Returns a fixed kind tag, Line here and Grid below, so callers can tell the parameter types
    /// apart without reading their fields.
    /// </summary>
    internal static DiranTroughType_t GetLineDrainTroughType(LineDrainTroughParam* self) => DiranTroughType_t.Line;

    internal static DiranTroughType_t GetGridDrainTroughType(GridDrainTroughParam* self) => DiranTroughType_t.Grid;

    /// <summary>
    /// Allocates 80 bytes and copy-constructs self into them. If construction throws, constructed
    /// stays false and the finally block frees the memory; after success the caller owns the copy.
    /// A null allocation returns null without constructing anything.
    /// </summary>
    internal static BaseDrainTroughParam* CloneGridDrainTrough(GridDrainTroughParam* self)
    {
        GridDrainTroughParam* memory = (GridDrainTroughParam*)AllocateRaw(80);
        bool constructed = false;
        try
        {
            GridDrainTroughParam* copy = null;
            if (memory != null)
                copy = ConstructGridDrainTrough(memory, self);
            constructed = true;
            return (BaseDrainTroughParam*)copy;
        }
        finally
        {
            if (!constructed)
                delete(memory);
        }
    }

    internal static ManualCreateDrainParam* AssignManualCreateDrain(ManualCreateDrainParam* self, ManualCreateDrainParam* another_)
    {
        *(int*)self = *(int*)another_;
        return self;
    }

    internal static HomeDeco.ManualCreateEdgeGrooveParam* AssignManualCreateEdgeGroove(HomeDeco.ManualCreateEdgeGrooveParam* self, HomeDeco.ManualCreateEdgeGrooveParam* another_)
    {
        *(int*)self = *(int*)another_;
        return self;
    }

    /// <summary>
    /// Clears the two byte flags, sets the int at offset 4 to -1, zeroes the points at offsets 8
    /// and 32 and the doubles around them, sets the double at offset 72 to 1, and zeroes the three
    /// words of the motion list at offset 92.
    /// </summary>
    internal static CSlabMoverTarget.CSuckerMotion* ResetSuckerMotion(CSlabMoverTarget.CSuckerMotion* self)
    {
        *(sbyte*)self = 0;
        *(sbyte*)((byte*)self + 1) = 0;
        *(int*)((byte*)self + 4) = -1;
        math.DPOINT2* endPoint;
        math.DPOINT2* startPoint = (math.DPOINT2*)((byte*)self + 8);
        *(double*)startPoint = 0;
        *(double*)((byte*)startPoint + 8) = 0;
        *(double*)((byte*)self + 24) = 0;
        endPoint = (math.DPOINT2*)((byte*)self + 32);
        *(double*)endPoint = 0;
        *(double*)((byte*)endPoint + 8) = 0;
        *(double*)((byte*)self + 48) = 0;
        *(double*)((byte*)self + 56) = 0;
        *(double*)((byte*)self + 64) = 0;
        *(double*)((byte*)self + 72) = 1;
        *(double*)((byte*)self + 80) = 0;
        *(int*)((byte*)self + 88) = 0;
        StandardTemplates.MotionList* motions = (StandardTemplates.MotionList*)((byte*)self + 92);
        *(int*)motions = 0;
        *(int*)((byte*)motions + 4) = 0;
        *(int*)((byte*)motions + 8) = 0;
        return self;
    }

    internal static void ReleaseJu(StandardTemplates.ThirdContainer* self) => DestroyThirdContainer((StandardTemplates.ThirdContainerStorage*)self);

    /// <summary>
    /// Copies five doubles, at offsets 0 through 32, from other into self.
    /// </summary>
    internal static CSlabMoverTarget.CRegionMotion* AssignRegionMotion(CSlabMoverTarget.CRegionMotion* self, CSlabMoverTarget.CRegionMotion* other)
    {
        double firstY;
        double secondY;
        firstY = *(double*)((byte*)other + 8);
        secondY = *(double*)((byte*)other + 16 + 8);
        *(double*)self = *(double*)other;
        *(double*)((byte*)self + 8) = firstY;
        *(double*)((byte*)self + 16) = *(double*)((byte*)other + 16);
        *(double*)((byte*)self + 16 + 8) = secondY;
        *(double*)((byte*)self + 32) = *(double*)((byte*)other + 32);
        return self;
    }

    /// <summary>
    /// Resets self to an empty inline string first: capacity 15 at offset 20, size 0 at offset 16,
    /// and a zero first character. AssignStringPart then copies from _Right starting at position 0,
    /// with uint.MaxValue as the count.
    /// </summary>
    internal static StandardTemplates.NarrowString* AssignString(StandardTemplates.NarrowString* self, StandardTemplates.NarrowString* _Right)
    {
        *(int*)((byte*)self + 20) = 15;
        *(int*)((byte*)self + 16) = 0;
        *(sbyte*)self = 0;
        AssignStringPart(self, _Right, 0, uint.MaxValue);
        return self;
    }

    /// <summary>
    /// Same empty reset, then measures _Ptr up to its terminating zero and assigns that many
    /// characters: abc assigns 3, and an empty string assigns 0.
    /// </summary>
    internal static StandardTemplates.NarrowString* AssignCString(StandardTemplates.NarrowString* self, sbyte* _Ptr)
    {
        *(int*)((byte*)self + 20) = 15;
        *(int*)((byte*)self + 16) = 0;
        *(sbyte*)self = 0;
        sbyte* end;
        end = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                end = end + 1;
            }
            while (*end != 0);
        }
        int length;
        length = (int)((byte*)end - (byte*)_Ptr);
        AssignStringPart(self, _Ptr, (uint)length);
        return self;
    }

    /// <summary>
    /// A capacity of 16 or more at offset 20 means the characters live on the heap, with the
    /// pointer at offset 0, so only then is the buffer freed. Resetting to the empty inline state
    /// afterward makes a second release skip the free.
    /// </summary>
    internal static void ReleaseString(StandardTemplates.NarrowString* self)
    {
        if ((uint)16 <= *(uint*)((byte*)self + 20))
        {
            delete(*(sbyte**)self);
        }
        *(int*)((byte*)self + 20) = 15;
        *(int*)((byte*)self + 16) = 0;
        *(sbyte*)self = 0;
    }

    /// <summary>
    /// Returns the character count stored at offset 16.
    /// </summary>
    internal static uint GetStringSize(StandardTemplates.NarrowString* self) => *(uint*)((byte*)self + 16);

    /// <summary>
    /// Takes _Right's characters from its heap pointer or its inline buffer using the same capacity
    /// test, then compares all of self against all of _Right through the positional overload.
    /// </summary>
    internal static int CompareString(StandardTemplates.NarrowString* self, StandardTemplates.NarrowString* _Right)
    {
        sbyte* chars;
        uint rightSize;
        rightSize = *(uint*)((byte*)_Right + 16);
        if ((uint)16 <= *(uint*)((byte*)_Right + 20))
        {
            chars = *(sbyte**)_Right;
        }
        else
        {
            chars = (sbyte*)_Right;
        }
        return CompareString(self, 0u, *(uint*)((byte*)self + 16), chars, rightSize);
    }

    /// <summary>
    /// Wide form of AssignString: the 16-byte inline buffer holds 7 wide characters plus a
    /// terminator, hence capacity 7 and a 2-byte zero.
    /// </summary>
    internal static StandardTemplates.WideString* AssignWString(StandardTemplates.WideString* self, StandardTemplates.WideString* _Right)
    {
        *(int*)((byte*)self + 20) = 7;
        *(int*)((byte*)self + 16) = 0;
        *(short*)self = 0;
        AssignWStringPart(self, _Right, 0, uint.MaxValue);
        return self;
    }

    /// <summary>
    /// A capacity of 8 or more means a heap buffer; otherwise the characters are inline and nothing
    /// is freed.
    /// </summary>
    internal static void ReleaseWString(StandardTemplates.WideString* self)
    {
        if ((uint)8 <= *(uint*)((byte*)self + 20))
        {
            delete(*(sbyte**)self);
        }
        *(int*)((byte*)self + 20) = 7;
        *(int*)((byte*)self + 16) = 0;
        *(short*)self = 0;
    }

    internal static uint GetWStringSize(StandardTemplates.WideString* self) => *(uint*)((byte*)self + 16);

    /// <summary>
    /// Stores thePtr and calls ReleaseTransient only when it is non-null.
    /// </summary>
    internal static opencascade.TypeHandle* AssignTransient(opencascade.TypeHandle* self, Standard_Type* thePtr)
    {
        *(Standard_Type**)self = thePtr;
        if (thePtr != null)
            ReleaseTransient((Standard_Transient*)thePtr);
        return self;
    }

    /// <summary>
    /// Copies the held pointer into target and returns target, not self.
    /// </summary>
    internal static StandardTemplates.PointerIterator* CopyRefCount(StandardTemplates.PointerHolder* self, StandardTemplates.PointerIterator* target)
    {
        *(void**)target = *(void**)self;
        return target;
    }

    internal static StandardTemplates.FirstVector* AssignIv(StandardTemplates.FirstVector* self, StandardTemplates.FirstVector* _Right)
    {
        AssignFirstVector((StandardTemplates.FirstVectorStorage*)self, (StandardTemplates.FirstVectorStorage*)_Right);
        return self;
    }

    internal static StandardTemplates.SecondVector* AssignIw(StandardTemplates.SecondVector* self, StandardTemplates.SecondVector* _Right)
    {
        AssignSecondVector((StandardTemplates.SecondVectorStorage*)self, (StandardTemplates.SecondVectorStorage*)_Right);
        return self;
    }

    /// <summary>
    /// Nulls the storage pointer at offset 0 and zeroes the two words at offsets 4 and 8, giving an
    /// empty vector.
    /// </summary>
    internal static StandardTemplates.PointerVector* ResetOs(StandardTemplates.PointerVector* self)
    {
        *(void**)self = null;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Frees storage only when the pointer at offset 0 is set, then clears all three words so the
    /// vector is empty and a repeat call frees nothing.
    /// </summary>
    internal static void ReleaseOs(StandardTemplates.PointerVector* self)
    {
        if (*(void**)self != null)
        {
            ReleaseContainerBase((StandardTemplates._Container_base0*)self);
            delete(*(void**)self);
        }
        *(void**)self = null;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
    }

    /// <summary>
    /// GetOsFirst copies the word at offset 0, and GetOsSecond the word at offset 4, into the
    /// caller's iterator.
    /// </summary>
    internal static StandardTemplates.VectorIterator* GetOsFirst(StandardTemplates.PointerVector* self, StandardTemplates.VectorIterator* iterator)
    {
        *(void**)iterator = *(void**)self;
        return iterator;
    }

    internal static StandardTemplates.VectorIterator* GetOsSecond(StandardTemplates.PointerVector* self, StandardTemplates.VectorIterator* iterator)
    {
        *(void**)iterator = *(void**)((byte*)self + 4);
        return iterator;
    }

    /// <summary>
    /// Same empty state as ResetOs, for the AngleParam vector.
    /// </summary>
    internal static StandardTemplates.AngleParamVector* ResetOt(StandardTemplates.AngleParamVector* self)
    {
        *(void**)self = null;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static void ReleaseOt(StandardTemplates.AngleParamVector* self)
    {
        if (*(void**)self != null)
        {
            ReleaseContainerBase((StandardTemplates._Container_base0*)self);
            delete(*(void**)self);
        }
        *(void**)self = null;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
    }

    internal static StandardTemplates.AngleParamVector* AssignOt(StandardTemplates.AngleParamVector* self, StandardTemplates.AngleParamVector* _Right)
    {
        // Copies _Right's elements into self, 16 bytes each, reusing existing storage where it
        // can; a self-assignment does nothing.
        if (self != _Right)
        {
            ReleaseContainerBase((StandardTemplates._Container_base0*)self);
            AngleParam* first;
            AngleParam* rightFirst;
            int newCount;
            AngleParam* middle;
            int oldCount;
            AngleParam* rightLast;
            rightLast = *(AngleParam**)((byte*)_Right + 4);
            rightFirst = *(AngleParam**)_Right;
            // Counts are byte spans shifted right by 4, one per 16-byte element, so 48 bytes give
            // 3.
            newCount = (int)((byte*)rightLast - (byte*)rightFirst) >> 4;
            // An empty source only clears self.
            if (newCount == 0)
            {
                ClearAngleVector(self);
            }
            else
            {
                first = *(AngleParam**)self;
                oldCount = (int)(*(byte**)((byte*)self + 4) - (byte*)first) >> 4;
                // Case 1: the current size already covers the new count, so elements are
                // overwritten in place and the end pointer at offset 4 moves to first plus
                // newCount * 16.
                if ((uint)newCount <= (uint)oldCount)
                {
                    CopyAngleParams(rightFirst, rightLast, first);
                    *(byte**)((byte*)self + 4) = ((int)(*(byte**)((byte*)_Right + 4) - *(byte**)_Right) >> 4) * 16 + *(byte**)self;
                }
                else if ((uint)newCount <= (uint)((int)(*(byte**)((byte*)self + 8) - (byte*)first) >> 4))
                {
                    // Case 2: capacity, measured to the pointer at offset 8, is enough but the
                    // size is not. If self holds 2 with room for 4 and _Right holds 3, the first 2
                    // are overwritten, the third is constructed in the free slot, and the end
                    // pointer moves past it.
                    middle = (AngleParam*)(oldCount * 16 + (byte*)rightFirst);
                    CopyAngleParams(rightFirst, middle, first);
                    *(AngleParam**)((byte*)self + 4) = UninitializedCopyAngleParams(self, middle, *(AngleParam**)((byte*)_Right + 4), *(AngleParam**)((byte*)self + 4));
                }
                else
                {
                    // Case 3: capacity is too small, so the old storage is freed and room for
                    // exactly newCount elements is reserved; the copy and the end update happen
                    // only when ReserveAngleVector returns true.
                    if (first != null)
                        delete(first);
                    uint capacity;
                    capacity = (uint)((int)(*(byte**)((byte*)_Right + 4) - *(byte**)_Right) >> 4);
                    if (ReserveAngleVector(self, capacity))
                    {
                        *(AngleParam**)((byte*)self + 4) = UninitializedCopyAngleParams(self, *(AngleParam**)_Right, *(AngleParam**)((byte*)_Right + 4), *(AngleParam**)self);
                    }
                }
            }
        }
        return self;
    }

    internal static void ReleaseJl(StandardTemplates.FourthContainer* self) => DestroyFourthContainer(self);
}
