/*
 * Lays a full-size "work in progress" overlay over a form and returns it.
 */
using System.Windows.Forms;

namespace DecMECMesh
{
    public partial class WorkInProgress : UserControl
    {
        public WorkInProgress()
        {
            InitializeComponent();
        }

        public static WorkInProgress Create(Form form)
        {
            WorkInProgress wip = new WorkInProgress();
            wip.Dock = DockStyle.Fill;
            wip.Parent = form;
            wip.BringToFront();
            // Repaints the form right away so the overlay is visible at once.
            form.Update();

            return wip;
        }
    }
}
