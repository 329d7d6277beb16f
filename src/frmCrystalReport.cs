/*
 * Form that only hosts the docked report viewer built by InitializeComponent.
 */
using System.Windows.Forms;

namespace CounterCaller
{
    public partial class frmCrystalReport : Form
    {
        public frmCrystalReport()
        {
            InitializeComponent();
        }
    }
}
