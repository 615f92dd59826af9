/*
 * Shows and edits the licence state held by the DalnerixMLLib COM core, in a window with three
 * tabs that reload whenever tabControl1_SelectedIndexChanged runs. The first tab turns the
 * Licenses XML of the chosen key into module rows. The second turns the Leases XML into one row
 * per session node. The third merges ConfigXml, StatusXml, KeysDetails and any physical HASP key
 * into one table. Add, edit and delete rewrite ConfigXml and StatusXml on a fresh core object and
 * then call LoadInstalations again. lastSelectedKey carries the chosen key between the first two
 * tabs, and ConfigureServerLock is shared between the UI thread and the background configure
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;
using System.Xml.Xsl;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using COLSTray.Properties;
using System.Threading;
using Microsoft.Win32;
using System.Globalization;

namespace COLSTray
{
    public partial class Config : Form
    {
        #region private fields

        /// <summary>
        /// Set once a balloon has been shown. LoadInstalations shows the activation balloon or the
        /// dealer-date balloon only while this is false, so the two share a single showing.
        /// Selecting tab 3 clears it again.
        /// </summary>
        private bool activationMsgVisibleShowed = false;
        /// <summary>
        /// Supplies every user-visible string, including the Virtual key-type text that later
        /// checks compare against.
        /// </summary>
        private System.Resources.ResourceManager _rm;
        /// <summary>
        /// The table bound to InstalationsDataGridView on the first load. Later loads merge into it
        /// by installationGuid instead of rebinding, so it stays the grid's data source.
        /// </summary>
        private DataTable InstalationsDataGridView_DataSource = null;
        /// <summary>
        /// Last background thread started by ConfigureServer.
        /// </summary>
        private Thread configureServerThread = null;
        /// <summary>
        /// True from the click in ConfigureServer until ConfigureServerMethod finishes. It blocks a
        /// second start, and it makes each merge in InstalationsDataGridView_UpdateDatasource show
        /// virtual keys as communicating.
        /// </summary>
        private bool ConfigureServerLock = false;
        /// <summary>
        /// Stays empty unless dalnerixml.exe next to the executing assembly yields version info.
        /// OnLoad appends it to the caption once.
        /// </summary>
        private string serviceFileVersion = "";
        /// <summary>
        /// Rebuilt on every lease load and bound to LeasesDataGridView.
        /// </summary>
        private DataTable LeaseModules = null;
        /// <summary>
        /// FromClarionDate writes dates as "yyyy-MM-dd", and both painting handlers parse them back
        /// with this culture.
        /// </summary>
        private CultureInfo provider = CultureInfo.InvariantCulture;
        /// <summary>
        /// Key number shared by the tab 1 and tab 2 combo boxes, so switching between those tabs
        /// keeps the same key. Outside code reads and writes it through FormKeyNumber.
        /// </summary>
        private string lastSelectedKey = "";
        private Image timeModuleExpiredIcon = Resources.Slblad16;
        /// <summary>
        /// Blank 1x1 bitmap given to rows with a non-zero total, so the image column holds an image
        /// in every row.
        /// </summary>
        private Image noIcon = new Bitmap(1, 1);

        #endregion //private fields

        /// <summary>
        /// rm is kept for all string lookups. InitializeComponent builds the controls and enables
        /// timer1, whose Tick reloads only while tab 3 is selected.
        /// </summary>
        public Config(System.Resources.ResourceManager rm)
        {
            _rm = rm;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event before any data is loaded here.
            base.OnLoad(e);
            try
            {
                // The service version is optional in the title. Any failure to read dalnerixml.exe
                // leaves the suffix empty.
                FileVersionInfo serviceInfo = FileVersionInfo.GetVersionInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "dalnerixml.exe"));
                this.serviceFileVersion = ", " + _rm.GetString("VersionOfService") + " : " + serviceInfo.FileVersion;
            }
            catch { }
            this.Text = this.Text + this.serviceFileVersion;
            
            // Columns come only from the designer, bound through DataPropertyName. Extra table
            // columns such as installationGuid stay hidden.
            InstalationsDataGridView.AutoGenerateColumns = false;
            KeyModulesDataGridView.AutoGenerateColumns = false;
            LeasesDataGridView.AutoGenerateColumns = false;
            // Attached here rather than in the designer. tabControl1_SelectedIndexChanged detaches
            // and reattaches them around each DataSource change.
            uxSelectKeyCB.SelectedIndexChanged += new EventHandler(uxSelectKeyCB_SelectedIndexChanged);
            uxSelectKey2CB.SelectedIndexChanged += new EventHandler(uxSelectKey2CB_SelectedIndexChanged);
            // DropDownList blocks typed text, so SelectedValue is either a listed key number or
            // null.
            uxSelectKey2CB.DropDownStyle = ComboBoxStyle.DropDownList;
            uxSelectKeyCB.DropDownStyle = ComboBoxStyle.DropDownList;
            // The designer sets SelectedIndex before it attaches the handler, so no event fires at
            // start. This direct call loads the initially selected tab.
            this.tabControl1_SelectedIndexChanged(null, null);

            // A missing subkey leaves uxServerSQL empty, and a missing ServerSQL value gives the
            // "" default.
            RegistryKey hklm = Registry.LocalMachine.OpenSubKey(Advanced.GetRegistryPath("COLS"));
            if (hklm != null)
                uxServerSQL.Text = (string)hklm.GetValue("ServerSQL", "");
        }

        #region tab key modules

        public void KeyModules_LoadData()
        {
            // The core is released right after Licenses, because only the returned XML string is
            // used afterwards.
            Interop.DalnerixMLLib.COLSCore core = new Interop.DalnerixMLLib.COLSCoreClass();

            // Passes the tab 1 key number, or "" when nothing is selected.
            string keyXml = core.Licenses(uxSelectKeyCB.SelectedValue == null ? "" : uxSelectKeyCB.SelectedValue.ToString());

            XmlDocument licenses = new XmlDocument();
            licenses.LoadXml(keyXml);

            if (Marshal.IsComObject(core)) Marshal.ReleaseComObject(core);

            DataTable dt = new DataTable();
            dt.Columns.Add("moduleid", typeof(System.Int32));
            dt.Columns.Add("module", typeof(System.String));
            dt.Columns.Add("free", typeof(System.Int32));
            dt.Columns.Add("total", typeof(System.Int32));
            dt.Columns.Add("options", typeof(System.Int32));
            dt.Columns.Add("date", typeof(System.String));
            dt.Columns.Add("isDeviceModule", typeof(System.Int32));
            dt.Columns.Add("iconTimeModuleExpired", typeof(System.Drawing.Image));
            // Binds the typed but empty table, so the grid keeps its columns.
            if (licenses.ChildNodes.Count == 0)
            {
                KeyModulesDataGridView.AutoGenerateColumns = false;
                KeyModulesDataGridView.DataSource = dt;
                return;
            }

            // Becomes true when any kept row has total 0. At the end it decides whether the icon
            // column is shown at all.
            bool iconTimeModuleExpiredVisible = false;

            foreach (XmlNode moduleNode in licenses.ChildNodes[0].ChildNodes)
            {
                DataRow row = dt.NewRow();
                // GetModuleId gives an int or DBNull. GetModuleName turns a numeric id into the
                // resource "FAS"+id and returns a non-numeric value as it is.
                row["moduleid"] = GetModuleId(moduleNode.Attributes["module"].Value);
                row["module"] = GetModuleName(moduleNode.Attributes["module"].Value, true);

                // A non-empty description attribute replaces the resource name.
                string descr = moduleNode.Attributes["description"].Value;
                if (!String.IsNullOrEmpty(descr))
                    row["module"] = descr;

                // A row whose name ends up empty is dropped. This happens when a numeric id has no
                // resource entry and no description.
                if (!String.IsNullOrEmpty(row["module"].ToString()))
                {
                    int free = 0;
                    int total = 0;
                    int options = 0;

                    // An unparsable free, total or options value counts as 0, so a bad total is
                    // treated like a total of 0.
                    int.TryParse(moduleNode.Attributes["free"].Value, out free);
                    int.TryParse(moduleNode.Attributes["total"].Value, out total);
                    int.TryParse(moduleNode.Attributes["options"].Value, out options);

                    row["free"] = free;
                    row["total"] = total;
                    // A total of 0 marks the row with timeModuleExpiredIcon. The same test colours
                    // the row in KeyModulesDataGridView_CellPainting.
                    if (total == 0)
                    {
                        iconTimeModuleExpiredVisible = true;
                        row["iconTimeModuleExpired"] = timeModuleExpiredIcon;
                    }
                    else
                    {
                        row["iconTimeModuleExpired"] = noIcon;
                    }
                    row["options"] = options;

                    int datei;
                    // A parsable date goes through FromClarionDate, so 0 becomes "". An unparsable
                    // date stores 0, which the string column holds as "0"; that value later fails
                    // the "yyyy-MM-dd" parse in painting.
                    if (int.TryParse(moduleNode.Attributes["date"].Value, out datei))
                    {
                        row["date"] = FromClarionDate(datei);
                    }
                    else
                    {
                        row["date"] = 0;
                    }

                    // Module 14 shows no date, and painting never treats it as expired.
                    if (row["moduleid"] is int && ((int)row["moduleid"]) == 14)
                        row["date"] = "";

                    int isDeviceModule = 0;
                    int.TryParse(moduleNode.Attributes["isDeviceModule"].Value, out isDeviceModule);
                    row["isDeviceModule"] = isDeviceModule;

                    // Module 123 is read but not added to the table.
                    if (!(row["moduleid"] is int && ((int)row["moduleid"]) == 123))
                        dt.Rows.Add(row);
                }
            }
            // Runs after all rows exist, because choosing the suffix needs the whole licence.
            ChangeModuleNamesHR(dt, licenses);
            KeyModulesDataGridView.AutoGenerateColumns = false;
            KeyModulesDataGridView.DataSource = dt;
            KeyModulesDataGridView.Refresh();
            // The icon column appears only when at least one module has total 0.
            iconTimeModuleExpired.Visible = iconTimeModuleExpiredVisible;
        }

        private void ChangeModuleNamesHR(DataTable dt, XmlDocument lic)
        {
            // This stays true only while the licence has no module in 40..72 other than 42, 44 and
            // 56. Only then are 42 and 44 renamed; 56 is renamed whenever the licence lists 5601,
            // 5602 or 5603.
            bool noOtherHrModule = true;
            bool has5602 = false;
            bool has5601 = false;
            bool has5603 = false;

            string suffix = "";
            // Scans the licence XML rather than dt, so modules that KeyModules_LoadData left out
            // (123, empty names) still count.
            foreach(XmlNode moduleNode in lic.ChildNodes[0].ChildNodes)
            {
                object moduleid = GetModuleId(moduleNode.Attributes["module"].Value);
                if(moduleid!=DBNull.Value)
                {
                    if((int)moduleid == 5601)
                    {
                        has5601 = true;
                    }
                    else if((int)moduleid == 5602)
                    {
                        has5602 = true;
                    }
                    else if((int)moduleid == 5603)
                    {
                        has5603 = true;
                    }
                    else if((int)moduleid >= 40 && (int)moduleid <= 72 && (int)moduleid!=42 && (int)moduleid != 44 && (int)moduleid != 56)
                    {
                        noOtherHrModule = false;
                    }
                }
            }

            // Only one suffix is used, chosen in the order 5601, 5602, 5603. A licence listing
            // both 5601 and 5603 gets "X".
            if(has5601)
                suffix = "X";
            else if(has5602)
                suffix = "A";
            else if(has5603)
                suffix = "E";

            // Example: modules 42, 44, 56 and 5602 give suffix "A", so those rows read FAS42A,
            // FAS44A and FAS56A. If module 45 is also present, only 56 is renamed.
            if(has5602 || has5601 || has5603)
            {
                for(int i = 0; i < dt.Rows.Count;i++)
                {
                    if(dt.Rows[i]["moduleid"]!=DBNull.Value)
                    {
                        if((int)dt.Rows[i]["moduleid"] == 56)
                        {
                            dt.Rows[i]["module"] = ModuleNames.ResourceManager.GetString("FAS56" + suffix);
                        }
                        else if((int)dt.Rows[i]["moduleid"]==42 & noOtherHrModule)
                        {
                            dt.Rows[i]["module"] = ModuleNames.ResourceManager.GetString("FAS42" + suffix);
                        }
                        else if((int)dt.Rows[i]["moduleid"] == 44 & noOtherHrModule)
                        {
                            dt.Rows[i]["module"] = ModuleNames.ResourceManager.GetString("FAS44" + suffix);
                        }
                    }
                }
            }

        }

        private void KeyModules_SelectionChanged(object sender, EventArgs e)
        {
        }

        private void KeyModulesDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells come with row index -1 and carry no data.
            if (e.RowIndex < 0)
            {
                return;
            }

            // Runs for every cell and sets the whole row's BackColor each time. A read or parse
            // failure is swallowed, leaving total and isExpired at whatever they had reached.
            // Example: the date "0" makes ParseExact throw after total was read, so the row still
            // gets a colour from total.
            bool isExpired = false;
            int total = 0;
            try
            {
                total = (int)KeyModulesDataGridView.Rows[e.RowIndex].Cells["total"].Value;

                string date = KeyModulesDataGridView.Rows[e.RowIndex].Cells["date"].Value.ToString();
                if (!string.IsNullOrEmpty(date))
                {
                    // The parsed date is midnight, so a date equal to today already counts as
                    // expired.
                    isExpired = (DateTime.ParseExact(date, "yyyy-MM-dd", provider) < DateTime.Now);
                }

                string moduleid = KeyModulesDataGridView.Rows[e.RowIndex].Cells["moduleid"].Value.ToString();

                if (moduleid == "14")
                {
                    isExpired = false;
                }
            }
            catch
            {
            }


            // Total 0 outranks an expired date, and both outrank the normal colour.
            if (total == 0)
            {
                KeyModulesDataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 89, 89);
            }
            else if (isExpired)
            {
                KeyModulesDataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 102);
            }
            else
            {
                KeyModulesDataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(150, 255, 150);
            }

            // Only the icon cell gets a tooltip. It is cleared for rows whose total is not zero.
            if (e.ColumnIndex >= 0 && KeyModulesDataGridView.Columns[e.ColumnIndex].Name == "iconTimeModuleExpired")
            {
                if (total == 0)
                {
                    KeyModulesDataGridView.Rows[e.RowIndex].Cells["iconTimeModuleExpired"].ToolTipText = _rm.GetString("TimeModuleExpired");
                }
                else
                {
                    KeyModulesDataGridView.Rows[e.RowIndex].Cells["iconTimeModuleExpired"].ToolTipText = "";
                }
            }
        }

        #endregion

        #region tab zainstalowane klucze

        /// <summary>
        /// Example: "42" returns a boxed 42, while "" or "x1" returns DBNull.Value. Callers compare
        /// the result with DBNull.Value before casting to int.
        /// </summary>
        private object GetModuleId(string moduleId)
        {
            int i = 0;
            if (Int32.TryParse(moduleId, out i))
                return i;
            else
                return DBNull.Value;
        }

        /// <summary>
        /// Example: "42" looks up "FAS42" in ModuleNames. A key missing from the resources yields
        /// null from ResourceManager.GetString. "x1" comes back as "x1".
        /// </summary>
        private string GetModuleName(string moduleId, bool fullName)
        {
            string mname;
            if (GetModuleId(moduleId) != DBNull.Value)
            {
                try
                {
                    mname = ModuleNames.ResourceManager.GetString("FAS" + moduleId);
                }
                catch
                {
                    mname = "";
                }
            }
            else
                return moduleId;

            return mname;
        }

        /// <summary>
        /// Turns "d hh:mm" or "hh:mm" into readable text and returns the total hours through the
        /// out parameter. Example: "2 05:30" gives "2 " + Days + " 05 " + Hours + " 30 " + Minutes,
        /// with 53 hours. "0 01:15" drops the day part and yields 1 hour.
        /// </summary>
        private string FormatTimeLeft(string tl, out int totalHoursLeft)
        {
            totalHoursLeft = 0;
            string prefix = "";
            if (tl.Contains(" "))
            {
                string[] daytimeleft = tl.Split(' ');
                if (daytimeleft.Length == 2)
                {
                    int days = 0;
                    if (int.TryParse(daytimeleft[0], out days) && days > 0)
                    {
                        prefix = daytimeleft[0];
                        if (days == 1)
                        {
                            prefix += " " + _rm.GetString("Day") + " ";
                        }
                        else
                        {
                            prefix += " " + _rm.GetString("Days") + " ";
                        }
                        // Days add to the hour total only when positive. A day part of 0 or below
                        // is still cut off by the next step.
                        totalHoursLeft += days * 24;
                    }
                    tl = daytimeleft[1];
                }
            }

            string[] ar = tl.Split(':');
            try
            {
                // A non-numeric hour part adds nothing to the total but is still printed.
                totalHoursLeft += int.Parse(ar[0]);
            }
            catch { };
            return prefix + ar[0] + " " + _rm.GetString("Hours") + " " + ar[1] + " " + _rm.GetString("Minutes");
        }

        /// <summary>
        /// Rebuilds tab 3 from one core object: cluster state from StatusServ, installations from
        /// ConfigXml, per-installation status from StatusXml, key details from KeysDetails, and an
        /// optional physical HASP key. It also moves splitContainer1, sets button visibility and
        /// may show one balloon. Tab selection, timer1, configure, add, edit, delete and the phone
        /// update all call it.
        /// </summary>
        private void LoadInstalations()
        {
            //show error status if any
            Interop.DalnerixMLLib.COLSCore core = new Interop.DalnerixMLLib.COLSCoreClass();
            int serviceStatus = 0, trollErr = 0, clusterErr = 0, opState = 0;
            core.StatusServ(ref serviceStatus, ref trollErr, ref clusterErr, ref opState);
            switch (opState)
            {
                case (int)Interop.DalnerixMLLib.COMMON_COLS_CONSTS.COM_COLS_PRIMARY:
                    statusInfo.Text = _rm.GetString("ClusterActiveNode");
                    break;
                case (int)Interop.DalnerixMLLib.COMMON_COLS_CONSTS.COM_COLS_SECONDARY:
                    statusInfo.Text = _rm.GetString("ClusterNotActiveNode");
                    break;
                case (int)Interop.DalnerixMLLib.COMMON_COLS_CONSTS.COM_COLS_ERROR:
                    statusInfo.Text = _rm.GetString("ClusterConfigurationError");
                    break;
                default:
                    statusInfo.Text = "";
                    break;
            }
            // splitContainer1 starts below statusInfo when that label has text, otherwise at its
            // top, and ends 7 pixels above AdvancedBtn. Example: statusInfo at Y 10 with height 13
            // and text gives 28; AdvancedBtn at Y 300 then gives height 293 - 28 = 265.
            int loc = statusInfo.Location.Y;
            if(statusInfo.Text.Length > 0)
                loc = loc + statusInfo.Height + 5;

            int loc2 = AdvancedBtn.Location.Y - 7;
            splitContainer1.Location = new Point(splitContainer1.Location.X, loc);
            splitContainer1.Height = loc2 - loc;


            XmlDocument installations = new XmlDocument();
            string configxml = core.ConfigXml.Trim();
            // Besides having installations, a non-empty TKey is the only condition for showing
            // uxAktualizacjaTelefoniczna.
            bool isTkey = !string.IsNullOrEmpty(core.TKey);
            if (!string.IsNullOrEmpty(configxml))
                installations.LoadXml(configxml);

            //pobierz status
            XmlDocument dynstatus = new XmlDocument();
            // The same core object also serves the second interface, which carries StatusXml.
            string statusXml = (core as Interop.DalnerixMLLib.ICOLSCore2).StatusXml.Trim();
            if (!string.IsNullOrEmpty(statusXml))
                dynstatus.LoadXml(statusXml);

            // ExpirationDate, installationGuid and KeyNipType have no grid column. They carry data
            // for the merge, painting and the NIP panel.
            DataTable dt = new DataTable();
            dt.Columns.Add("UserName", typeof(System.String));
            dt.Columns.Add("KeyType", typeof(System.String));
            dt.Columns.Add("KeyNumber", typeof(System.String));
            dt.Columns.Add("ExpirationDate", typeof(System.String));
            dt.Columns.Add("DealerDate", typeof(System.String));
            dt.Columns.Add("State", typeof(System.String));
            dt.Columns.Add("installationGuid", typeof(System.String));
            dt.Columns.Add("KeyNipType", typeof(System.Int32));
            dt.Columns.Add("TimeLeft", typeof(System.String));

            XmlDocument keysDetails = new XmlDocument();
            string keyDetailsXml = core.KeysDetails();
            if (!string.IsNullOrEmpty(keyDetailsXml))
                keysDetails.LoadXml(keyDetailsXml);

            // These flags are gathered across all rows and applied after the loop.
            bool activationMsgVisible = false;
            bool isOffline = false;
            bool dealerDateOK = false;
            // Holds the key number of the last key whose dealer date is at most 3 days away, in
            // row order with the HASP key last. The balloon at the end points to that row.
            string dealerDateFail = "";

            if (installations.ChildNodes.Count > 0)
            {
                foreach (XmlNode inst in installations.ChildNodes[0].ChildNodes)
                {
                    DataRow row = dt.NewRow();
                    string keyN = inst.Attributes["installationId"].Value;
                    long keyNum = 0;
                    // The lookup uses the parsed number, so "00123" matches kn='123', and a
                    // non-numeric id looks for kn='0'.
                    long.TryParse(keyN, out keyNum);


                    XmlNode keyNode = keysDetails.FirstChild.SelectSingleNode("key[@kn='" + keyNum.ToString() + "']");

                    // Stays the default when the key has no details or none of the tested Options
                    // bits is set.
                    KeyNipType keyNipType = KeyNipType.NoCheckFirmKey;

                    row["TimeLeft"] = "";
                    if (keyNode != null)
                    {
                        row["UserName"] = keyNode.Attributes["UserName"].Value;
                        row["ExpirationDate"] = FromClarionDate(int.Parse(keyNode.Attributes["ApplicationDate"].Value));
                        row["DealerDate"] = FromClarionDate(int.Parse(keyNode.Attributes["DealerDate"].Value));
                        // FromClarionDate returns "" for 0 and for a value landing on 2000-01-01.
                        // Both show KeyTimeUnlimited.
                        if (string.IsNullOrEmpty(row["DealerDate"].ToString()) == true)
                        {
                            row["DealerDate"] = _rm.GetString("KeyTimeUnlimited");
                        }
                        else
                        {
                            // Without bit 2 the dealer date is replaced by KeyTimeUnlimited and
                            // cannot make the DealerDate column visible.
                            if ((int.Parse(keyNode.Attributes["Options"].Value) & 2) == 2) //wartosc dołączona w kluczu
                            {
                                // A date already past gives a negative difference, so it also
                                // counts as failing.
                                if ((FromClarionDateToDt(int.Parse(keyNode.Attributes["DealerDate"].Value)) - DateTime.Now).TotalDays <= 3)
                                {
                                    dealerDateFail = keyN;
                                }
                                // Set even when the date is far off, so the column can show
                                // without any warning.
                                dealerDateOK = true;
                            }
                            else
                            {
                                row["DealerDate"] = _rm.GetString("KeyTimeUnlimited");
                            }

                        }

                        int nipcount = int.Parse(keyNode.Attributes["KeyNipValuesCount"].Value);
                        int options = int.Parse(keyNode.Attributes["Options"].Value);
                        // Bit 1 wins over bits 8 and 16. Options 9 gives NoCheckPartnerKey.
                        // Options 24 with KeyNipValuesCount 3 gives CheckMultiFirmKey, and with a
                        // count of 1 gives CheckFirmKey.
                        if ((options & 1) == 1)
                        {
                            keyNipType = KeyNipType.NoCheckPartnerKey;
                        }
                        else if ((options & 16) == 16 || (options & 8) == 8)
                        {
                            keyNipType = KeyNipType.CheckFirmKey;
                            if (nipcount > 1)
                            {
                                keyNipType = KeyNipType.CheckMultiFirmKey;
                            }

                        }

                        int totalHoursLeft = 0;
                        row["TimeLeft"] = FormatTimeLeft(keyNode.Attributes["TimeLeft"].Value, out totalHoursLeft);

                        // Fewer than 2 hours left, on a key that has a user name, requests the
                        // activation balloon.
                        if (totalHoursLeft < 2 && !string.IsNullOrEmpty(row["UserName"] as string))
                        {
                            activationMsgVisible = true;
                        }
                    }

                    row["KeyNipType"] = (int)keyNipType;

                    row["KeyType"] = _rm.GetString("Virtual");
                    row["KeyNumber"] = inst.Attributes["installationId"].Value;
                    // Status is matched by the raw installationId text, unlike the key-details
                    // lookup, which uses the parsed number.
                    XmlNode node = dynstatus.SelectSingleNode("/installations/installation[@installationId='" + keyN + "']");
                    string status = "";
                    if (node != null)
                        status = node.Attributes["status"].Value;
                    // A missing status node passes "", which shows Active or Inactive depending on
                    // cluster state.
                    row["State"] = FormatStatus(opState, status);
                    row["installationGuid"] = inst.Attributes["installationGuid"].Value;

                    if (keyNode != null)
                    {
                        // An offline key overrides state and time left. It also clears
                        // activationMsgVisible even if an earlier row set it, and after the loop
                        // it hides the add, edit and delete buttons.
                        if (keyNode.Attributes["IsOffline"].Value == "1")
                        {
                            isOffline = true;
                            row["State"] = _rm.GetString("Connected");
                            row["TimeLeft"] = _rm.GetString("NotApplicable");
                            activationMsgVisible = false;
                        }
                    }

                    dt.Rows.Add(row);
                }

                // A root element with no installation children hides the same controls as a
                // missing root.
                if (installations.ChildNodes[0].ChildNodes.Count > 0)
                {
                    uxAktualizacjaTelefoniczna.Visible = isTkey;
                    uxAktualizujModuly.Visible = true;
                    statusInfo.Visible = true;
                }
                else
                {
                    uxAktualizacjaTelefoniczna.Visible = false;
                    uxAktualizujModuly.Visible = false;
                    statusInfo.Visible = false;
                }

            }
            else
            {
                uxAktualizacjaTelefoniczna.Visible = false;
                uxAktualizujModuly.Visible = false;
                statusInfo.Visible = false;
            }

            // The balloon sits above uxAktualizacjaTelefoniczna, 25 pixels left of its right edge.
            // It is not repeated until tab 3 is selected again.
            if (activationMsgVisible && this.activationMsgVisibleShowed == false)
            {
                activationMsgVisibleShowed = true;
                ballonTooltip.Show(_rm.GetString("ActivationSMSMsg"), uxAktualizacjaTelefoniczna, uxAktualizacjaTelefoniczna.Width - 25, -uxAktualizacjaTelefoniczna.Height);
            }

            int keyHASPNumber = 0;
            // Any exception from PhysicalHaspKeyNumber is treated as no HASP key (0).
            try
            {
                keyHASPNumber = core.PhysicalHaspKeyNumber;
            }
            catch (Exception)
            {
            }

            if (keyHASPNumber > 0)
            {
                DataRow row = dt.NewRow();
                row["KeyType"] = "HASP";
                row["KeyNumber"] = keyHASPNumber.ToString();
                // getPhysicalHaspInfo fills this struct through ref.
                Interop.DalnerixMLLib.KeyInfoStruct_COLS keyInfo = new Interop.DalnerixMLLib.KeyInfoStruct_COLS();
                core.getPhysicalHaspInfo(ref keyInfo);
                row["ExpirationDate"] = FromClarionDate((int)keyInfo.ApplicationDate);
                row["DealerDate"] = FromClarionDate((int)keyInfo.DealerDate);
                if (string.IsNullOrEmpty(row["DealerDate"].ToString()) == true)
                {
                    row["DealerDate"] = _rm.GetString("KeyTimeUnlimited");
                }
                else
                {
                    if ((keyInfo.Options & 2) == 2)
                    {
                        if ((FromClarionDateToDt((int)keyInfo.DealerDate) - DateTime.Now).TotalDays <= 3)
                        {
                            dealerDateFail = keyHASPNumber.ToString();
                        }
                        dealerDateOK = true;
                    }
                    else
                    {
                        row["DealerDate"] = _rm.GetString("KeyTimeUnlimited");
                    }

                }

                // Each char of the struct's UserName is cut to its low byte and decoded as
                // windows-1250. A trailing 0 byte becomes a space, because Trim removes spaces but
                // not NUL.
                byte[] userName = new byte[keyInfo.UserName.Length];
                for (int i = 0; i < keyInfo.UserName.Length; i++)
                {
                    userName[i] = (byte)keyInfo.UserName[i];
                }
                if (userName[keyInfo.UserName.Length - 1] == 0)
                {
                    userName[keyInfo.UserName.Length - 1] = 32;
                }
                row["UserName"] = Encoding.GetEncoding("windows-1250").GetString(userName).Trim();
                row["State"] = _rm.GetString("Connected");
                // The HASP row uses its key number as installationGuid, so the merge in
                // InstalationsDataGridView_UpdateDatasource can match it across reloads.
                row["installationGuid"] = keyHASPNumber;
                KeyNipType keyNipType = KeyNipType.NoCheckFirmKey;
                int nowOptions = (int)keyInfo.Options;
                if ((nowOptions & 1) == 1)
                {
                    keyNipType = KeyNipType.NoCheckPartnerKey;
                }
                else if ((nowOptions & 16) == 16 || (nowOptions & 8) == 8)
                {
                    keyNipType = KeyNipType.CheckFirmKey;
                }
                row["KeyNipType"] = (int)keyNipType;

                row["TimeLeft"] = _rm.GetString("NotApplicable");

                dt.Rows.Add(row);
            }
            // Released before the UI is updated. Later handlers create their own core objects.
            if (Marshal.IsComObject(core)) Marshal.ReleaseComObject(core);

            InstalationsDataGridView.AutoGenerateColumns = false;
            AddInstalationBtn.Visible = !isOffline;
            EditInstalationBtn.Visible = !isOffline;
            DeleteInstalationBtn.Visible = !isOffline;
            // An offline key hides the update buttons and status label even when installations
            // exist.
            if (isOffline)
            {
                uxAktualizacjaTelefoniczna.Visible = false;
                uxAktualizujModuly.Visible = false;
                statusInfo.Visible = false;
            }
            InstalationsDataGridView_UpdateDatasource(dt);
            // Called directly so button states and the NIP panel follow the current row after the
            // merge.
            this.InstalationsDataGridView_SelectionChanged(this.InstalationsDataGridView, new EventArgs());

            // The DealerDate column shows only when some key's dealer date is counted through
            // Options bit 2.
            DealerDate.Visible = dealerDateOK;
            // Shares activationMsgVisibleShowed with the activation balloon, so at most one of the
            // two appears per tab 3 visit.
            if (dealerDateOK && dealerDateFail.Length > 0 && this.activationMsgVisibleShowed == false && isOffline == false)
            {
                this.activationMsgVisibleShowed = true;
                int rowNum = 0;
                // Finds the grid row whose key number equals dealerDateFail. A row without a key
                // number ends the method without a balloon.
                for (rowNum = 0; rowNum < InstalationsDataGridView.Rows.Count; rowNum++)
                {
                    if (InstalationsDataGridView.Rows[rowNum].Cells["KeyNumber"].Value == null ||
                        InstalationsDataGridView.Rows[rowNum].Cells["KeyNumber"].Value == DBNull.Value)
                    {
                        return;
                    }
                    if (InstalationsDataGridView.Rows[rowNum].Cells["KeyNumber"].Value.ToString() == dealerDateFail)
                    {
                        break;
                    }
                }
                int i = InstalationsDataGridView.Columns["DealerDate"].Index;
                // GetCellDisplayRectangle gives grid-relative coordinates. The balloon is placed
                // relative to statusInfo, with 25 pixels added to Y.
                Point p = this.InstalationsDataGridView.GetCellDisplayRectangle(i, rowNum, false).Location;
                ballonTooltip.Show(_rm.GetString("TimeKeyMessage"), statusInfo, p.X, p.Y + 25);
                ballonTooltip.Show(_rm.GetString("TimeKeyMessage"), statusInfo, p.X, p.Y + 25); //jest taki bug, jak to sie pokaze jako drugie to jest inny typ ballonu, nastepne wywolanie to naprawia, stad jest to wywolane 2 razy.
            }
        }

        /// <summary>
        /// The first call binds dt itself. Later calls keep the bound table and sync it with dt by
        /// installationGuid: rows in both get every column copied, rows only in the old table are
        /// removed, and rows only in dt are appended. Example: old {A,B} and new {B,C} update B,
        /// remove A and append C. A duplicate installationGuid in either table makes Dictionary.Add
        /// throw.
        /// </summary>
        public void InstalationsDataGridView_UpdateDatasource(DataTable dt)
        {
            if (InstalationsDataGridView_DataSource == null)
            {
                this.InstalationsDataGridView_DataSource = dt;
                InstalationsDataGridView.DataSource = InstalationsDataGridView_DataSource;

            }
            else
            {
                Dictionary<string, int> dataSourceDict = new Dictionary<string, int>();
                Dictionary<string, int> dtDict = new Dictionary<string, int>();
                for (int i = 0; i < this.InstalationsDataGridView_DataSource.Rows.Count; i++)
                {
                    dataSourceDict.Add(this.InstalationsDataGridView_DataSource.Rows[i]["installationGuid"].ToString(), i);
                }
                List<int> toAdd = new List<int>();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dtDict.Add(dt.Rows[i]["installationGuid"].ToString(), i);
                    if (!dataSourceDict.ContainsKey(dt.Rows[i]["installationGuid"].ToString()))
                    {
                        toAdd.Add(i);
                    }
                }

                // Rows are collected first and removed after the loop, because removing inside the
                // index loop would shift later indexes.
                List<DataRow> toDelete = new List<DataRow>();
                for (int i = 0; i < this.InstalationsDataGridView_DataSource.Rows.Count; i++)
                {
                    string installationGuid = this.InstalationsDataGridView_DataSource.Rows[i]["installationGuid"].ToString();
                    if (dtDict.ContainsKey(installationGuid))
                    {
                        int ii = dtDict[installationGuid];
                        foreach (DataColumn col in this.InstalationsDataGridView_DataSource.Columns)
                        {
                            this.InstalationsDataGridView_DataSource.Rows[i][col.ColumnName] = dt.Rows[ii][col.ColumnName];
                        }
                    }
                    else
                    {
                        toDelete.Add(this.InstalationsDataGridView_DataSource.Rows[i]);
                    }
                }

                foreach (DataRow del in toDelete)
                {
                    this.InstalationsDataGridView_DataSource.Rows.Remove(del);
                }

                // Values are copied into new rows of the bound table, because a DataRow cannot be
                // added to a second table.
                foreach (int ii in toAdd)
                {
                    DataRow row = this.InstalationsDataGridView_DataSource.NewRow();
                    foreach (DataColumn col in this.InstalationsDataGridView_DataSource.Columns)
                    {
                        row[col.ColumnName] = dt.Rows[ii][col.ColumnName];
                    }
                    this.InstalationsDataGridView_DataSource.Rows.Add(row);
                }

                // While the configure thread runs, each timer reload would overwrite the
                // communicating state that ConfigureServer set, so it is set again after every
                // merge.
                if (this.ConfigureServerLock)
                {
                    foreach (DataGridViewRow row in InstalationsDataGridView.Rows)
                    {
                        if (row.Cells["KeyType"].Value != null && row.Cells["KeyType"].Value.Equals(_rm.GetString("Virtual")))
                        {
                            row.Cells["State"].Value = _rm.GetString("CommunicationWithServer");
                        }
                    }
                }

            }
            InstalationsDataGridView.Refresh();
        }

        /// <summary>
        /// Example: "err#Abc|7" becomes "Abc|7", and if the resource "Abc" exists it becomes that
        /// text followed by "|7". "#3#Text" becomes "Text". A cluster error state replaces any
        /// result.
        /// </summary>
        private string FormatStatus(int clusterState, string status)
        {
            if (status == "unknown")
            {
                status = _rm.GetString("ModulesNotDonwloaded");
            }
            else if (status != string.Empty)
            {
                if (status.StartsWith("err#"))
                {
                    status = status.Substring(4);
                    int no = status.LastIndexOf('|');
                    if (no > -1)
                    {
                        string fmt = _rm.GetString(status.Substring(0, no));
                        if (!string.IsNullOrEmpty(fmt))
                            status = fmt + status.Substring(no);
                    }
                }

                // With no second '#', IndexOf gives -1 and Substring(0) keeps the whole string. A
                // string that ends at its second '#' is kept as it is.
                if (status.StartsWith("#")) //jest jakies X razy powtarzany ciag #
                {
                    int end = status.IndexOf('#', 1);
                    if (status.Length > end + 1)
                        status = status.Substring(end + 1);
                }
            }
            else if (clusterState == (int)Interop.DalnerixMLLib.COMMON_COLS_CONSTS.COM_COLS_SECONDARY)
            {
                // An empty status means no error is recorded, so the cluster role chooses between
                // Inactive and Active.
                status = _rm.GetString("Inactive");
            }
            else
            {
                status = _rm.GetString("Active");
            }

            if (clusterState == (int)Interop.DalnerixMLLib.COMMON_COLS_CONSTS.COM_COLS_ERROR)
            {
                status = _rm.GetString("ClusterConfigurationError");
            }

            return status;
        }

        /// <summary>
        /// Rebuilds text whose chars each hold one windows-1250 byte. A char above 255 loses its
        /// high byte in the cast.
        /// </summary>
        private static string GetWin1250String(string f)
        {
            byte[] bytes = new byte[f.Length];
            for (int i = 0; i < f.Length; i++)
            {
                bytes[i] = (byte)f[i];
            }
            return Encoding.GetEncoding("windows-1250").GetString(bytes).Trim();
        }


        /// <summary>
        /// Keys numbered "0" or empty are left out, so they never reach the combo boxes.
        /// </summary>
        private List<KeyItem> GetKeys(Interop.DalnerixMLLib.COLSCore core)
        {
            List<KeyItem> res = new List<KeyItem>();
            XmlDocument keysDetails = new XmlDocument();
            keysDetails.LoadXml(core.KeysDetails());
            if (keysDetails.ChildNodes.Count > 0)
            {
                foreach (XmlNode keyNode in keysDetails.ChildNodes[0].ChildNodes)
                {
                    KeyItem keyItem = new KeyItem();
                    keyItem.Number = keyNode.Attributes["kn"].Value;
                    if (keyItem.Number == "0" || string.IsNullOrEmpty(keyItem.Number))
                        continue;

                    keyItem.Acronym = GetWin1250String(keyNode.Attributes["UserName"].Value);

                    res.Add(keyItem);
                }
            }
            return res;
        }

        /// <summary>
        /// Counts days from 1800-12-28, so 4 gives "1801-01-01". Zero, and any value landing on
        /// 2000-01-01, give "", which callers treat as no date.
        /// </summary>
        private string FromClarionDate(int date)
        {
            if (date == 0)
                return "";

            DateTime dt = new DateTime(1800, 12, 28);
            dt = dt.AddDays(date);

            if (dt.Year == 2000 && dt.Month == 1 && dt.Day == 1)
                return "";

            return dt.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Same day count without the empty cases, so 0 gives 1800-12-28 itself.
        /// </summary>
        private DateTime FromClarionDateToDt(int date)
        {
            DateTime dt = new DateTime(1800, 12, 28);
            dt = dt.AddDays(date);
            return dt;
        }

        public delegate void InvokeDelegate();
        /// <summary>
        /// Runs on configureServerThread. configureServer is retried as long as it throws a
        /// COMException with the message SEMAPHOREINUSE; any other COMException ends the loop.
        /// LoadInstalations touches controls, so it is posted to the UI thread with BeginInvoke.
        /// </summary>
        private void ConfigureServerMethod()
        {
            try
            {
                Interop.DalnerixMLLib.COLSCore core = new Interop.DalnerixMLLib.COLSCoreClass();
                // ForceDownload runs once, outside the retry loop.
                core.ForceDownload();
                bool conf = false;
                do
                {
                    conf = false;
                    try
                    {
                        core.configureServer();
                    }
                    catch (COMException ex)
                    {
                        if (ex.Message == "SEMAPHOREINUSE")
                            conf = true;
                    }

                } while (conf);

                if (Marshal.IsComObject(core)) Marshal.ReleaseComObject(core);
                // Cleared before the reload is queued, so that reload's merge no longer overwrites
                // State. The finally clears it again if an exception escapes.
                ConfigureServerLock = false;

                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new InvokeDelegate(LoadInstalations));
                }
                else
                    LoadInstalations();
            }
            finally
            {
                ConfigureServerLock = false;
            }
        }

        /// <summary>
        /// Ignored while a previous run is active. Virtual rows are marked as communicating on the
        /// UI thread before the thread starts. The button, Ctrl+F5 and the timer reloads all see
        /// the lock.
        /// </summary>
        private void ConfigureServer(object sender, EventArgs e)
        {
            if (ConfigureServerLock)
                return;

            ConfigureServerLock = true;

            foreach (DataGridViewRow row in InstalationsDataGridView.Rows)
            {
                if (row.Cells["KeyType"].Value != null && row.Cells["KeyType"].Value.Equals(_rm.GetString("Virtual")))
                {
                    row.Cells["State"].Value = _rm.GetString("CommunicationWithServer");
                }
            }
            InstalationsDataGridView.Refresh();

            configureServerThread = new Thread(ConfigureServerMethod);
            configureServerThread.Start();
        }

        /// <summary>
        /// The attribute is created by the element's own document, which
        /// XmlAttributeCollection.Append requires.
        /// </summary>
        private void addAttribute(XmlElement newinstallation, string name, string value)
        {
            XmlAttribute attr;
            attr = newinstallation.OwnerDocument.CreateAttribute(name);
            attr.Value = value;
            newinstallation.Attributes.Append(attr);
        }

        /// <summary>
        /// Edit and delete are enabled only for rows whose KeyType matches the Virtual text,
        /// ignoring case. The NIP panel opens only for CheckMultiFirmKey rows and lists the trimmed
        /// text of each child of the matching key element.
        /// </summary>
        private void InstalationsDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            DataRowView row = null;
            if (InstalationsDataGridView.CurrentRow != null)
            { 
                row = (DataRowView)InstalationsDataGridView.CurrentRow.DataBoundItem;
            }
            if (row != null)
            {
                object kt = row["KeyType"];
                object kn = row["KeyNipType"];

                if (kt != null && kt != DBNull.Value && ((string)kt).ToUpper() == _rm.GetString("Virtual").ToUpper())
                {
                    EditInstalationBtn.Enabled = true;
                    DeleteInstalationBtn.Enabled = true;
                }
                else
                {
                    EditInstalationBtn.Enabled = false;
                    DeleteInstalationBtn.Enabled = false;
                }

                if (kn != null && kn != DBNull.Value && (int)kn == (int)KeyNipType.CheckMultiFirmKey)
                {
                    NipGridView.DataSource = null;
                    splitContainer1.Panel2Collapsed = false;
                    DataTable dt = new DataTable();
                    dt.Columns.Add("Nip", typeof(System.String));

                    Interop.DalnerixMLLib.COLSCoreClass core = new Interop.DalnerixMLLib.COLSCoreClass();
                    XmlDocument keysDetails = new XmlDocument();
                    string keyDetailsXml = core.KeysDetails();
                    if (!string.IsNullOrEmpty(keyDetailsXml))
                    {
                        keysDetails.LoadXml(keyDetailsXml);
                        // Looked up by the displayed KeyNumber text, which is the raw
                        // installationId rather than the parsed number used in LoadInstalations.
                        string curKn = row["KeyNumber"].ToString();
                        XmlNode nipNode = keysDetails.FirstChild.SelectSingleNode("key[@kn='" + curKn + "']");
                        if(nipNode!=null)
                        {
                            foreach (XmlNode n in nipNode.ChildNodes)
                            {
                                dt.Rows.Add(new object[] { n.InnerText.Trim() });
                            }
                        }
                    }

                    NipGridView.DataSource = dt;
                }
                else
                {
                    splitContainer1.Panel2Collapsed = true;
                }
            }
            else
            {
                EditInstalationBtn.Enabled = false;
                DeleteInstalationBtn.Enabled = false;
                splitContainer1.Panel2Collapsed = true;
            }


        }

        /// <summary>
        /// HASP rows cannot be edited. An installation whose status is "" is refused; any other
        /// status, or no status node, lets the dialog open.
        /// </summary>
        private void EditInstalationBtn_Click(object sender, EventArgs e)
        {
            if (InstalationsDataGridView.CurrentRow == null)
                return;

            string installationGuid = ((DataRowView)InstalationsDataGridView.CurrentRow.DataBoundItem).Row["installationGuid"].ToString();
            string installationNum = ((DataRowView)InstalationsDataGridView.CurrentRow.DataBoundItem).Row["KeyNumber"].ToString();

            if (((DataRowView)InstalationsDataGridView.CurrentRow.DataBoundItem).Row["KeyType"].ToString() == "HASP")
            {
                MessageBox.Show(this, _rm.GetString("CannotEditHASP"), _rm.GetString("CannotEditHASP"));
                return;
            }

            if (string.IsNullOrEmpty(installationGuid))
                return;

            using (AddInstalation form = new AddInstalation(_rm))
            {
                XmlDocument installations = new XmlDocument();
                Interop.DalnerixMLLib.COLSCore core = new Interop.DalnerixMLLib.COLSCoreClass();
                string configxml = core.ConfigXml.Trim();
                // An empty config means the grid is out of date, so it is reloaded instead of
                // opening the editor.
                if (string.IsNullOrEmpty(configxml))
                {
                    this.LoadInstalations();
                    return;
                }
                installations.LoadXml(configxml);

                XmlNode node1 = installations.SelectSingleNode("/installations/installation[@installationGuid='" + installationGuid + "']");

                XmlDocument istatus = new XmlDocument();
                string statusXml = (core as Interop.DalnerixMLLib.ICOLSCore2).StatusXml.Trim();
                if (string.IsNullOrEmpty(statusXml))
                    statusXml = "<installations/>";
                istatus.LoadXml(statusXml);
                XmlNode node2 = istatus.SelectSingleNode("/installations/installation[@installationId='" + installationNum + "']");
                // An empty status is what FormatStatus shows as Active or Inactive.
                if(node2!=null && node2.Attributes["status"].Value=="")
                {
                    MessageBox.Show(this, _rm.GetString("CannotEditActiveKeys"), _rm.GetString("CannotEditActiveKeys"));
                    return;
                }

                form.ClientID = node1.Attributes["clientId"].Value;
                form.ClientPin = node1.Attributes["pin"].Value;
                form.ClientKeyNum = node1.Attributes["installationId"].Value;
                // The e-mail field is offered only while no administrator contact is stored.
                if (string.IsNullOrEmpty((core as Interop.DalnerixMLLib.ICOLSCore2).AdminContact))
                {
                    form.ShowEmail = true;
                }
                else
                {
                    form.ShowEmail = false;
                }
                
                if (form.ShowDialog() == DialogResult.OK)
                {
                    node1.Attributes["clientId"].Value = form.ClientID;
                    node1.Attributes["pin"].Value = form.ClientPin;
                    node1.Attributes["installationId"].Value = form.ClientKeyNum;

                    //kasujemy status:
                    if (node2 != null)
                        node2.Attributes["status"].Value = "unknown";

                    // The status reset to "unknown" is saved along with the new config, so the row
                    // shows ModulesNotDonwloaded until the core writes a new status.
                    installations.PreserveWhitespace = false;
                    core.ConfigXml = installations.OuterXml.Trim();

                    istatus.PreserveWhitespace = false;
                    (core as Interop.DalnerixMLLib.ICOLSCore2).StatusXml = istatus.OuterXml.Trim();


                    if (form.AdministratorContactTB.Text.Trim().Length > 0)
                    {
                        (core as Interop.DalnerixMLLib.ICOLSCore2).AdminContact = form.AdministratorContactTB.Text;
                    }
                    if (Marshal.IsComObject(core)) Marshal.ReleaseComObject(core);
                    this.LoadInstalations();
                }
            }
        }

        /// <summary>
        /// Makes sure both documents have an installations root, then records the new installation
        /// with a fresh Guid as installationGuid and an "unknown" status for its installationId.
        /// </summary>
        private void AddInstalationBtn_Click(object sender, EventArgs e)
        {
            using (AddInstalation form = new AddInstalation(_rm))
            {
                Interop.DalnerixMLLib.COLSCore core = new Interop.DalnerixMLLib.COLSCoreClass();
                if (string.IsNullOrEmpty((core as Interop.DalnerixMLLib.ICOLSCore2).AdminContact))
                {
                    form.ShowEmail = true;
                }
                else
                {
                    form.ShowEmail = false;
                }

                form.AddKeyMode = true;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    XmlDocument installations = new XmlDocument();
                    string configxml = core.ConfigXml.Trim();
                    if (string.IsNullOrEmpty(configxml))
                        configxml = "<installations/>";
                    installations.LoadXml(configxml);

                    XmlDocument istatus = new XmlDocument();
                    string statusXml = (core as Interop.DalnerixMLLib.ICOLSCore2).StatusXml.Trim();
                    if (string.IsNullOrEmpty(statusXml))
                        statusXml = "<installations/>";
                    istatus.LoadXml(statusXml);
                    // A status node with the same number is reused; otherwise a new one is
                    // appended under the first child of the status document.
                    XmlNode istatusnode = istatus.SelectSingleNode("/installations/installation[@installationId='" + form.ClientKeyNumTb.Text + "']");
                    if (istatusnode != null)
                    {
                        //kasujemy status if any. to znaczy ze ktos wczesniej wpisał numer z istatsuem gdzies i nie doszło do usunięcia istatsu.
                        istatusnode.Attributes["status"].Value = "unknown";
                    }
                    else
                    {
                        XmlElement installationStatusNode = istatus.CreateElement("installation");
                        addAttribute(installationStatusNode, "installationId", form.ClientKeyNumTb.Text);
                        addAttribute(installationStatusNode, "status", "unknown");

                        istatus.FirstChild.AppendChild(installationStatusNode);
                    }

                    XmlElement newinstallation = installations.CreateElement("installation");
                    addAttribute(newinstallation, "clientId", form.ClientIDTb.Text);
                    addAttribute(newinstallation, "pin", form.ClientPinTb.Text);
                    addAttribute(newinstallation, "installationId", form.ClientKeyNumTb.Text);

                    // The Guid is the identity used by edit, delete and the grid merge, while
                    // installationId can change through edits.
                    addAttribute(newinstallation, "installationGuid", Guid.NewGuid().ToString());
                    installations.SelectSingleNode("/installations").AppendChild(newinstallation);

                    installations.PreserveWhitespace = false;

                    core.ConfigXml = installations.OuterXml.Trim();

                    istatus.PreserveWhitespace = false;
                    (core as Interop.DalnerixMLLib.ICOLSCore2).StatusXml = istatus.OuterXml.Trim();

                    if (form.AdministratorContactTB.Text.Trim().Length > 0)
                    {
                        (core as Interop.DalnerixMLLib.ICOLSCore2).AdminContact = form.AdministratorContactTB.Text;
                    }
                    if (Marshal.IsComObject(core)) Marshal.ReleaseComObject(core);
                    this.LoadInstalations();

                }
            }
        }

        /// <summary>
        /// The installation is removed from ConfigXml first, and then the core is asked to delete
        /// it with flag 0; "ok#" counts as success. Otherwise an "err#" prefix is stripped. Code
        /// "50000" repeats the call with flag 1 without asking, and any other error asks the user.
        /// Answering No writes the original config back.
        /// </summary>
        private void DeleteInstalationBtn_Click(object sender, EventArgs e)
        {
            Interop.DalnerixMLLib.COLSCore core = new Interop.DalnerixMLLib.COLSCoreClass();
            XmlDocument installations = new XmlDocument();
            string configxml = core.ConfigXml.Trim();
            // With no config there is nothing to delete, so the grid is reloaded.
            if (string.IsNullOrEmpty(configxml))
            {
                this.LoadInstalations();
                return;
            }
            installations.LoadXml(configxml);

            if (InstalationsDataGridView.CurrentRow == null)
                return;

            string deleteInstalationGuid = ((DataRowView)InstalationsDataGridView.CurrentRow.DataBoundItem).Row["installationGuid"].ToString();

            if (((DataRowView)InstalationsDataGridView.CurrentRow.DataBoundItem).Row["KeyType"].ToString() == "HASP")
            {
                MessageBox.Show(this, _rm.GetString("RemoveHaspKey"), _rm.GetString("CannotDeleteHASP"));
                return;
            }

            if (string.IsNullOrEmpty(deleteInstalationGuid))
                return;

            XmlNode node = installations.SelectSingleNode("/installations/installation[@installationGuid='" + deleteInstalationGuid + "']");
            if (node == null)
                return;

            int clientId = 0;
            int pin = 0;
            string keyNum = "";
            // An unparsable clientId or pin is sent as 0.
            int.TryParse(node.Attributes["clientId"].Value, out clientId);
            int.TryParse(node.Attributes["pin"].Value, out pin);
            keyNum = node.Attributes["installationId"].Value.Trim();

            installations.SelectSingleNode("/installations").RemoveChild(node);
            installations.PreserveWhitespace = false;
            string newConfigXml = installations.OuterXml.Trim();
            if (string.IsNullOrEmpty(newConfigXml))
            {
                newConfigXml = "<installations/>";
            }
            core.ConfigXml = newConfigXml;

            // If the call throws a COMException other than SEMAPHOREINUSE, errorMsg keeps "" and
            // the user is asked whether to force the deletion.
            string errorMsg = "";
            bool back = false;
            do
            {
                back = false;
                try
                {
                    core.DeleteInstalation(clientId, pin, 0, keyNum, deleteInstalationGuid, out errorMsg);
                }
                catch (COMException ex)
                {
                    if (ex.Message == "SEMAPHOREINUSE")
                        back = true;
                }
            } while (back);

            if (errorMsg != "ok#")
            {
                // Example: "err#50000" becomes "50000" and is forced without asking. A bare "err#"
                // of length 4 is not stripped.
                if (errorMsg.Length > 4 && errorMsg.Substring(0, 4).ToLower() == "err#")
                {
                    errorMsg = errorMsg.Substring(4, errorMsg.Length - 4);
                }
                string mess = _rm.GetString("DeleteVirtualKeyErrorConnection") + errorMsg;
                DialogResult result = DialogResult.No;
                if (errorMsg == "50000")
                {
                    result = DialogResult.Yes;
                }
                else
                {
                    result = MessageBox.Show(mess, _rm.GetString("DeleteVirtualKeyError"), MessageBoxButtons.YesNo);
                }

                if (result == DialogResult.Yes)
                {
                    do
                    {
                        back = false;
                        try
                        {
                            core.DeleteInstalation(clientId, pin, 1, keyNum, deleteInstalationGuid, out errorMsg);
                        }
                        catch (COMException ex)
                        {
                            if (ex.Message == "SEMAPHOREINUSE")
                                back = true;
                        }
                    } while (back);
                }
                else
                {
                    // Restores the config text read at the start of this method.
                    core.ConfigXml = configxml;
                }
            }
            if (Marshal.IsComObject(core)) Marshal.ReleaseComObject(core);
            this.LoadInstalations();
        }

        /// <summary>
        /// The keys are reloaded only after the Verify dialog returns OK.
        /// </summary>
        private void uxAktualizacjaTelefoniczna_Click(object sender, EventArgs e)
        {
            using (Verify form = new Verify(_rm))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    //odswieżenie listy kluczy
                    LoadInstalations();
                }
            }
        }

        /// <summary>
        /// DealerDate decides first: a date within 3 days, or already past, gives the warning
        /// colour and stops. Otherwise KeyNipType picks one of four colours. Text such as
        /// KeyTimeUnlimited fails the parse and falls through to the type colour.
        /// </summary>
        private void InstalationsDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= InstalationsDataGridView.Rows.Count)
                return;
            DataRowView row = (InstalationsDataGridView.Rows[e.RowIndex].DataBoundItem) as DataRowView;

            object ktf = row["KeyNipType"];
            int kt = 0;
            if (ktf != null && ktf != DBNull.Value)
            {
                kt = (int)ktf;
            }
            else
            {
                return;
            }

            object dd = row["DealerDate"];
            if (dd != null && dd != DBNull.Value)
            {
                DateTime ddt = DateTime.Now;
                if (DateTime.TryParseExact(dd.ToString(), "yyyy-MM-dd", provider, DateTimeStyles.None, out ddt) && (ddt - DateTime.Now).TotalDays <= 3)
                {
                    InstalationsDataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 89, 89);
                    return;
                }
            }

            switch ((KeyNipType)kt)
            {
                case KeyNipType.CheckFirmKey:
                    InstalationsDataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(102, 204, 255);
                    break;
                case KeyNipType.CheckMultiFirmKey:
                    InstalationsDataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 137, 71);
                    break;
                case KeyNipType.NoCheckFirmKey:
                    InstalationsDataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(204, 199, 61);
                    break;
                case KeyNipType.NoCheckPartnerKey:
                    InstalationsDataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(144, 143, 204);
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Tab korzystający z licencji

        /// <summary>
        /// Builds one row for each child of each session's first child. Id counts sessions from 1,
        /// so rows from one session share an Id. A description attribute from lic replaces the
        /// resource name, and ChangeModuleNamesHR then renames the rows.
        /// </summary>
        private void LeaseModules_CreateData(string xmlData, XmlDocument lic, int idleTime)
        {
            Dictionary<string, string> modules = new Dictionary<string, string>();
            bool maxAllowed = false;//to ustawie czy pokazuje listę zalogowanych userów
            foreach (XmlNode moduleNode in lic.ChildNodes[0].ChildNodes)
            {
                string m = moduleNode.Attributes["module"].Value;
                string d = moduleNode.Attributes["description"].Value;
                if (!string.IsNullOrEmpty(m) && !string.IsNullOrEmpty(d))
                {
                    // Dictionary.Add throws if the licence lists the same module twice with a
                    // description.
                    modules.Add(m, d);
                }
            }


            //ladowanie licencji
            LeaseModules = new DataTable();
            LeaseModules.Columns.Add("Id", typeof(System.Int32));
            LeaseModules.Columns.Add("sessionName", typeof(System.String));
            LeaseModules.Columns.Add("moduleid", typeof(System.Int32));
            LeaseModules.Columns.Add("module", typeof(System.String));
            LeaseModules.Columns.Add("number", typeof(System.String));
            LeaseModules.Columns.Add("hasp", typeof(System.String));
            LeaseModules.Columns.Add("lastseenSeconds", typeof(System.Int32));
            LeaseModules.Columns.Add("session", typeof(System.String));
            LeaseModules.Columns.Add("user", typeof(System.String));
            LeaseModules.Columns.Add("OutDate", typeof(System.Boolean));


            XmlDocument leases = new XmlDocument();
            leases.LoadXml(xmlData);

            int id = 1;

            foreach (XmlNode session in leases.FirstChild.ChildNodes)
            {
                foreach (XmlNode node in session.FirstChild.ChildNodes)
                {
                    DataRow row = LeaseModules.NewRow();
                    row["Id"] = id;
                    row["sessionName"] = session.Attributes["sessionName"].Value;
                    row["moduleid"] = GetModuleId(session.Attributes["module"].Value);
                    row["module"] = GetModuleName(session.Attributes["module"].Value, true);
                    string descr = "";
                    if (modules.ContainsKey(session.Attributes["module"].Value))
                    {
                        descr = modules[session.Attributes["module"].Value];
                    }

                    if (!string.IsNullOrEmpty(descr))
                    {
                        row["module"] = descr;
                    }

                    row["number"] = session.Attributes["number"].Value;
                    // A hasp value of 0 gives the literal "Wirtualny"; a non-numeric value makes
                    // int.Parse throw.
                    if (int.Parse(session.Attributes["hasp"].Value) != 0)
                        row["hasp"] = "HASP";
                    else
                        row["hasp"] = "Wirtualny";
                    int ls = 0;
                    int.TryParse(node.Attributes["lastseenSeconds"].Value, out ls);
                    row["lastseenSeconds"] = ls;
                    row["session"] = node.Attributes["session"].Value;

                    bool ed = false;
                    // A device session shows only the session name and never counts as idle. Other
                    // sessions show the name, the session in braces and the seconds, for example
                    // "A {5} (30)".
                    if (session.Attributes["device"].Value == "1")
                    {
                        row["lastseenSeconds"] = 0;
                        row["user"] = session.Attributes["sessionName"].Value;
                    }
                    else
                    {
                        row["user"] = session.Attributes["sessionName"].Value + " {" + node.Attributes["session"].Value + "} (" + node.Attributes["lastseenSeconds"].Value + ")";

                        // idleTime is compared directly with lastseenSeconds. A larger value marks
                        // the row out of date and prefixes it with Expired.
                        ed = ls > idleTime;

                        if (ed)
                        {
                            row["user"] = "[" + _rm.GetString("Expired") + "] " + row["user"].ToString();
                        }
                    }

                    row["OutDate"] = ed;

                    // An out-of-date row is added only when maxAllowed is set.
                    if (maxAllowed || !ed)
                        LeaseModules.Rows.Add(row);
                }
                id++;
            }
            ChangeModuleNamesHR(LeaseModules, lic);
        }

        /// <summary>
        /// Leases is retried on SEMAPHOREINUSE, and any other COMException propagates. The same
        /// key, or "" when none is selected, goes to Licenses for module names, and core.IdleTime
        /// is passed as the idle limit.
        /// </summary>
        protected void LeaseModules_LoadData()
        {
            Interop.DalnerixMLLib.COLSCore core = new Interop.DalnerixMLLib.COLSCoreClass();
            string leases = "";
            bool repeat = false;
            do
            {
                repeat = false;
                try
                {
                    // With no key selected, the argument is just "session::".
                    leases = core.Leases("session::" + (uxSelectKey2CB.SelectedValue == null ? "" : uxSelectKey2CB.SelectedValue.ToString()));
                }
                catch (COMException ex)
                {
                    if (ex.Message == "SEMAPHOREINUSE")
                        repeat = true;
                    else
                        throw;
                }
            } while (repeat);


            XmlDocument lic = new XmlDocument();
            string key = uxSelectKey2CB.SelectedValue == null ? "" : uxSelectKey2CB.SelectedValue.ToString();
            lic.LoadXml(core.Licenses(key));

            LeaseModules_CreateData(leases, lic, core.IdleTime);
            LeasesDataGridView.AutoGenerateColumns = false;
            LeasesDataGridView.DataSource = LeaseModules;
        }
        /// <summary>
        /// Releases through Program and then reloads the tab, so the released rows drop out of the
        /// grid.
        /// </summary>
        private void releaseLicense(string sessionName)
        {
            Program.ReleaseLicense(sessionName);
            LeaseModules_LoadData();
        }

        private void RefreshLeasesBtn_Click(object sender, EventArgs e)
        {
            LeaseModules_LoadData();
        }

        private void DeleteLeasesBtn_Click(object sender, EventArgs e)
        {
            if (LeasesDataGridView.CurrentRow == null)
                return;

            // The selected row's sessionName identifies what is released.
            string deleteSessionName = ((DataRowView)LeasesDataGridView.CurrentRow.DataBoundItem).Row["sessionName"].ToString();
            if (string.IsNullOrEmpty(deleteSessionName))
                return;

            releaseLicense(deleteSessionName);
        }

        /// <summary>
        /// Cells[0] is the first grid column, Lmoduleid, which is bound to moduleid. The button is
        /// enabled when the selected row has a positive module id.
        /// </summary>
        private void LeasesDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            DataGridViewRow row = LeasesDataGridView.CurrentRow;
            if (row != null)
            {
                object idval = row.Cells[0].Value;
                int id = 0;
                if (idval != null && idval != DBNull.Value)
                    int.TryParse(idval.ToString(), out id);

                if (id > 0)
                {
                    DeleteLeasesBtn.Enabled = true;
                    return;
                }
            }

            DeleteLeasesBtn.Enabled = false;
        }

        /// <summary>
        /// Rows with OutDate true are painted grey; other rows keep the grid default.
        /// </summary>
        private void LeasesDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= LeasesDataGridView.Rows.Count)
                return;
            DataRowView row = (LeasesDataGridView.Rows[e.RowIndex].DataBoundItem) as DataRowView;
            object od = row["OutDate"];
            bool outdated = false;
            if (od != null && od != DBNull.Value)
            {
                outdated = (bool)od;
            }
            else
            {
                return;
            }

            if (outdated)
            {
                LeasesDataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(170, 170, 170);
            }
        }
        #endregion //Tab korzystający z licencji

        #region external ctrl+F5 events

        /// <summary>
        /// Setting the already selected index raises no SelectedIndexChanged, so the handler is
        /// called directly to reload. Example: with tab 3 selected, setting 2 reloads it, while
        /// setting 0 lets the event do the work.
        /// </summary>
        public int TabSelectedPageIndex
        {
            set
            {
                bool currentpage = tabControl1.SelectedIndex == value;
                tabControl1.SelectedIndex = value;
                if (currentpage)
                    this.tabControl1_SelectedIndexChanged(null, null);
            }
            get
            {
                return this.tabControl1.SelectedIndex;
            }
        }

        
        /// <summary>
        /// Only stores the key. It takes effect at the next load of tab 1 or tab 2.
        /// </summary>
        public string FormKeyNumber
        {
            set
            {
                this.lastSelectedKey = value;
            }
            get
            {
                return this.lastSelectedKey;
            }
        }

        /// <summary>
        /// Zmiana zakładek spowoduje przeładowanie zawartości dla nich.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Hiding the balloon first keeps one raised on tab 3 from staying over another tab.
            if (this.ballonTooltip.Active)
            {
                ballonTooltip.Hide(uxAktualizacjaTelefoniczna);
            }

            // Tabs 1 and 2 share the key list and the combo logic; tab 3 has its own load.
            if (tabControl1.SelectedTab == tabPage1 || tabControl1.SelectedTab == tabPage2)
            {
                // Keys are read fresh each time, and lastSelectedKey is restored only if that
                // number is still listed.
                Interop.DalnerixMLLib.COLSCore core = new Interop.DalnerixMLLib.COLSCoreClass();

                string newindex = "";
                List<KeyItem> values = GetKeys(core);

                if (lastSelectedKey.Length > 0)
                {
                    foreach (KeyItem ki in values)
                    {
                        if (ki.Number == lastSelectedKey)
                        {
                            newindex = ki.Number;
                            break;
                        }
                    }
                }

                //oficjalnie nie da sie ukryc badz posiwetlic niektorych pozycji w comboboxie, dlatego jak mamy tylko jeden klucz to nie wyswietlamy labela ani combo
                if (values.Count < 2)
                {
                    // With fewer than 2 keys both selectors are hidden. The combo still receives
                    // the list, and its selected value, if any, drives the load.
                    uxSelectKeyLabel.Visible = false;
                    uxSelectKeyCB.Visible = false;
                    uxSelectKey2Label.Visible = false;
                    uxSelectKey2CB.Visible = false;
                }
                else
                {
                    uxSelectKeyLabel.Visible = true;
                    uxSelectKeyCB.Visible = true;
                    uxSelectKey2Label.Visible = true;
                    uxSelectKey2CB.Visible = true;
                }
                if (tabControl1.SelectedTab == tabPage1)
                {
                    // Detaching the handler keeps the DataSource and SelectedValue changes from
                    // triggering loads. After reattaching, the direct call loads once.
                    uxSelectKeyCB.SelectedIndexChanged -= uxSelectKeyCB_SelectedIndexChanged;

                    uxSelectKeyCB.DataSource = values;
                    uxSelectKeyCB.ValueMember = "Number";
                    uxSelectKeyCB.DisplayMember = "Display";

                    if(newindex.Length > 0)
                        uxSelectKeyCB.SelectedValue = newindex;

                    uxSelectKeyCB.SelectedIndexChanged += uxSelectKeyCB_SelectedIndexChanged;
                    uxSelectKeyCB_SelectedIndexChanged(null, null);
                }
                else if (tabControl1.SelectedTab == tabPage2)
                {
                    uxSelectKey2CB.SelectedIndexChanged -= uxSelectKey2CB_SelectedIndexChanged;

                    uxSelectKey2CB.DataSource = values;
                    uxSelectKey2CB.ValueMember = "Number";
                    uxSelectKey2CB.DisplayMember = "Display";

                    if (newindex.Length > 0)
                        uxSelectKey2CB.SelectedValue = newindex;

                    uxSelectKey2CB.SelectedIndexChanged += uxSelectKey2CB_SelectedIndexChanged;
                    uxSelectKey2CB_SelectedIndexChanged(null, null);
                }
                // Runs after the load handler, so lastSelectedKey ends as the restored key or "",
                // not as the combo's first item.
                this.lastSelectedKey = newindex;


            }
            else if (tabControl1.SelectedTab == tabPage3)
            {
                // Clearing the flag lets one balloon appear again on this visit.
                this.activationMsgVisibleShowed = false;
                LoadInstalations();
            }

        }

        private void uxSelectKey2CB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both combos write the shared key before loading, so the other tab opens on the same
            // key.
            this.lastSelectedKey = uxSelectKey2CB.SelectedValue == null ? "" : uxSelectKey2CB.SelectedValue.ToString();
            LeaseModules_LoadData();
        }

        private void uxSelectKeyCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.lastSelectedKey = uxSelectKeyCB.SelectedValue == null ? "" : uxSelectKeyCB.SelectedValue.ToString();
            KeyModules_LoadData();
        }

        /// <summary>
        /// Ctrl+F5, Ctrl+F6, Insert and Delete act only when their buttons are visible on tab 3. A
        /// plain F5 reloads any tab.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.F5) && tabControl1.SelectedTab == tabPage3 && uxAktualizujModuly.Visible)
            {
                this.ConfigureServer(null, null);
                return true;
            }
            else if (keyData == (Keys.Control | Keys.F6) && tabControl1.SelectedTab == tabPage3 && uxAktualizacjaTelefoniczna.Visible)
            {
                this.uxAktualizacjaTelefoniczna_Click(null, null);
                return true;
            }
            else if (keyData == Keys.Insert && tabControl1.SelectedTab == tabPage3 && AddInstalationBtn.Visible)
            {
                this.AddInstalationBtn_Click(null, null);
                return true;
            }
            else if (keyData == Keys.Delete && tabControl1.SelectedTab == tabPage3 && DeleteInstalationBtn.Visible)
            {
                this.DeleteInstalationBtn_Click(null, null);
                return true;
            }
            else if (keyData == Keys.F5)
            {
                // keyData must be F5 with no modifier, so Ctrl+F5 on tabs 1 and 2 goes to the base
                // handler.
                this.tabControl1_SelectedIndexChanged(null, null);
                return true;
            }

            // Keys not handled above keep their normal processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion //external ctrl+F5 events

        /// <summary>
        /// Nothing happens unless Program.RunAsAdmin("config") returns true. RestartVal 1 stops and
        /// starts the service, then closes the form. RestartVal 2 stops the service, closes the
        /// form and runs rejestr.bat with the application folder as working directory.
        /// </summary>
        private void AdvancedBtn_Click(object sender, EventArgs e)
        {
            if (Program.RunAsAdmin("config") == false)
                return;

            using (Advanced form = new Advanced(_rm))
            {
                form.ShowDialog(this);
                if (form.RestartVal == 1)
                {
                    Program.stopServiceItem_Click(null, EventArgs.Empty);
                    Program.startServiceItem_Click(null, EventArgs.Empty);
                    this.Close();
                }
                else if (form.RestartVal == 2)
                {
                    Program.stopServiceItem_Click(null, EventArgs.Empty);
                    this.Close();
                    string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    Process.Start(new ProcessStartInfo(Path.Combine(appPath, "rejestr.bat")) { WorkingDirectory = appPath });
                }
            }
        }

        /// <summary>
        /// Needs a selected module row with a numeric id. The tab 1 key, or "", goes to VerifyDev
        /// together with the module id and the displayed module name.
        /// </summary>
        private void uxAktualizacjaTelefonicznaDev_Click(object sender, EventArgs e)
        {
            DataRowView row = null;
            int moduleid = -1;
            string moduleName = "";
            if (KeyModulesDataGridView.CurrentRow != null)
            { 
                row = (DataRowView)KeyModulesDataGridView.CurrentRow.DataBoundItem;
            }
            if (row != null)
            {
                object ob = row["moduleid"];
                moduleName = row["module"].ToString();
                if (ob != null && ob != DBNull.Value)
                {
                    moduleid = (int)ob;
                }
            }
            if (moduleid < 0)
            {
                return;
            }
            string key = uxSelectKeyCB.SelectedValue == null ? "" : uxSelectKeyCB.SelectedValue.ToString();
            using (VerifyDev form = new VerifyDev(_rm, key, moduleid, moduleName))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// timer1 ticks every 5000 ms, and only tab 3 is reloaded on a tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabPage3)
            {
                this.LoadInstalations();
            }
        }

        /// <summary>
        /// Hides the balloon anchored to uxAktualizacjaTelefoniczna when the form is resized; the
        /// handler below does the same on a move.
        /// </summary>
        private void Config_SizeChanged(object sender, EventArgs e)
        {
            if (this.ballonTooltip.Active)
            {
                ballonTooltip.Hide(uxAktualizacjaTelefoniczna);
            }
        }

        private void Config_LocationChanged(object sender, EventArgs e)
        {
            if (this.ballonTooltip.Active)
            {
                ballonTooltip.Hide(uxAktualizacjaTelefoniczna);
            }
        }

        private delegate void UpdateIconCallback(Icon newIcon);

        /// <summary>
        /// From another thread it posts itself to the UI thread with BeginInvoke and returns at
        /// once. The icon is set only while the form is not being disposed.
        /// </summary>
        public void UpdateIcon(Icon newIcon)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateIconCallback(UpdateIcon), new object[] { newIcon });
                return;
            }

            if (!this.Disposing && !this.IsDisposed)
            {
                this.Icon = newIcon;
            }
        }
    }
}
