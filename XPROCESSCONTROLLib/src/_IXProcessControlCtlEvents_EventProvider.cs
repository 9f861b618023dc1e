/*
 * Wraps a COM object's connection point container for the events interface: the constructor stores
 * the container, and Init looks up one connection point by a fixed interface identifier and starts
 * an empty list for event sink helpers.
 */
namespace XPROCESSCONTROLLib
{
    internal sealed class _IXProcessControlCtlEvents_EventProvider : global::XPROCESSCONTROLLib._IXProcessControlCtlEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        private void Init()
        {
            System.Guid g1 = new System.Guid(new byte[] { 154, 185, 221, 41, 59, 88, 225, 64, 177, 213, 165, 225, 123, 74, 19, 211 });
            // Init needs the container set by the constructor, and the found point is written
            // straight into the field.
            m_ConnectionPointContainer.FindConnectionPoint(ref g1, out m_ConnectionPoint);
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public _IXProcessControlCtlEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException if the object does not implement
            // IConnectionPointContainer.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            // Dispose only suppresses finalization.
            System.GC.SuppressFinalize(this);
        }
    }
}
