// STAND-IN for the Microsoft Excel interop assembly (Microsoft.Office.Interop.Excel).
// Excel is a host program that is not part of this project and is not rebuilt. This assembly
// holds only the members that UpdateCommon.ClassDefine.ReadExcelRelease calls. Creating an
// Application reports what a PC without Excel reports: the COM class is not registered.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            // REGDB_E_CLASSNOTREG, as CoCreateInstance answers where Excel is not installed.
            throw new COMException("Microsoft Excel is not installed on this computer.", unchecked((int)0x80040154));
        }

        public Workbooks Workbooks { get { return null; } }

        public void Quit()
        {
        }
    }

    public interface Workbooks
    {
        Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter,
            object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad);
        void Close();
    }

    public interface Workbook
    {
        Sheets Worksheets { get; }
    }

    public interface Sheets
    {
        object get_Item(object Index);
    }

    public interface Worksheet
    {
        Range get_Range(object Cell1, object Cell2);
    }

    public interface Range
    {
        object Value { get; }
    }
}
