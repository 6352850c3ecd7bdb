/*
 * Declares the managed view of a COM component and its outgoing event interface, so .NET code can
 * create the object, call it through dispatch IDs, and subscribe to its events as ordinary .NET
 * events. Handlers added to a QFillClass instance go through the event provider, which finds the
 * component's connection point, then advises one sink helper per handler. The sink helper receives
 * the component's callbacks and forwards them to the stored delegate. Provider state is guarded by
 * locking on the provider instance.
 */
namespace QBQFillLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The dual dispatch interface through which calls reach the component; the DispId on each
    /// method picks the member invoked on the COM side.
    /// </summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [GuidAttribute("2C769B5A-63B2-11D2-80AA-00805FCDE625")]
    [ComImportAttribute()]
    public interface IQFill {
        
        /// <summary>
        /// DispId -512 is the standard stock Font dispatch ID, and SpecialName with the let_ prefix
        /// makes this a by-value property put, so the font is assigned rather than returned.
        /// </summary>
        [DispId(-512)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName()]
        void let_Font(
                [ComAliasName("stdole.IFontDisp")]
                [In()]
                [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                    stdole.IFontDisp ppFont);
        
        /// <summary>
        /// The argument is marshalled as an IDispatch pointer, so any object passed must be exposed
        /// to COM through dispatch.
        /// </summary>
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetCompanyFile(
                [In()]
                [MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
                    object newVal);
    }
    
    /// <summary>
    /// Shares the IQFill GUID but carries the CoClass attribute, which lets C# code write new
    /// QFill() and get a QFillClass instance with both the methods and the events.
    /// </summary>
    [CoClassAttribute(typeof(QFillClass))]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("2C769B5A-63B2-11D2-80AA-00805FCDE625")]
    [ComImportAttribute()]
    public interface QFill : IQFill, _IQFillEvents_Event {
    }
    
    /// <summary>
    /// The outgoing callback interface, dispatch-only; the component calls these members on each
    /// advised sink, and its GUID is what the provider uses to find the connection point.
    /// </summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    [GuidAttribute("2C769B5D-63B2-11D2-80AA-00805FCDE625")]
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IQFillEvents {
        
        /// <summary>
        /// PreserveSig means no HRESULT is turned into an exception for this callback.
        /// </summary>
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SelectionChanged(
                [In()]
                [MarshalAs(UnmanagedType.BStr)]
                    string itemText);
        
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ListEmptied();
    }
    
    /// <summary>
    /// The ComEventInterface attribute tells the runtime to route add and remove of these events to
    /// the event provider type, rather than to the COM object itself.
    /// </summary>
    [ComEventInterfaceAttribute(typeof(_IQFillEvents), typeof(_IQFillEvents_EventProvider))]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ComVisibleAttribute(false)]
    public interface _IQFillEvents_Event {
        
        event _IQFillEvents_SelectionChangedEventHandler SelectionChanged;
        
        event _IQFillEvents_ListEmptiedEventHandler ListEmptied;
    }
    
    /// <summary>
    /// Each member has an explicit integer value, and that number is what a caller ends up passing,
    /// so renumbering a member changes what the component is given.
    /// </summary>
    public enum QFillListType {
        
        qfListNone = 0,
        
        qfListAccounts = 1,
        
        qfListNames = 2,
        
        qfListItems = 3,
        
        qfListClasses = 4,
        
        qfListTerms = 5,
        
        qfListShip = 6,
        
        qfListCustomerTypes = 7,
        
        qfListVendorTypes = 8,
        
        qfListDunningMessages = 9,
        
        qfListPaymentMethods = 10,
        
        qfListEmployees = 11,
        
        qfListMemorizedTransactions = 12,
        
        qfListMemorizedReports = 13,
        
        qfListTemplates = 14,
        
        qfListPayrollItems = 15,
        
        qfListToDos = 16,
        
        qfListJobTypes = 17,
        
        qfListSalesReps = 18,
        
        qfListCustomers = 19,
        
        qfListVendors = 20,
        
        qfListOtherNames = 21,
        
        qfListStates = 22,
    }
    
    public enum QFillListViewType {
        
        qfView_Ignore = 0,
        
        qfView_All = 1,
        
        qfView_Customer = 2,
        
        qfView_Vendor = 3,
        
        qfView_Employee = 4,
        
        qfView_Payee = 5,
    }
    
    public enum QFillSortMethod {
        
        qfSort_None = 0,
        
        qfSort_Ascending = 1,
        
        qfSort_FreeAscending = 2,
    }
    
    /// <summary>
    /// The creatable runtime-callable wrapper; ComSourceInterfaces names the event interface as a
    /// null-separated list ending in a double null, which is what links the extern events to the
    /// provider.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ComImportAttribute()]
    [ComSourceInterfaces("QBQFillLib._IQFillEvents\0\0")]
    [GuidAttribute("AB7E94D8-E95D-4058-96F9-4FFABBCDDC54")]
    public class QFillClass : IQFill, QFill, _IQFillEvents_Event {
        
        [DispId(-512)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern void let_Font(
                [ComAliasName("stdole.IFontDisp")]
                [In()]
                [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                    stdole.IFontDisp ppFont);
        
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetCompanyFile(
                [In()]
                [MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
                    object newVal);
        
        public virtual extern event _IQFillEvents_SelectionChangedEventHandler SelectionChanged;
        
        public virtual extern event _IQFillEvents_ListEmptiedEventHandler ListEmptied;
    }
    
    /// <summary>
    /// Receives callbacks on behalf of exactly one subscribed handler; each add creates its own
    /// instance, which holds only the delegate for that event.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class _IQFillEvents_SinkHelper : _IQFillEvents {
        
        /// <summary>
        /// Every sink on the connection point gets every event, so a sink made for ListEmptied also
        /// gets SelectionChanged calls; the null check drops them.
        /// </summary>
        public _IQFillEvents_SelectionChangedEventHandler m_SelectionChangedDelegate;
        
        public _IQFillEvents_ListEmptiedEventHandler m_ListEmptiedDelegate;
        
        /// <summary>
        /// The cookie returned by Advise, kept so removal can pass it to Unadvise for this same
        /// sink.
        /// </summary>
        public int m_dwCookie;
        
        public void SelectionChanged(string itemText) {
            if ((this.m_SelectionChangedDelegate != null)) {
                this.m_SelectionChangedDelegate(itemText);
            }
        }
        
        public void ListEmptied() {
            if ((this.m_ListEmptiedDelegate != null)) {
                this.m_ListEmptiedDelegate();
            }
        }
        
        internal _IQFillEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_SelectionChangedDelegate = null;
            this.m_ListEmptiedDelegate = null;
        }
    }
    
    /// <summary>
    /// The two delegate types match the callback signatures, so handlers receive exactly the
    /// arguments the component sends.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IQFillEvents_SelectionChangedEventHandler([In()] [MarshalAs(UnmanagedType.BStr)] string itemText);
    
    [ComVisibleAttribute(false)]
    public delegate void _IQFillEvents_ListEmptiedEventHandler();
    
    internal sealed partial class _IQFillEvents_EventProvider : _IQFillEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Held weakly so the provider does not keep the COM object alive; Init needs the target
        /// still reachable, or the cast yields null and the FindConnectionPoint call throws.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        
        /// <summary>
        /// One entry per subscribed handler, across both events; null until the first add and again
        /// after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Non-null means Init has run; each add checks it to decide whether to initialize lazily.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        private void Init() {
            // Looks up the connection point by the event interface GUID, then starts an empty sink
            // list for the handlers that follow.
            System.Guid eventsGuid = typeof(_IQFillEvents).GUID;
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref eventsGuid, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Runs under the provider lock; a failing Advise throws before the sink is stored, so the
        /// list never holds a sink without a valid cookie.
        /// </summary>
        public void add_SelectionChanged(_IQFillEvents_SelectionChangedEventHandler handler) {
            _IQFillEvents_SinkHelper sinkHelper;
            int eventCookie;
            bool acquiredLock = false;
            try {
                System.Threading.Monitor.Enter(this, ref acquiredLock);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new _IQFillEvents_SinkHelper();
                eventCookie = 0;
                // Advise is called per handler, so subscribing the same delegate twice makes two
                // sinks with two cookies, and the handler is then called twice per event.
                this.m_ConnectionPoint.Advise(sinkHelper, out eventCookie);
                sinkHelper.m_dwCookie = eventCookie;
                sinkHelper.m_SelectionChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                if (acquiredLock) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Scans for the first sink whose SelectionChanged delegate equals the handler; delegate
        /// equality compares target and method, so an equivalent new delegate matches. If no
        /// handlers were ever added, nothing happens.
        /// </summary>
        public void remove_SelectionChanged(_IQFillEvents_SelectionChangedEventHandler handler) {
            if ((this.m_aEventSinkHelpers != null)) {
                int cnt;
                int index;
                _IQFillEvents_SinkHelper sinkHelper;
                try {
                    System.Threading.Monitor.Enter(this);
                    cnt = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < cnt); index = (index + 1)) {
                        sinkHelper = ((_IQFillEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if ((sinkHelper.m_SelectionChangedDelegate != null)) {
                            if (sinkHelper.m_SelectionChangedDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // cnt is the count before removal, so 1 means the list is now
                                // empty: the connection point is released and both fields reset,
                                // and the next add runs Init again.
                                if ((cnt == 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Stops after one match, so with a duplicated subscription one
                                // remove takes away only one of the two sinks.
                                break;
                            }
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Same steps as add_SelectionChanged, except that the new sink holds only the ListEmptied
        /// delegate.
        /// </summary>
        public void add_ListEmptied(_IQFillEvents_ListEmptiedEventHandler handler) {
            _IQFillEvents_SinkHelper sinkHelper;
            int eventCookie;
            bool acquiredLock = false;
            try {
                System.Threading.Monitor.Enter(this, ref acquiredLock);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new _IQFillEvents_SinkHelper();
                eventCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out eventCookie);
                sinkHelper.m_dwCookie = eventCookie;
                sinkHelper.m_ListEmptiedDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                if (acquiredLock) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Same steps as remove_SelectionChanged, except that it matches on the ListEmptied
        /// delegate; sinks made for the other event are skipped because that field is null.
        /// </summary>
        public void remove_ListEmptied(_IQFillEvents_ListEmptiedEventHandler handler) {
            if ((this.m_aEventSinkHelpers != null)) {
                int cnt;
                int index;
                _IQFillEvents_SinkHelper sinkHelper;
                try {
                    System.Threading.Monitor.Enter(this);
                    cnt = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < cnt); index = (index + 1)) {
                        sinkHelper = ((_IQFillEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if ((sinkHelper.m_ListEmptiedDelegate != null)) {
                            if (sinkHelper.m_ListEmptiedDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((cnt == 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// The container must implement IConnectionPointContainer, or the cast throws here; no
        /// connection point is sought until the first handler is added.
        /// </summary>
        public _IQFillEvents_EventProvider(object container) {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container)), false);
        }
        
        /// <summary>
        /// Calls Finalize directly, then suppresses the garbage collector's finalization so the
        /// same cleanup does not run again.
        /// </summary>
        public void Dispose() {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
