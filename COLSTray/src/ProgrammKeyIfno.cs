using System;
using System.Windows.Forms;

namespace COLSTray
{
    /// <summary>
    /// Says the HASP key is being programmed while Program's worker thread does it; the worker
    /// hands its outcome to Result, and only then can the dialog be closed.
    /// </summary>
    public partial class ProgrammKeyIfno : Form
    {
        private System.Resources.ResourceManager _rm;

        public ProgrammKeyIfno(System.Resources.ResourceManager rm)
        {
            _rm = rm;
            InitializeComponent();
            uxInfo.Text = _rm.GetString("HASPProgramming");
        }

        public string HaspFileName { get; set; }

        private delegate void ResultCallback(string text);

        /// <summary>
        /// Called from the worker thread; the text is shown on the dialog's own thread.
        /// </summary>
        public void Result(string text)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ResultCallback(Result), new object[] { text });
                return;
            }
            uxInfo.Text = text;
            uxCloseBtn.Enabled = true;
        }

        private void uxCloseBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
