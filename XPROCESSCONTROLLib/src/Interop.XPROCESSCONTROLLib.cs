/*
 * Declares managed bindings so C# code can drive a COM control's window, screen-position and
 * account members through COM interop. Writing new XProcessControlCtl() creates an
 * XProcessControlCtlClass instance through the CoClass attribute. Each call then goes through the
 * IXProcessControlCtl contract, with strings sent as BSTRs and results returned through out and
 * ref integers or tagRECT values. The event side declares no methods, so no events reach managed
 * code. The GUIDs, method order and DispIds must match the control's type library, or calls land
 * on the wrong member.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace XPROCESSCONTROLLib
{

        /// <summary>
        /// Sequential layout with 4-byte packing makes the memory match the native rectangle: four
        /// 32-bit integers, 16 bytes in all, in left, top, right, bottom order. Reordering or
        /// adding fields changes what the native side reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct tagRECT
    {
                /// <summary>
                /// Each coordinate is marshaled as a 4-byte signed integer, the same size as a C#
                /// int, so the struct can be passed without conversion.
                /// </summary>
                [MarshalAs(UnmanagedType.I4)]
        public int left;

                [MarshalAs(UnmanagedType.I4)]
        public int top;

                [MarshalAs(UnmanagedType.I4)]
        public int right;

                [MarshalAs(UnmanagedType.I4)]
        public int bottom;
    }

    /// <summary>
    /// Dual interface, so callers reach each member either by vtable slot or through IDispatch by
    /// DispId. Vtable calls bind by position, so the declaration order here must follow the native
    /// interface.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("1BC97412-9258-4FEE-AD5C-647654A9249B")]
    public interface IXProcessControlCtl
    {
        /// <summary>
        /// The runtime builds a BSTR from the window name for the call and frees it afterwards. The
        /// handle crosses as a 32-bit integer.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void SetWindowHandle([In, MarshalAs(UnmanagedType.BStr)] string bstrSetWnd, [In] int lHandle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void RequestScreenOptimization([In, MarshalAs(UnmanagedType.BStr)] string bstrSetWnd);
        /// <summary>
        /// Nine out values: two groups of x, y, width and height, then pDualMon. With out, the
        /// caller's variables need no initial value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void FindLivePos(out int pX, out int pY, out int pWidth, out int pHeight, out int pX2, out int pY2, out int pWidth2, out int pHeight2, out int pDualMon);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void FindSearchPos(out int pX, out int pY, out int pWidth, out int pHeight);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void FindConfigPos(out int pX, out int pY, out int pWidth, out int pHeight);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void SwitchProcess([In, MarshalAs(UnmanagedType.BStr)] string bstrSrcWnd, [In, MarshalAs(UnmanagedType.BStr)] string bstrDestWnd);
        /// <summary>
        /// varValueData is marshaled as a VARIANT, so the boxed value's runtime type picks the
        /// variant type: an int becomes VT_I4 and a string becomes VT_BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void NotifyInternalConfigChanged([In, MarshalAs(UnmanagedType.BStr)] string bstrValueName, [In, MarshalAs(UnmanagedType.Struct)] object varValueData);
        /// <summary>
        /// plHandle is sent in and read back, so C# requires it to be assigned before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void GetWindowHandle([MarshalAs(UnmanagedType.BStr)] string bstrGetWnd, [In, Out] ref int plHandle);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void FindMapPos(out int pX, out int pY, out int pWidth, out int pHeight);
        /// <summary>
        /// The count comes back through an out parameter rather than a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void GetWindowCount(out int lCount);
        /// <summary>
        /// ID and PWD go in as BSTRs, and the runtime builds new strings from whatever BSTRs the
        /// callee leaves there. Both must be assigned before the call.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void GetRunningAccount([MarshalAs(UnmanagedType.BStr)] string APP, [MarshalAs(UnmanagedType.BStr), In, Out] ref string ID, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string PWD);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void SetRunningAccount([In, MarshalAs(UnmanagedType.BStr)] string ID, [In, MarshalAs(UnmanagedType.BStr)] string PWD);
        /// <summary>
        /// Passes pointers to two caller-owned tagRECT values, so both must exist before the call.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        void GetResolution2([In] ref tagRECT prcPrimary, [In] ref tagRECT prcNonPrimary);
        /// <summary>
        /// Sixteen out values in four groups of x, y, width and height, plus ActiveExpCnt passed in
        /// by value.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        void FindLivePos4(out int pX, out int pY, out int pWidth, out int pHeight, out int pX2, out int pY2, out int pWidth2, out int pHeight2, out int pX3, out int pY3, out int pWidth3, out int pHeight3, out int pX4, out int pY4, out int pWidth4, out int pHeight4, [In] int ActiveExpCnt);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void GetLiveExpCount(out int lCount);
    }
    /// <summary>
    /// Shares IXProcessControlCtl's GUID and adds no members. It exists so the CoClass attribute
    /// can map creation to XProcessControlCtlClass.
    /// </summary>
    [ComImport, Guid("1BC97412-9258-4FEE-AD5C-647654A9249B"), CoClass(typeof(XProcessControlCtlClass))]
    public interface XProcessControlCtl : IXProcessControlCtl
    {
    }

    /// <summary>
    /// Outgoing dispatch-only interface with no methods declared.
    /// </summary>
    [ComImport, Guid("29DDB99A-583B-40E1-B1D5-A5E17B4A13D3"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IXProcessControlCtlEvents
    {
    }

    /// <summary>
    /// Names the source interface and the provider type that the runtime uses to hook up events.
    /// With no members here, there is nothing to subscribe to.
    /// </summary>
    [ComEventInterface(typeof(_IXProcessControlCtlEvents), typeof(_IXProcessControlCtlEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IXProcessControlCtlEvents_Event
    {
    }

    /// <summary>
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so callers use
    /// the implemented interfaces. The ComSourceInterfaces string lists source interfaces by full
    /// name, separated and ended by null characters.
    /// </summary>
    [ComImport, Guid("FA6E2EA9-D816-4F00-940B-609C9E8847A4"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("XPROCESSCONTROLLib._IXProcessControlCtlEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class XProcessControlCtlClass : IXProcessControlCtl, XProcessControlCtl, _IXProcessControlCtlEvents_Event
    {
                /// <summary>
                /// The extern members have no bodies; InternalCall lets the runtime forward each
                /// call to the wrapped COM object. DispIds repeat IXProcessControlCtl's, so
                /// late-bound and early-bound calls reach the same member.
                /// </summary>
                [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetWindowHandle([In, MarshalAs(UnmanagedType.BStr)] string bstrSetWnd, [In] int lHandle);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RequestScreenOptimization([In, MarshalAs(UnmanagedType.BStr)] string bstrSetWnd);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void FindLivePos(out int pX, out int pY, out int pWidth, out int pHeight, out int pX2, out int pY2, out int pWidth2, out int pHeight2, out int pDualMon);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FindSearchPos(out int pX, out int pY, out int pWidth, out int pHeight);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FindConfigPos(out int pX, out int pY, out int pWidth, out int pHeight);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SwitchProcess([In, MarshalAs(UnmanagedType.BStr)] string bstrSrcWnd, [In, MarshalAs(UnmanagedType.BStr)] string bstrDestWnd);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void NotifyInternalConfigChanged([In, MarshalAs(UnmanagedType.BStr)] string bstrValueName, [In, MarshalAs(UnmanagedType.Struct)] object varValueData);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void GetWindowHandle([MarshalAs(UnmanagedType.BStr)] string bstrGetWnd, [Out, In] ref int plHandle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void FindMapPos(out int pX, out int pY, out int pWidth, out int pHeight);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void GetWindowCount(out int lCount);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetRunningAccount([MarshalAs(UnmanagedType.BStr)] string APP, [MarshalAs(UnmanagedType.BStr), In, Out] ref string ID, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string PWD);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetRunningAccount([In, MarshalAs(UnmanagedType.BStr)] string ID, [In, MarshalAs(UnmanagedType.BStr)] string PWD);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetResolution2([In] ref tagRECT prcPrimary, [In] ref tagRECT prcNonPrimary);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FindLivePos4(out int pX, out int pY, out int pWidth, out int pHeight, out int pX2, out int pY2, out int pWidth2, out int pHeight2, out int pX3, out int pY3, out int pWidth3, out int pHeight3, out int pX4, out int pY4, out int pWidth4, out int pHeight4, [In] int ActiveExpCnt);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void GetLiveExpCount(out int lCount);
    }

    /// <summary>
    /// Implements the event interface, but that interface has no methods, so this sink receives no
    /// callbacks.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IXProcessControlCtlEvents_SinkHelper : _IXProcessControlCtlEvents
    {
        /// <summary>
        /// Public cookie field. Only the constructor here sets it, to zero.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Internal, so only code in this assembly can create a sink.
        /// </summary>
        internal _IXProcessControlCtlEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
