namespace COLSTray
{
    partial class Config
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.InstalationsDataGridView = new System.Windows.Forms.DataGridView();
            this.firm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KeyType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KeyNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.State = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DealerDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TimeLeft = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NipGridView = new System.Windows.Forms.DataGridView();
            this.Nip = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.uxAktualizacjaTelefonicznaDev = new System.Windows.Forms.Button();
            this.uxSelectKeyLabel = new System.Windows.Forms.Label();
            this.uxSelectKeyCB = new System.Windows.Forms.ComboBox();
            this.KeyModulesDataGridView = new System.Windows.Forms.DataGridView();
            this.iconTimeModuleExpired = new System.Windows.Forms.DataGridViewImageColumn();
            this.moduleid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.module = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.free = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.options = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.uxSelectKey2Label = new System.Windows.Forms.Label();
            this.uxSelectKey2CB = new System.Windows.Forms.ComboBox();
            this.RefreshLeasesBtn = new System.Windows.Forms.Button();
            this.DeleteLeasesBtn = new System.Windows.Forms.Button();
            this.LeasesDataGridView = new System.Windows.Forms.DataGridView();
            this.Lmoduleid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Lmodule = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Lhasp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Luser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.uxServerSQL = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.AdvancedBtn = new System.Windows.Forms.Button();
            this.EditInstalationBtn = new System.Windows.Forms.Button();
            this.uxAktualizacjaTelefoniczna = new System.Windows.Forms.Button();
            this.statusInfo = new System.Windows.Forms.Label();
            this.uxAktualizujModuly = new System.Windows.Forms.Button();
            this.DeleteInstalationBtn = new System.Windows.Forms.Button();
            this.AddInstalationBtn = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.ballonTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InstalationsDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NipGridView)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.KeyModulesDataGridView)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LeasesDataGridView)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.InstalationsDataGridView);
            this.ballonTooltip.SetToolTip(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTip"));
            this.toolTip1.SetToolTip(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTip1"));
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.NipGridView);
            this.ballonTooltip.SetToolTip(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTip"));
            this.toolTip1.SetToolTip(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTip1"));
            this.ballonTooltip.SetToolTip(this.splitContainer1, resources.GetString("splitContainer1.ToolTip"));
            this.toolTip1.SetToolTip(this.splitContainer1, resources.GetString("splitContainer1.ToolTip1"));
            // 
            // InstalationsDataGridView
            // 
            resources.ApplyResources(this.InstalationsDataGridView, "InstalationsDataGridView");
            this.InstalationsDataGridView.AllowUserToAddRows = false;
            this.InstalationsDataGridView.AllowUserToDeleteRows = false;
            this.InstalationsDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.InstalationsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.InstalationsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.firm,
            this.KeyType,
            this.KeyNumber,
            this.State,
            this.DealerDate,
            this.TimeLeft});
            this.InstalationsDataGridView.Name = "InstalationsDataGridView";
            this.InstalationsDataGridView.ReadOnly = true;
            this.ballonTooltip.SetToolTip(this.InstalationsDataGridView, resources.GetString("InstalationsDataGridView.ToolTip"));
            this.toolTip1.SetToolTip(this.InstalationsDataGridView, resources.GetString("InstalationsDataGridView.ToolTip1"));
            this.InstalationsDataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.InstalationsDataGridView_CellPainting);
            this.InstalationsDataGridView.SelectionChanged += new System.EventHandler(this.InstalationsDataGridView_SelectionChanged);
            // 
            // firm
            // 
            this.firm.DataPropertyName = "UserName";
            this.firm.FillWeight = 95F;
            resources.ApplyResources(this.firm, "firm");
            this.firm.Name = "firm";
            this.firm.ReadOnly = true;
            // 
            // KeyType
            // 
            this.KeyType.DataPropertyName = "KeyType";
            this.KeyType.FillWeight = 65F;
            resources.ApplyResources(this.KeyType, "KeyType");
            this.KeyType.Name = "KeyType";
            this.KeyType.ReadOnly = true;
            // 
            // KeyNumber
            // 
            this.KeyNumber.DataPropertyName = "KeyNumber";
            this.KeyNumber.FillWeight = 60F;
            resources.ApplyResources(this.KeyNumber, "KeyNumber");
            this.KeyNumber.Name = "KeyNumber";
            this.KeyNumber.ReadOnly = true;
            // 
            // State
            // 
            this.State.DataPropertyName = "State";
            this.State.FillWeight = 110F;
            resources.ApplyResources(this.State, "State");
            this.State.Name = "State";
            this.State.ReadOnly = true;
            // 
            // DealerDate
            // 
            this.DealerDate.DataPropertyName = "DealerDate";
            this.DealerDate.FillWeight = 85F;
            resources.ApplyResources(this.DealerDate, "DealerDate");
            this.DealerDate.Name = "DealerDate";
            this.DealerDate.ReadOnly = true;
            // 
            // TimeLeft
            // 
            this.TimeLeft.DataPropertyName = "TimeLeft";
            this.TimeLeft.FillWeight = 95F;
            resources.ApplyResources(this.TimeLeft, "TimeLeft");
            this.TimeLeft.Name = "TimeLeft";
            this.TimeLeft.ReadOnly = true;
            // 
            // NipGridView
            // 
            resources.ApplyResources(this.NipGridView, "NipGridView");
            this.NipGridView.AllowUserToAddRows = false;
            this.NipGridView.AllowUserToDeleteRows = false;
            this.NipGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.NipGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Nip});
            this.NipGridView.Name = "NipGridView";
            this.NipGridView.ReadOnly = true;
            this.ballonTooltip.SetToolTip(this.NipGridView, resources.GetString("NipGridView.ToolTip"));
            this.toolTip1.SetToolTip(this.NipGridView, resources.GetString("NipGridView.ToolTip1"));
            // 
            // Nip
            // 
            this.Nip.DataPropertyName = "Nip";
            resources.ApplyResources(this.Nip, "Nip");
            this.Nip.Name = "Nip";
            this.Nip.ReadOnly = true;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.ballonTooltip.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip"));
            this.toolTip1.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip1"));
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.uxAktualizacjaTelefonicznaDev);
            this.tabPage1.Controls.Add(this.uxSelectKeyLabel);
            this.tabPage1.Controls.Add(this.uxSelectKeyCB);
            this.tabPage1.Controls.Add(this.KeyModulesDataGridView);
            this.tabPage1.Name = "tabPage1";
            this.ballonTooltip.SetToolTip(this.tabPage1, resources.GetString("tabPage1.ToolTip"));
            this.toolTip1.SetToolTip(this.tabPage1, resources.GetString("tabPage1.ToolTip1"));
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // uxAktualizacjaTelefonicznaDev
            // 
            resources.ApplyResources(this.uxAktualizacjaTelefonicznaDev, "uxAktualizacjaTelefonicznaDev");
            this.uxAktualizacjaTelefonicznaDev.Image = global::COLSTray.Properties.Resources.Korekt32;
            this.uxAktualizacjaTelefonicznaDev.Name = "uxAktualizacjaTelefonicznaDev";
            this.toolTip1.SetToolTip(this.uxAktualizacjaTelefonicznaDev, resources.GetString("uxAktualizacjaTelefonicznaDev.ToolTip"));
            this.ballonTooltip.SetToolTip(this.uxAktualizacjaTelefonicznaDev, resources.GetString("uxAktualizacjaTelefonicznaDev.ToolTip1"));
            this.uxAktualizacjaTelefonicznaDev.UseVisualStyleBackColor = true;
            this.uxAktualizacjaTelefonicznaDev.Click += new System.EventHandler(this.uxAktualizacjaTelefonicznaDev_Click);
            // 
            // uxSelectKeyLabel
            // 
            resources.ApplyResources(this.uxSelectKeyLabel, "uxSelectKeyLabel");
            this.uxSelectKeyLabel.Name = "uxSelectKeyLabel";
            this.toolTip1.SetToolTip(this.uxSelectKeyLabel, resources.GetString("uxSelectKeyLabel.ToolTip"));
            this.ballonTooltip.SetToolTip(this.uxSelectKeyLabel, resources.GetString("uxSelectKeyLabel.ToolTip1"));
            // 
            // uxSelectKeyCB
            // 
            resources.ApplyResources(this.uxSelectKeyCB, "uxSelectKeyCB");
            this.uxSelectKeyCB.Name = "uxSelectKeyCB";
            this.toolTip1.SetToolTip(this.uxSelectKeyCB, resources.GetString("uxSelectKeyCB.ToolTip"));
            this.ballonTooltip.SetToolTip(this.uxSelectKeyCB, resources.GetString("uxSelectKeyCB.ToolTip1"));
            // 
            // KeyModulesDataGridView
            // 
            resources.ApplyResources(this.KeyModulesDataGridView, "KeyModulesDataGridView");
            this.KeyModulesDataGridView.AllowUserToAddRows = false;
            this.KeyModulesDataGridView.AllowUserToDeleteRows = false;
            this.KeyModulesDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.KeyModulesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.KeyModulesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.iconTimeModuleExpired,
            this.moduleid,
            this.module,
            this.total,
            this.free,
            this.options,
            this.date});
            this.KeyModulesDataGridView.Name = "KeyModulesDataGridView";
            this.KeyModulesDataGridView.ReadOnly = true;
            this.ballonTooltip.SetToolTip(this.KeyModulesDataGridView, resources.GetString("KeyModulesDataGridView.ToolTip"));
            this.toolTip1.SetToolTip(this.KeyModulesDataGridView, resources.GetString("KeyModulesDataGridView.ToolTip1"));
            this.KeyModulesDataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.KeyModulesDataGridView_CellPainting);
            this.KeyModulesDataGridView.SelectionChanged += new System.EventHandler(this.KeyModules_SelectionChanged);
            // 
            // iconTimeModuleExpired
            // 
            this.iconTimeModuleExpired.DataPropertyName = "iconTimeModuleExpired";
            this.iconTimeModuleExpired.FillWeight = 24.61929F;
            resources.ApplyResources(this.iconTimeModuleExpired, "iconTimeModuleExpired");
            this.iconTimeModuleExpired.Name = "iconTimeModuleExpired";
            this.iconTimeModuleExpired.ReadOnly = true;
            // 
            // moduleid
            // 
            this.moduleid.DataPropertyName = "moduleid";
            this.moduleid.FillWeight = 41.85279F;
            resources.ApplyResources(this.moduleid, "moduleid");
            this.moduleid.Name = "moduleid";
            this.moduleid.ReadOnly = true;
            // 
            // module
            // 
            this.module.DataPropertyName = "module";
            this.module.FillWeight = 143.4953F;
            resources.ApplyResources(this.module, "module");
            this.module.Name = "module";
            this.module.ReadOnly = true;
            // 
            // total
            // 
            this.total.DataPropertyName = "total";
            this.total.FillWeight = 83.70558F;
            resources.ApplyResources(this.total, "total");
            this.total.Name = "total";
            this.total.ReadOnly = true;
            // 
            // free
            // 
            this.free.DataPropertyName = "free";
            this.free.FillWeight = 83.70558F;
            resources.ApplyResources(this.free, "free");
            this.free.Name = "free";
            this.free.ReadOnly = true;
            // 
            // options
            // 
            this.options.DataPropertyName = "options";
            this.options.FillWeight = 35.87382F;
            resources.ApplyResources(this.options, "options");
            this.options.Name = "options";
            this.options.ReadOnly = true;
            // 
            // date
            // 
            this.date.DataPropertyName = "date";
            this.date.FillWeight = 71.74763F;
            resources.ApplyResources(this.date, "date");
            this.date.Name = "date";
            this.date.ReadOnly = true;
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.uxSelectKey2Label);
            this.tabPage2.Controls.Add(this.uxSelectKey2CB);
            this.tabPage2.Controls.Add(this.RefreshLeasesBtn);
            this.tabPage2.Controls.Add(this.DeleteLeasesBtn);
            this.tabPage2.Controls.Add(this.LeasesDataGridView);
            this.tabPage2.Name = "tabPage2";
            this.ballonTooltip.SetToolTip(this.tabPage2, resources.GetString("tabPage2.ToolTip"));
            this.toolTip1.SetToolTip(this.tabPage2, resources.GetString("tabPage2.ToolTip1"));
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // uxSelectKey2Label
            // 
            resources.ApplyResources(this.uxSelectKey2Label, "uxSelectKey2Label");
            this.uxSelectKey2Label.Name = "uxSelectKey2Label";
            this.toolTip1.SetToolTip(this.uxSelectKey2Label, resources.GetString("uxSelectKey2Label.ToolTip"));
            this.ballonTooltip.SetToolTip(this.uxSelectKey2Label, resources.GetString("uxSelectKey2Label.ToolTip1"));
            // 
            // uxSelectKey2CB
            // 
            resources.ApplyResources(this.uxSelectKey2CB, "uxSelectKey2CB");
            this.uxSelectKey2CB.FormattingEnabled = true;
            this.uxSelectKey2CB.Name = "uxSelectKey2CB";
            this.toolTip1.SetToolTip(this.uxSelectKey2CB, resources.GetString("uxSelectKey2CB.ToolTip"));
            this.ballonTooltip.SetToolTip(this.uxSelectKey2CB, resources.GetString("uxSelectKey2CB.ToolTip1"));
            // 
            // RefreshLeasesBtn
            // 
            resources.ApplyResources(this.RefreshLeasesBtn, "RefreshLeasesBtn");
            this.RefreshLeasesBtn.Image = global::COLSTray.Properties.Resources.Policz32;
            this.RefreshLeasesBtn.Name = "RefreshLeasesBtn";
            this.toolTip1.SetToolTip(this.RefreshLeasesBtn, resources.GetString("RefreshLeasesBtn.ToolTip"));
            this.ballonTooltip.SetToolTip(this.RefreshLeasesBtn, resources.GetString("RefreshLeasesBtn.ToolTip1"));
            this.RefreshLeasesBtn.UseVisualStyleBackColor = true;
            this.RefreshLeasesBtn.Click += new System.EventHandler(this.RefreshLeasesBtn_Click);
            // 
            // DeleteLeasesBtn
            // 
            resources.ApplyResources(this.DeleteLeasesBtn, "DeleteLeasesBtn");
            this.DeleteLeasesBtn.Image = global::COLSTray.Properties.Resources.Usun32;
            this.DeleteLeasesBtn.Name = "DeleteLeasesBtn";
            this.toolTip1.SetToolTip(this.DeleteLeasesBtn, resources.GetString("DeleteLeasesBtn.ToolTip"));
            this.ballonTooltip.SetToolTip(this.DeleteLeasesBtn, resources.GetString("DeleteLeasesBtn.ToolTip1"));
            this.DeleteLeasesBtn.UseVisualStyleBackColor = true;
            this.DeleteLeasesBtn.Click += new System.EventHandler(this.DeleteLeasesBtn_Click);
            // 
            // LeasesDataGridView
            // 
            resources.ApplyResources(this.LeasesDataGridView, "LeasesDataGridView");
            this.LeasesDataGridView.AllowUserToAddRows = false;
            this.LeasesDataGridView.AllowUserToDeleteRows = false;
            this.LeasesDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.LeasesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.LeasesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Lmoduleid,
            this.Lmodule,
            this.Lhasp,
            this.Luser});
            this.LeasesDataGridView.Name = "LeasesDataGridView";
            this.LeasesDataGridView.ReadOnly = true;
            this.ballonTooltip.SetToolTip(this.LeasesDataGridView, resources.GetString("LeasesDataGridView.ToolTip"));
            this.toolTip1.SetToolTip(this.LeasesDataGridView, resources.GetString("LeasesDataGridView.ToolTip1"));
            this.LeasesDataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.LeasesDataGridView_CellPainting);
            this.LeasesDataGridView.SelectionChanged += new System.EventHandler(this.LeasesDataGridView_SelectionChanged);
            // 
            // Lmoduleid
            // 
            this.Lmoduleid.DataPropertyName = "moduleid";
            this.Lmoduleid.FillWeight = 30F;
            resources.ApplyResources(this.Lmoduleid, "Lmoduleid");
            this.Lmoduleid.Name = "Lmoduleid";
            this.Lmoduleid.ReadOnly = true;
            // 
            // Lmodule
            // 
            this.Lmodule.DataPropertyName = "module";
            this.Lmodule.FillWeight = 85F;
            resources.ApplyResources(this.Lmodule, "Lmodule");
            this.Lmodule.Name = "Lmodule";
            this.Lmodule.ReadOnly = true;
            // 
            // Lhasp
            // 
            this.Lhasp.DataPropertyName = "hasp";
            this.Lhasp.FillWeight = 35F;
            resources.ApplyResources(this.Lhasp, "Lhasp");
            this.Lhasp.Name = "Lhasp";
            this.Lhasp.ReadOnly = true;
            // 
            // Luser
            // 
            this.Luser.DataPropertyName = "user";
            this.Luser.FillWeight = 200F;
            resources.ApplyResources(this.Luser, "Luser");
            this.Luser.Name = "Luser";
            this.Luser.ReadOnly = true;
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Controls.Add(this.uxServerSQL);
            this.tabPage3.Controls.Add(this.label1);
            this.tabPage3.Controls.Add(this.AdvancedBtn);
            this.tabPage3.Controls.Add(this.splitContainer1);
            this.tabPage3.Controls.Add(this.EditInstalationBtn);
            this.tabPage3.Controls.Add(this.uxAktualizacjaTelefoniczna);
            this.tabPage3.Controls.Add(this.statusInfo);
            this.tabPage3.Controls.Add(this.uxAktualizujModuly);
            this.tabPage3.Controls.Add(this.DeleteInstalationBtn);
            this.tabPage3.Controls.Add(this.AddInstalationBtn);
            this.tabPage3.Name = "tabPage3";
            this.ballonTooltip.SetToolTip(this.tabPage3, resources.GetString("tabPage3.ToolTip"));
            this.toolTip1.SetToolTip(this.tabPage3, resources.GetString("tabPage3.ToolTip1"));
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // uxServerSQL
            // 
            resources.ApplyResources(this.uxServerSQL, "uxServerSQL");
            this.uxServerSQL.Name = "uxServerSQL";
            this.uxServerSQL.ReadOnly = true;
            this.ballonTooltip.SetToolTip(this.uxServerSQL, resources.GetString("uxServerSQL.ToolTip"));
            this.toolTip1.SetToolTip(this.uxServerSQL, resources.GetString("uxServerSQL.ToolTip1"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.ballonTooltip.SetToolTip(this.label1, resources.GetString("label1.ToolTip1"));
            // 
            // AdvancedBtn
            // 
            resources.ApplyResources(this.AdvancedBtn, "AdvancedBtn");
            this.AdvancedBtn.Image = global::COLSTray.Properties.Resources.Rpttoo32;
            this.AdvancedBtn.Name = "AdvancedBtn";
            this.toolTip1.SetToolTip(this.AdvancedBtn, resources.GetString("AdvancedBtn.ToolTip"));
            this.ballonTooltip.SetToolTip(this.AdvancedBtn, resources.GetString("AdvancedBtn.ToolTip1"));
            this.AdvancedBtn.UseVisualStyleBackColor = true;
            this.AdvancedBtn.Click += new System.EventHandler(this.AdvancedBtn_Click);
            // 
            // EditInstalationBtn
            // 
            resources.ApplyResources(this.EditInstalationBtn, "EditInstalationBtn");
            this.EditInstalationBtn.Image = global::COLSTray.Properties.Resources.Lupa32;
            this.EditInstalationBtn.Name = "EditInstalationBtn";
            this.toolTip1.SetToolTip(this.EditInstalationBtn, resources.GetString("EditInstalationBtn.ToolTip"));
            this.ballonTooltip.SetToolTip(this.EditInstalationBtn, resources.GetString("EditInstalationBtn.ToolTip1"));
            this.EditInstalationBtn.UseVisualStyleBackColor = true;
            this.EditInstalationBtn.Click += new System.EventHandler(this.EditInstalationBtn_Click);
            // 
            // uxAktualizacjaTelefoniczna
            // 
            resources.ApplyResources(this.uxAktualizacjaTelefoniczna, "uxAktualizacjaTelefoniczna");
            this.uxAktualizacjaTelefoniczna.Image = global::COLSTray.Properties.Resources.Adresy32;
            this.uxAktualizacjaTelefoniczna.Name = "uxAktualizacjaTelefoniczna";
            this.toolTip1.SetToolTip(this.uxAktualizacjaTelefoniczna, resources.GetString("uxAktualizacjaTelefoniczna.ToolTip"));
            this.ballonTooltip.SetToolTip(this.uxAktualizacjaTelefoniczna, resources.GetString("uxAktualizacjaTelefoniczna.ToolTip1"));
            this.uxAktualizacjaTelefoniczna.UseVisualStyleBackColor = true;
            this.uxAktualizacjaTelefoniczna.Click += new System.EventHandler(this.uxAktualizacjaTelefoniczna_Click);
            // 
            // statusInfo
            // 
            resources.ApplyResources(this.statusInfo, "statusInfo");
            this.statusInfo.Name = "statusInfo";
            this.toolTip1.SetToolTip(this.statusInfo, resources.GetString("statusInfo.ToolTip"));
            this.ballonTooltip.SetToolTip(this.statusInfo, resources.GetString("statusInfo.ToolTip1"));
            // 
            // uxAktualizujModuly
            // 
            resources.ApplyResources(this.uxAktualizujModuly, "uxAktualizujModuly");
            this.uxAktualizujModuly.Image = global::COLSTray.Properties.Resources.piorun_32_32_full_alpha;
            this.uxAktualizujModuly.Name = "uxAktualizujModuly";
            this.toolTip1.SetToolTip(this.uxAktualizujModuly, resources.GetString("uxAktualizujModuly.ToolTip"));
            this.ballonTooltip.SetToolTip(this.uxAktualizujModuly, resources.GetString("uxAktualizujModuly.ToolTip1"));
            this.uxAktualizujModuly.UseVisualStyleBackColor = true;
            this.uxAktualizujModuly.Click += new System.EventHandler(this.ConfigureServer);
            // 
            // DeleteInstalationBtn
            // 
            resources.ApplyResources(this.DeleteInstalationBtn, "DeleteInstalationBtn");
            this.DeleteInstalationBtn.Image = global::COLSTray.Properties.Resources.Usun32;
            this.DeleteInstalationBtn.Name = "DeleteInstalationBtn";
            this.toolTip1.SetToolTip(this.DeleteInstalationBtn, resources.GetString("DeleteInstalationBtn.ToolTip"));
            this.ballonTooltip.SetToolTip(this.DeleteInstalationBtn, resources.GetString("DeleteInstalationBtn.ToolTip1"));
            this.DeleteInstalationBtn.UseVisualStyleBackColor = true;
            this.DeleteInstalationBtn.Click += new System.EventHandler(this.DeleteInstalationBtn_Click);
            // 
            // AddInstalationBtn
            // 
            resources.ApplyResources(this.AddInstalationBtn, "AddInstalationBtn");
            this.AddInstalationBtn.Image = global::COLSTray.Properties.Resources.Dodaj32;
            this.AddInstalationBtn.Name = "AddInstalationBtn";
            this.toolTip1.SetToolTip(this.AddInstalationBtn, resources.GetString("AddInstalationBtn.ToolTip"));
            this.ballonTooltip.SetToolTip(this.AddInstalationBtn, resources.GetString("AddInstalationBtn.ToolTip1"));
            this.AddInstalationBtn.UseVisualStyleBackColor = true;
            this.AddInstalationBtn.Click += new System.EventHandler(this.AddInstalationBtn_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ballonTooltip
            // 
            this.ballonTooltip.IsBalloon = true;
            // 
            // Config
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "Config";
            this.ballonTooltip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.LocationChanged += new System.EventHandler(this.Config_LocationChanged);
            this.SizeChanged += new System.EventHandler(this.Config_SizeChanged);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.InstalationsDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NipGridView)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.KeyModulesDataGridView)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LeasesDataGridView)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView KeyModulesDataGridView;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button DeleteInstalationBtn;
        private System.Windows.Forms.Button AddInstalationBtn;
        private System.Windows.Forms.Button uxAktualizujModuly;
        private System.Windows.Forms.DataGridView InstalationsDataGridView;
        private System.Windows.Forms.Label statusInfo;
        private System.Windows.Forms.DataGridView LeasesDataGridView;
        private System.Windows.Forms.Button RefreshLeasesBtn;
        private System.Windows.Forms.Button DeleteLeasesBtn;
        private System.Windows.Forms.Button uxAktualizacjaTelefoniczna;
        private System.Windows.Forms.Button EditInstalationBtn;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label uxSelectKeyLabel;
        private System.Windows.Forms.ComboBox uxSelectKeyCB;
        private System.Windows.Forms.Label uxSelectKey2Label;
        private System.Windows.Forms.ComboBox uxSelectKey2CB;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Lmoduleid;
        private System.Windows.Forms.DataGridViewTextBoxColumn Lmodule;
        private System.Windows.Forms.DataGridViewTextBoxColumn Lhasp;
        private System.Windows.Forms.DataGridViewTextBoxColumn Luser;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView NipGridView;
        private System.Windows.Forms.Button AdvancedBtn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nip;
        private System.Windows.Forms.Button uxAktualizacjaTelefonicznaDev;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DataGridViewImageColumn iconTimeModuleExpired;
        private System.Windows.Forms.DataGridViewTextBoxColumn moduleid;
        private System.Windows.Forms.DataGridViewTextBoxColumn module;
        private System.Windows.Forms.DataGridViewTextBoxColumn total;
        private System.Windows.Forms.DataGridViewTextBoxColumn free;
        private System.Windows.Forms.DataGridViewTextBoxColumn options;
        private System.Windows.Forms.DataGridViewTextBoxColumn date;
        private System.Windows.Forms.DataGridViewTextBoxColumn firm;
        private System.Windows.Forms.DataGridViewTextBoxColumn KeyType;
        private System.Windows.Forms.DataGridViewTextBoxColumn KeyNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn State;
        private System.Windows.Forms.DataGridViewTextBoxColumn DealerDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn TimeLeft;
        private System.Windows.Forms.ToolTip ballonTooltip;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox uxServerSQL;
    }
}
