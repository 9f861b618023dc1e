/*
 * Declares an empty class with no fields, methods or other members.
 */
using System.Windows.Forms;

namespace FPSLogViewer
{
    class ChkFile
    {
        
    }
}
