namespace FPSLogViewer
{
    /// <summary>
    /// A window that registers with LogViewerMain through addObserver.
    /// </summary>
    public interface Observer
    {
    }
}
