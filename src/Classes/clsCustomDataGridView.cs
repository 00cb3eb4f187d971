/*
 * A DataGridView subclass whose only change is turning on double buffering when it is constructed.
 */
using System.Windows.Forms;

namespace DreamboxManagerSuite.Classes
{
    class clsCustomDataGridView:DataGridView
    {
        public clsCustomDataGridView()
        {
            base.DoubleBuffered = true;
        }
    }
}
