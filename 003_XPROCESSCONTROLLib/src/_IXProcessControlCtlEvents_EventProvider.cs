namespace XPROCESSCONTROLLib
{
    internal sealed class _IXProcessControlCtlEvents_EventProvider : global::XPROCESSCONTROLLib._IXProcessControlCtlEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
            System.Guid g1 = new System.Guid(new byte[] { (byte)154, (byte)185, (byte)221, (byte)41, (byte)59, (byte)88, (byte)225, (byte)64, (byte)177, (byte)213, (byte)165, (byte)225, (byte)123, (byte)74, (byte)19, (byte)211 });
            // Throws if the container has no connection point for this interface ID, leaving
            // m_ConnectionPoint unset.
            m_ConnectionPointContainer.FindConnectionPoint(ref g1, out tmp);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmp;
            // Each call to Init replaces this list, dropping helpers already recorded.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public _IXProcessControlCtlEvents_EventProvider(object container)
        {
            // The cast throws unless the object implements IConnectionPointContainer, which Init
            // needs for its lookup.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }
    }
}
