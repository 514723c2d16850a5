using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace ServerComponent.Wizard.View
{
    /// <summary>
    /// The wait form shown while the wizard talks to a server.
    /// </summary>
    public class PleaseWait : WaitForm
    {
        public PleaseWait()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(240, 60);
            Text = "Please wait";
            Controls.Add(new Label { Text = "Please wait...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }
    }
}
