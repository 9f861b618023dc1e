/*
 * Pairs a column index with a Windows Forms SortOrder in public fields, set by the second
 * constructor or left at defaults.
 */
using System.Windows.Forms;

namespace FPSLogViewer
{
    public class ColummSortOrder
    {
        public int m_iIndex;
        public SortOrder m_Order;

        public ColummSortOrder()
        {
 
        }
        public ColummSortOrder(int index, SortOrder order)
        {
            m_iIndex = index;
            m_Order = order;
        }
    }
}
