/*
 * Wraps native property-tree data in managed adapter classes that read and write fields at fixed
 * byte offsets of native pointers, and return fallback values instead of dereferencing when a
 * pointer is null. Disposable helpers hold unmanaged memory, such as an HGlobal Unicode string or
 * a native buffer, and release it through the Dispose(bool) pattern followed by
 * GC.SuppressFinalize. PropertyTreeAdapter hands out its root node through PropertyNodeFactory,
 * and PropertyNodeMangerFactory picks a leaf or group manager from a node's PropType.
 * ModuleUninitializer is a process-wide stack of handlers that runs under a lock when the app
 * domain unloads or the process exits. The enums fix integer codes for function kinds, property
 * kinds and error results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.VisualC;
using msclr.interop;
using nce;

namespace msclr.interop
{
    /// <summary>
    /// Holds a static flag, _Needs_Context, which starts as true and is shared by every derived
    /// marshaler.
    /// </summary>
    internal class context_node_base
    {
        public context_node_base()
        {
        }

        public static bool _Needs_Context = true;
    }


    /// <summary>
    /// Collects objects in _clean_up_list. Dispose(true) walks the list and disposes each entry
    /// that implements IDisposable.
    /// </summary>
    internal class marshal_context : IDisposable
    {
        internal readonly LinkedList<Object> _clean_up_list = new LinkedList<Object>();

        /// <summary>
        /// Creates a new context that can be used to marshal sequences
        /// of one or more strings.
        /// </summary>
        public marshal_context()
        {
        }

        void CleanUp()
        {
            foreach (Object item in _clean_up_list)
            {
                // The as-cast yields null for non-disposable and null entries, so they are skipped
                // without an exception.
                IDisposable disposable = item as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
        }

        /// <summary>
        /// Destroys all marshalled strings created in this context.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Cleanup runs only for an explicit Dispose. A call with false does nothing.
            if (disposing)
            {
                CleanUp();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // SuppressFinalize keeps the runtime from calling a finalizer on this object once it
            // has been disposed.
            GC.SuppressFinalize(this);
        }
    };
}

namespace msclr
{
    namespace interop
    {
        /// <summary>
        /// Holds a native sbyte pointer. Both branches of Dispose(bool) pass it to Module1.gz, and
        /// the finalize branch goes through FreeBufferOnFinalize.
        /// </summary>
        internal class NativeHandleHolder : context_node_base, IDisposable
        {
            unsafe sbyte* _ptr;

            unsafe void FreeBuffer()
            {
                Module1.gz(_ptr);
            }

            unsafe void FreeBufferOnFinalize()
            {
                Module1.gz(_ptr);
            }

            [HandleProcessCorruptedStateExceptions]
            protected virtual unsafe void Dispose(bool disposing)
            {
                if (disposing)
                {
                    Module1.gz(_ptr);
                }
                else
                {
                    FreeBufferOnFinalize();
                }

            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        };
    }
}

namespace msclr
{
    namespace interop
    {
        /// <summary>
        /// Copies a managed string to unmanaged memory, writes its address into the caller's char*
        /// slot, and keeps the IntPtr so that Dispose can release it with FreeHGlobal.
        /// </summary>
        internal class UnicodeStringMarshaler : context_node_base, IDisposable
        {
            IntPtr _ip;

            /// <summary>
            /// Marshal a managed string as a C-style, null-terminated Unicode string.
            /// The unmanaged copy is freed when the context is destroyed.
            /// </summary>
            public unsafe UnicodeStringMarshaler(char** _to_object /* char** */, String _from_object /* String ^ */)
            {
                IntPtr unmanagedString /* IntPtr */;
                // StringToHGlobalUni allocates (length + 1) * 2 bytes, so "ab" takes 6 bytes
                // including the terminator. A null string yields IntPtr.Zero, which writes a null
                // pointer to the caller, and the Zero checks then skip every free.
                unmanagedString = Marshal.StringToHGlobalUni(_from_object);
                _ip = unmanagedString;
                *_to_object = (char*)_ip.ToPointer();
            }

            void FreeString()
            {
                if ((IntPtr)_ip != IntPtr.Zero)
                    Marshal.FreeHGlobal(_ip);
            }

            void FreeStringOnFinalize()
            {
                if ((IntPtr)_ip != IntPtr.Zero)
                    Marshal.FreeHGlobal(_ip);
            }

            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose(bool disposing)
            {
                // Disposing zeroes the handle after freeing it, so a second Dispose frees nothing.
                if (disposing)
                {
                    if ((IntPtr)_ip != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(_ip);
                        _ip = IntPtr.Zero;
                    }
                }
                else
                {
                    FreeStringOnFinalize();
                }

            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        };
    }
}


/// <summary>
/// Has only a private constructor and no other members, so no code outside the class can create an
/// instance.
/// </summary>
public class VariantAdapter
{
    private VariantAdapter() 
    {
     
    }

}

/// <summary>
/// Reads fields of a native Property through m_pProperty at fixed byte offsets. Every member checks
/// the pointer for null first and returns a fallback instead.
/// </summary>
public class PropertyAdater
{
    protected unsafe Property* m_pProperty;

    public unsafe double varMin
    {
        get
        {
            // The pointer itself is passed to Module1.gy as a CVariant*, so the minimum comes from
            // offset 0. With no property attached, the result is double.MinValue.
            if (m_pProperty != null)
                return Module1.gy((CVariant*)m_pProperty);
            return double.MinValue;
        }
    }

    public unsafe double varMax
    {
        get
        {
            if (m_pProperty != null)
            {
                // Offset 16 equals CVariant's declared size, so this passes the second 16-byte
                // slot. With no property attached, the result is double.MaxValue.
                return Module1.gy((CVariant*)((byte*)m_pProperty + 16));
            }
            return double.MaxValue;
        }
    }

    public unsafe int vecVarValueCount()
    {
        if (m_pProperty == null)
            return 0;

        // Subtracts the int at offset 32 from the int at offset 36, then shifts right by 5, which
        // divides the byte difference by 32. For example, a difference of 96 gives 3.
        return (*(int*)((byte*)m_pProperty + 32 + 4) - *(int*)((byte*)m_pProperty + 32)) >> 5;
    }

    public unsafe bool bModify
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            if (m_pProperty == null)
                return false;
            // Byte 48 holds the flag, and any non-zero byte reads as true. The setter does nothing
            // when no property is attached.
            return *((byte*)m_pProperty + 48) != 0;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            if (m_pProperty == null)
                return;
            *(bool*)((byte*)m_pProperty + 48) = value;
        }
    }


    /// <summary>
    /// 単位変換するかどうか
    /// </summary>
    public unsafe bool bUnitConvert
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            if (m_pProperty == null)
                return false;
            // Uses the same scheme as bModify at byte 49, so a write made with no property
            // attached is dropped.
            return *((byte*)m_pProperty + 49) != 0;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            if (m_pProperty == null)
                return;
            *(bool*)((byte*)m_pProperty + 49) = value;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsSetValue()
    {
        // True means a native Property is attached. It says nothing about the field values.
        return m_pProperty != null;
    }

};

public partial class PropertyNodeAdapter
{
    protected unsafe CPropertyNode* m_pPropertyNode;

    public unsafe int ID
    {
        get
        {
            // Returns 0 when no node is attached, so a 0 from ID alone cannot show whether a node
            // exists.
            if (m_pPropertyNode == null)
                return 0;
            return (int)Module1.gw(m_pPropertyNode);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsSetValue()
    {
        return m_pPropertyNode != null;
    }
};


/// <summary>
/// Adds only a constructor, which passes the node, boxed as ValueType, to the base constructor.
/// </summary>
public class PropertyGroupNodeAdapter : PropertyNodeAdapter
{
    //parameterized constructor
    public PropertyGroupNodeAdapter(ValueType pPropertyGroupNode_) : base(pPropertyGroupNode_)
    {

    }
   
};



public partial class PropertyNodeManager : PropertyNodeAdapter, IPropertyNodeManager, IDisposable
{
    /// <summary>
    /// Explicit disposal calls hk(). A false argument does nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            hk();
        }

    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
};

public partial class PropertyGourpNodeManager : PropertyGroupNodeAdapter, IPropertyNodeManager, IDisposable
{
    /// <summary>
    /// Explicit disposal calls hl(). A false argument does nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            hl();
        }

    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
};

public partial class PropertyNodeFactory
{
    /// <summary>
    /// The constructor is protected, and GetRoot calls the static Create without an instance.
    /// </summary>
    protected PropertyNodeFactory()
    {
    }
};

/// <summary>
/// Wraps a native CPropertyTree pointer. GetRoot and DeleteNode throw when no tree is attached,
/// while Free and IsSetValue accept a null tree.
/// </summary>
public class PropertyTreeAdapter : IDisposable
{
    protected unsafe CPropertyTree* m_pPropertyTree;


    /// <summary>
    /// Dispose(true) calls OnDispose, whose body is empty, so disposing does not release the tree.
    /// Free does that.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            OnDispose();
        }

    }


    void OnDispose()
    {
    }

    public unsafe PropertyNodeAdapter GetRoot()
    {
        if (m_pPropertyTree == null)
        {
            throw new Exception("PropertyNodeAdapter::m_pPropertyTree is nullptr");
        }
        // The result of Module1.go is cast to CPropertyNode* and handed to
        // PropertyNodeFactory.Create.
        return PropertyNodeFactory.Create((CPropertyNode*)Module1.go(m_pPropertyTree));
    }


    public unsafe int DeleteNode(int id)
    {
        if (m_pPropertyTree == null)
        {
            throw new Exception("PropertyNodeAdapter::m_pPropertyTree is nullptr");
        }
        // The id is reinterpreted as uint, so -1 is passed as 4294967295. The returned code is
        // cast back to int.
        return (int)Module1.gm(m_pPropertyTree, (uint)id);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsSetValue()
    {
        return m_pPropertyTree != null;
    }

    public unsafe void Free()
    {
        // Copying the pointer to a local and nulling the field after delete makes a second Free
        // return early rather than free the tree again.
        CPropertyTree* tree = m_pPropertyTree;
        if (tree == null)
            return;
        // Module1.gj runs on the tree before Module1.delete releases it. Swapping the two calls
        // would hand gj a freed pointer.
        Module1.gj(tree);
        Module1.@delete(tree);
        m_pPropertyTree = null;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
};

/// <summary>
/// A 16-byte native layout with no visible fields. Both helpers forward pointers to Module1
/// functions without touching the bytes here.
/// </summary>
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public struct CVariant
{
    [SpecialName]
    public static unsafe void CopyFrom(CVariant* target /* CVariant& */, CVariant* source /* CVariant */)
    {
        Module1.gg(target, source);
    }

    [SpecialName]
    public static unsafe void ReleaseValue(CVariant* target /* CVariant& */)
    {
        Module1.gh(target);
    }



};

namespace std
{
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    [NativeCppClass]
    internal struct NativeCopyHelper
    {
        /// <summary>
        /// Assign has an empty body, so calling it copies nothing.
        /// </summary>
        [SpecialName]
        public static unsafe void Assign(NativeCopyHelper* target, NativeCopyHelper* source)
        {
        }



    };
}

public class PropertyNodeMangerFactory
{
    public static IPropertyNodeManager Create( PropertyNodeAdapter propertyNodeAdapter)
    {
        // Returns null when the adapter has no native node, and also when PropType is neither
        // LEAF_PROPERTY nor GROUP_PROPERTY. For GROUP_PROPERTY, the adapter must be a
        // PropertyGroupNodeAdapter, or the cast throws InvalidCastException.
        if (propertyNodeAdapter.GetPropertyNode() == null)
            return null;
        //ノードが持つ属性の出しわけ
        if (propertyNodeAdapter.PropType == PropertyTypeAdapter.LEAF_PROPERTY)
            //単一属性
            return new PropertyNodeManager(propertyNodeAdapter);
        else if (propertyNodeAdapter.PropType == PropertyTypeAdapter.GROUP_PROPERTY)
            //グループ属性
            return new PropertyGourpNodeManager((PropertyGroupNodeAdapter)propertyNodeAdapter);
        return null;
    }

    /// <summary>
    /// The constructor is private, so callers use the static Create.
    /// </summary>
    PropertyNodeMangerFactory()
    {
    }
};


namespace std
{
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [DebugInfoInPDB]
    internal struct NativeSwapHelper
    {
        /// <summary>
        /// Swap has an empty body, so the two pointees are left unchanged.
        /// </summary>
        [SpecialName]
        public static unsafe void Swap(NativeSwapHelper* first, NativeSwapHelper* second)
        {
        }

    };
}

namespace b
{
    /// <summary>
    /// A singleton built by the static constructor. It stores EventHandlers on its Stack base and
    /// runs them when the current AppDomain unloads or the process exits. Adding and running
    /// handlers both take the same static lock.
    /// </summary>
    internal class ModuleUninitializer : Stack
    {

        /// <summary>
        /// Adds the specified event handler to the set.  This event handler will be
        /// called when the singleton is unloaded.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;
            // Marks the following try/finally as a constrained region, so the finally that
            // releases the lock gets prepared ahead of time.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                // Enter sets lockTaken only once the lock is held, so finally exits only a lock
                // that was actually taken.
                Monitor.Enter(@lock, ref lockTaken);
                // Prepares the handler ahead of time, so invoking it during unload does not need
                // to compile it then.
                RuntimeHelpers.PrepareDelegate(handler);
                // Handlers go on a Stack, so SingletonDomainUnload calls them in reverse order of
                // registration: last added, first called.
                this.Push(handler);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(@lock);
            }
        }

        [System.Security.SecurityCritical]
        static ModuleUninitializer()
        {
            _ModuleUninitializer = new ModuleUninitializer();
        }

        private static Object @lock = new Object();
        internal static ModuleUninitializer _ModuleUninitializer;

        /// <summary>
        /// Construct a new ModuleUninitializer object and registers the SingletonDomainUnload
        /// function with the current appdomain.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        ModuleUninitializer()
        {
            EventHandler handler =
                new EventHandler(this.SingletonDomainUnload);
            // Attaching one handler to both DomainUnload and ProcessExit lets the registered
            // handlers run on whichever of the two events the runtime raises.
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }
    
        /// <summary>
        /// Called when the singleton is unloaded, iterates through the set of handler
        /// and invokes them.  This releases any unmanaged resouces.
        /// </summary>
        [System.Security.SecurityCritical]
        [PrePrepareMethod]
        void SingletonDomainUnload(Object source, EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                Monitor.Enter(@lock, ref lockTaken);
                // Handlers are not popped, so they stay on the stack after running. An exception
                // from one handler ends the loop before the handlers below it run, and the finally
                // still releases the lock.
                foreach (EventHandler handler in this)
                    handler(source, arguments);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(@lock);
            }
        }
    }
}

/// <summary>
/// Each code is assigned explicitly, so reordering the members keeps their values.
/// </summary>
public enum FUNCTION_TYPE_ADAPTER
    {
        INSERT_NODE = 0,
        DELETE_NODE = 1,
        MODIFY_NODE = 2
    };


/// <summary>
/// PropertyNodeMangerFactory compares PropType with these two values, and any other value makes it
/// return null.
/// </summary>
public enum PropertyTypeAdapter
    {
        LEAF_PROPERTY = 0,
        GROUP_PROPERTY = 1
    };


/// <summary>
/// Zero is success, and each failure kind has its own fixed positive code.
/// </summary>
public enum PROPERTY_ERR_ADAPTER
    {
        PROP_SUCCESS = 0,
        FIND_ERR = 1,
        DELETE_ERR = 2,
        ADD_ERR = 3,
        MODITY_ERR = 4
    };
