using System.Collections;

namespace FPSLogViewer
{
    /// <summary>
    /// The viewer's main object; the windows that show its logs register with it as observers.
    /// </summary>
    public class LogViewerMain
    {
        private ArrayList m_arrObservers = new ArrayList();

        public void addObserver(Observer o)
        {
            if (!m_arrObservers.Contains(o))
                m_arrObservers.Add(o);
        }
    }
}
