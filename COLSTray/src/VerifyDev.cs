using System;
using System.Windows.Forms;

namespace COLSTray
{
    /// <summary>
    /// Device licence: asks the service for the licence of one device for the selected key and
    /// module. A refusal is shown and the dialog stays open.
    /// </summary>
    public partial class VerifyDev : Form
    {
        private System.Resources.ResourceManager _rm;
        private int _moduleid;

        public VerifyDev(System.Resources.ResourceManager rm, string key, int moduleid, string moduleName)
        {
            _rm = rm;
            _moduleid = moduleid;
            InitializeComponent();
            uxKey.Text = key;
            uxModule.Text = moduleid + " " + moduleName;
        }

        private void uxOkBtn_Click(object sender, EventArgs e)
        {
            if (uxDevice.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, _rm.GetString("EmptyDeviceId"), Text);
                return;
            }
            Interop.DalnerixMLLib.COLSCore core = new Interop.DalnerixMLLib.COLSCoreClass();
            string errorMsg;
            (core as Interop.DalnerixMLLib.ICOLSCore2).DownloadDeviceLicense(uxKey.Text, _moduleid, uxDevice.Text.Trim(), out errorMsg);
            // The answer is "err#" followed by "#"-separated parts when the server refuses.
            if (errorMsg.StartsWith("err#"))
            {
                MessageBox.Show(this, string.Join("\n", errorMsg.Substring(4).Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries)), _rm.GetString("DeviceLicenceRefused"));
                return;
            }
            MessageBox.Show(this, _rm.GetString("DeviceLicenceDownloaded"), Text);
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
