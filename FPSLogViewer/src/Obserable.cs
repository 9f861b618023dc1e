/*
 * Declares getters and setters for a search range's start and end date and time, each held as a
 * string.
 */
namespace FPSLogViewer
{
    public interface Obserable
    {
        string GetSearchStartDate();
        string GetSearchStartTime();
        string GetSearchEndDate();
        string GetSearchEndTime();
        void SetSearchStartDate(string s);
        void SetSearchStarTime(string s);
        void SetSearchEndDate(string s);
        void SetSearchEndTime(string s);
    }
}
