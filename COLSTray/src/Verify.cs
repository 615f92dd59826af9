using System;
using System.Windows.Forms;

namespace COLSTray
{
    /// <summary>
    /// Phone activation: the user reads the service's token out, gets an activation code back and
    /// gives it here; the service checks it. A refusal is shown and the dialog stays open.
    /// </summary>
    public partial class Verify : Form
    {
        private System.Resources.ResourceManager _rm;

        public Verify(System.Resources.ResourceManager rm)
        {
            _rm = rm;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            uxTKey.Text = new Interop.DalnerixMLLib.COLSCoreClass().TKey;
        }

        private void uxOkBtn_Click(object sender, EventArgs e)
        {
            if (uxCode.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, _rm.GetString("EmptyActivationCode"), Text);
                return;
            }
            Interop.DalnerixMLLib.COLSCore core = new Interop.DalnerixMLLib.COLSCoreClass();
            string errorMsg;
            (core as Interop.DalnerixMLLib.ICOLSCore2).ActivateByPhone(uxCode.Text.Trim(), out errorMsg);
            if (errorMsg != "ok#")
            {
                MessageBox.Show(this, errorMsg.StartsWith("err#") ? errorMsg.Substring(4) : errorMsg, _rm.GetString("ActivationRefused"));
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void uxCancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
