// Stand-in for the QuickBooks QuickFill ActiveX control (QFillClass), a Windows COM server that
// cannot be created here. It keeps the font and company file it is given, and plays both the
// COM runtime's part (creating the event provider that _IQFillEvents_Event names) and the
// control's connection point (advising sinks and calling them when an item is picked).
namespace QBQFillLib.Stubs {
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    public class QFillControl : QFill, IConnectionPointContainer, IConnectionPoint, IDisposable {
        
        private readonly Dictionary<int, _IQFillEvents> sinks = new Dictionary<int, _IQFillEvents>();
        
        private int lastCookie;
        
        private _IQFillEvents_Event provider;
        
        public stdole.IFontDisp Font { get; private set; }
        
        public object CompanyFile { get; private set; }
        
        public void let_Font(stdole.IFontDisp ppFont) {
            this.Font = ppFont;
        }
        
        public void SetCompanyFile(object newVal) {
            this.CompanyFile = newVal;
        }
        
        private _IQFillEvents_Event Provider {
            get {
                if ((this.provider == null)) {
                    Type type = typeof(_IQFillEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
                    this.provider = ((_IQFillEvents_Event)(Activator.CreateInstance(type, this)));
                }
                return this.provider;
            }
        }
        
        public event _IQFillEvents_SelectionChangedEventHandler SelectionChanged {
            add {
                this.Provider.SelectionChanged += value;
            }
            remove {
                this.Provider.SelectionChanged -= value;
            }
        }
        
        public event _IQFillEvents_ListEmptiedEventHandler ListEmptied {
            add {
                this.Provider.ListEmptied += value;
            }
            remove {
                this.Provider.ListEmptied -= value;
            }
        }
        
        public void Select(string itemText) {
            foreach (_IQFillEvents sink in this.sinks.Values) {
                sink.SelectionChanged(itemText);
            }
        }
        
        public void EmptyList() {
            foreach (_IQFillEvents sink in this.sinks.Values) {
                sink.ListEmptied();
            }
        }
        
        public void Dispose() {
            ((IDisposable)(this.provider))?.Dispose();
        }
        
        /// <summary>
        /// In this stub any other interface ID yields a null connection point without error,
        /// whereas a COM container returns CONNECT_E_NOCONNECTION, which .NET interop raises as an
        /// exception.
        /// </summary>
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) {
            ppCP = ((riid == typeof(_IQFillEvents).GUID) ? this : null);
        }
        
        public void Advise(object pUnkSink, out int pdwCookie) {
            pdwCookie = ++this.lastCookie;
            this.sinks.Add(pdwCookie, ((_IQFillEvents)(pUnkSink)));
        }
        
        /// <summary>
        /// In this stub an unknown cookie is silently ignored, whereas a COM connection point
        /// returns CONNECT_E_NOCONNECTION.
        /// </summary>
        public void Unadvise(int dwCookie) {
            this.sinks.Remove(dwCookie);
        }
        
        /// <summary>
        /// This stub throws from these enumeration and lookup methods, which a COM connection point
        /// and container implement.
        /// </summary>
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) {
            throw new NotImplementedException();
        }
        
        public void GetConnectionInterface(out Guid pIID) {
            throw new NotImplementedException();
        }
        
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) {
            throw new NotImplementedException();
        }
        
        public void EnumConnections(out IEnumConnections ppEnum) {
            throw new NotImplementedException();
        }
    }
    
    // Stand-in for OLE's StdFont, the font object a caller hands to let_Font.
    public class OleFont : stdole.IFontDisp {
        
        public string Name { get; set; }
        
        public decimal Size { get; set; }
        
        public bool Bold { get; set; }
        
        public bool Italic { get; set; }
        
        public bool Underline { get; set; }
        
        public bool Strikethrough { get; set; }
        
        public short Weight { get; set; }
        
        public short Charset { get; set; }
    }
}
