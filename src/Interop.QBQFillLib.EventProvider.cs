/*
 * Maps subscriptions to the _IQFillEvents_Event interface's SelectionChanged and ListEmptied
 * events onto this provider's add_ and remove_ methods. Finalize detaches the sink helpers this
 * provider has recorded from the COM connection point. It holds the instance's monitor throughout,
 * unadvises each helper's cookie, then releases the connection point, and the finally block frees
 * the lock even when a step throws.
 */
namespace QBQFillLib {
    
    
    internal sealed partial class _IQFillEvents_EventProvider {
        
        event _IQFillEvents_SelectionChangedEventHandler _IQFillEvents_Event.SelectionChanged {
            add {
                this.add_SelectionChanged(value);
            }
            remove {
                this.remove_SelectionChanged(value);
            }
        }
        
        event _IQFillEvents_ListEmptiedEventHandler _IQFillEvents_Event.ListEmptied {
            add {
                this.add_ListEmptied(value);
            }
            remove {
                this.remove_ListEmptied(value);
            }
        }
        
        public void Finalize() {
            int cnt;
            int index;
            _IQFillEvents_SinkHelper sinkHelper;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint != null)) {
                    cnt = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < cnt); index = (index + 1)) {
                        sinkHelper = ((_IQFillEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // An Unadvise that throws jumps to the empty catch, so any later cookies
                        // stay advised and the connection point is not released.
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception) {
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
