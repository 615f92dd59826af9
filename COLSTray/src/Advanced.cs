using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace COLSTray
{
    /// <summary>
    /// The service's advanced settings. RestartVal tells Config what to do after the dialog: 0
    /// nothing, 1 restart the service (it reads ServerSQL when it starts), 2 stop it and register
    /// the components again.
    /// </summary>
    public partial class Advanced : Form
    {
        private System.Resources.ResourceManager _rm;
        private string oldServerSQL = "";

        public Advanced(System.Resources.ResourceManager rm)
        {
            _rm = rm;
            InitializeComponent();
        }

        public int RestartVal { get; private set; }

        /// <summary>
        /// The HKLM path of the program's key; Program.Main reads Language from the "COLS" one.
        /// </summary>
        public static string GetRegistryPath(string name)
        {
            return @"SOFTWARE\CALREBEX\" + name;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(GetRegistryPath("COLS")))
            {
                if (key != null)
                {
                    oldServerSQL = (string)key.GetValue("ServerSQL", "");
                }
            }
            uxServerSQL.Text = oldServerSQL;
        }

        private void uxSaveBtn_Click(object sender, EventArgs e)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(GetRegistryPath("COLS")))
            {
                key.SetValue("ServerSQL", uxServerSQL.Text.Trim());
            }
            if (uxServerSQL.Text.Trim() != oldServerSQL)
            {
                RestartVal = 1;
            }
            Close();
        }

        private void uxRegisterBtn_Click(object sender, EventArgs e)
        {
            RestartVal = 2;
            Close();
        }

        private void uxCancelBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
