/*
 * Drives the tray program's configuration window against state files and a local licence server
 * that refuses every call, reaching the window's handlers and controls by name. SetUp gives each
 * test a freshly shown Config and a listening server. TearDown stops the server and disposes
 * whichever window config holds at that point. The tests check what the key modules, leases and
 * installed keys tabs show, and how the add, edit, delete, phone update and device licence steps
 * react to bad input and to the server's refusals. They also check that the advanced dialog writes
 * the SQL server name to the registry and changes the service state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;

namespace COLSTray.Tests
{
    [TestFixture]
    public class ConfigTests : TrayFixture
    {
        Config config;
        /// <summary>
        /// The server is started before the window is built and stopped after each test, so every
        /// test has its own listener.
        /// </summary>
        TcpListener server;

        [SetUp]
        public void OpenConfiguration()
        {
            server = WSGTests.StartLicenceServer();
            config = new Config(Rm);
            config.Show();
        }

        [TearDown]
        public void CloseConfiguration()
        {
            server.Stop();
            config.Dispose();
        }

        DataGridView Grid(string name)
        {
            return Control<DataGridView>(config, name);
        }

        /// <summary>
        /// Returns the first row whose cell equals value, or null. The comparison is object Equals
        /// on the boxed cell, so an int such as 14 matches only a cell holding an int, not the text
        /// "14".
        /// </summary>
        DataRow Row(DataTable table, string column, object value)
        {
            foreach (DataRow row in table.Rows)
            {
                if (row[column].Equals(value))
                    return row;
            }
            return null;
        }

        /// <summary>
        /// Values come in the table's row order, so asserts built on this also pin the order of the
        /// rows.
        /// </summary>
        List<object> Column(DataTable table, string column)
        {
            List<object> values = new List<object>();
            foreach (DataRow row in table.Rows)
                values.Add(row[column]);
            return values;
        }

        /// <summary>
        /// Makes a matching row current by moving the current cell into its second column. When
        /// several rows match, the last one wins; with no match, the selection is left as it was.
        /// Every row must be bound to a DataRowView, as with a DataTable source.
        /// </summary>
        void Select(DataGridView grid, string column, object value)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (((DataRowView)row.DataBoundItem)[column].Equals(value))
                    grid.CurrentCell = row.Cells[1];
            }
        }

        /// <summary>
        /// With two keys set up, the picker shows and key 1001 is chosen first. Its modules are
        /// listed in the expected order with their display names, and module 14 has an empty date.
        /// </summary>
        [Test]
        public void KeyModulesTabNamesColoursAndFiltersTheModulesOfTheSelectedKey()
        {
            Assert.IsTrue(Control<ComboBox>(config, "uxSelectKeyCB").Visible, "the key picker is shown for two keys");
            Assert.AreEqual("1001 ACME", Control<ComboBox>(config, "uxSelectKeyCB").Text);
            DataGridView grid = Grid("KeyModulesDataGridView");
            DataTable modules = (DataTable)grid.DataSource;
            Assert.AreEqual(new object[] { 42, 44, 56, 5602, 14, 77 }, Column(modules, "moduleid").ToArray());
            Assert.AreEqual(new object[] { "Payroll (advanced)", "Personnel (advanced)", "Human resources (advanced)", "Extension", "Reports", "Scanner" }, Column(modules, "module").ToArray());
            Assert.AreEqual("", Row(modules, "moduleid", 14)["date"]);
            Assert.IsTrue(Control<DataGridViewColumn>(config, "iconTimeModuleExpired").Visible);

            // The row colours are checked only after the grid is redrawn and pending window
            // messages are handled: green for the first row, yellow for a date gone by, red for no
            // licences.
            grid.Refresh();
            Application.DoEvents();
            Assert.AreEqual(Color.FromArgb(150, 255, 150), grid.Rows[0].DefaultCellStyle.BackColor);
            Assert.AreEqual(Color.FromArgb(255, 255, 102), grid.Rows[1].DefaultCellStyle.BackColor, "a date gone by");
            Assert.AreEqual(Color.FromArgb(255, 89, 89), grid.Rows[2].DefaultCellStyle.BackColor, "no licences");

            // Choosing key 1002 leaves only its one module; DataSource is read again rather than
            // reusing modules.
            Control<ComboBox>(config, "uxSelectKeyCB").SelectedValue = "1002";
            Assert.AreEqual(new object[] { "Invoicing" }, Column((DataTable)grid.DataSource, "module").ToArray());
        }

        [Test]
        public void ModulesFortyTwoFortyFourAndFiftySixAreRenamedByTheHighestOfTheirExtensions()
        {
            // Worked case: module 42 with extensions 5603 and 5601 is expected to read "Payroll
            // (extended)", the name tied to the highest extension, 5603.
            Write("licenses.xml", "<licenses><key kn=\"1001\"><module module=\"42\" description=\"\" free=\"1\" total=\"1\" options=\"0\" date=\"0\" isDeviceModule=\"0\"/>"
                + "<module module=\"5603\" description=\"E\" free=\"1\" total=\"1\" options=\"0\" date=\"0\" isDeviceModule=\"0\"/>"
                + "<module module=\"5601\" description=\"X\" free=\"1\" total=\"1\" options=\"0\" date=\"0\" isDeviceModule=\"0\"/></key></licenses>");
            // KeyModules_LoadData is called after each write so the grid is rebuilt from the new
            // file.
            Call(config, "KeyModules_LoadData");
            Assert.AreEqual("Payroll (extended)", Row((DataTable)Grid("KeyModulesDataGridView").DataSource, "moduleid", 42)["module"]);

            // Adding module 50, which lies in 40..72, makes 42 keep plain "Payroll", while 56
            // alongside the same extension 5603 is expected to read "Human resources (basic)".
            Write("licenses.xml", "<licenses><key kn=\"1001\"><module module=\"42\" description=\"\" free=\"1\" total=\"1\" options=\"0\" date=\"0\" isDeviceModule=\"0\"/>"
                + "<module module=\"56\" description=\"\" free=\"1\" total=\"1\" options=\"0\" date=\"0\" isDeviceModule=\"0\"/>"
                + "<module module=\"50\" description=\"Other\" free=\"1\" total=\"1\" options=\"0\" date=\"0\" isDeviceModule=\"0\"/>"
                + "<module module=\"5603\" description=\"E\" free=\"1\" total=\"1\" options=\"0\" date=\"0\" isDeviceModule=\"0\"/></key></licenses>");
            Call(config, "KeyModules_LoadData");
            DataTable modules = (DataTable)Grid("KeyModulesDataGridView").DataSource;
            Assert.AreEqual("Payroll", Row(modules, "moduleid", 42)["module"], "another module in 40..72 keeps 42 and 44");
            Assert.AreEqual("Human resources (basic)", Row(modules, "moduleid", 56)["module"]);
        }

        [Test]
        public void LeasesTabLeavesOutExpiredHoldersAndDeleteReleasesTheSelectedSession()
        {
            // Index 1 is the leases tab. Only these three holders are listed; the others count as
            // expired. scanner-01 has 0 in lastseenSeconds, and a user cell joins the session
            // name, a count in braces and a number in brackets.
            config.TabSelectedPageIndex = 1;
            DataGridView grid = Grid("LeasesDataGridView");
            DataTable leases = (DataTable)grid.DataSource;
            Assert.AreEqual(new object[] { "zofia::PC-7", "scanner-01", "Marek::PC-9" }, Column(leases, "sessionName").ToArray());
            Assert.AreEqual(0, Row(leases, "sessionName", "scanner-01")["lastseenSeconds"]);
            Assert.AreEqual("zofia::PC-7 {1} (20)", Row(leases, "sessionName", "zofia::PC-7")["user"]);

            // Deleting the selected Marek::PC-9 removes it from leases.xml, and the grid keeps the
            // other two in their order.
            Select(grid, "sessionName", "Marek::PC-9");
            Call(config, "DeleteLeasesBtn_Click", null, EventArgs.Empty);
            StringAssert.DoesNotContain("Marek", Read("leases.xml"));
            Assert.AreEqual(new object[] { "zofia::PC-7", "scanner-01" }, Column((DataTable)grid.DataSource, "sessionName").ToArray());

            // Worked case: adam::PC-3, left out before, appears with 900 once idleTime is raised
            // to 1000 and the list is refreshed, as 900 falls within 1000.
            Write("service.xml", "<service idleTime=\"1000\"/>");
            Call(config, "RefreshLeasesBtn_Click", null, EventArgs.Empty);
            Assert.AreEqual("adam::PC-3 {1} (900)", Row((DataTable)grid.DataSource, "sessionName", "adam::PC-3")["user"], "within a longer idle time");
        }

        [Test]
        public void InstalledKeysTabShowsVirtualKeysTheHaspKeyTheClusterStateAndTheNipList()
        {
            // Index 2 is the installed keys tab. Virtual key 1001 is active with both dates and
            // the time left. Key 1002 has no downloaded modules and an unlimited dealer date. HASP
            // key 2001 shows as connected. Each key carries its own NIP check type.
            config.TabSelectedPageIndex = 2;
            DataTable keys = (DataTable)Grid("InstalationsDataGridView").DataSource;
            DataRow acme = Row(keys, "KeyNumber", "1001");
            Assert.AreEqual(new object[] { "ACME", "Virtual", "Active", "2027-12-31", "2028-03-01", "12 Days 05 Hours 30 Minutes" },
                new object[] { acme["UserName"], acme["KeyType"], acme["State"], acme["ExpirationDate"], acme["DealerDate"], acme["TimeLeft"] });
            DataRow beta = Row(keys, "KeyNumber", "1002");
            Assert.AreEqual(new object[] { "Modules not downloaded", "Unlimited", "1 Day 01 Hours 15 Minutes", (int)KeyNipType.CheckMultiFirmKey },
                new object[] { beta["State"], beta["DealerDate"], beta["TimeLeft"], beta["KeyNipType"] });
            DataRow hasp = Row(keys, "KeyNumber", "2001");
            Assert.AreEqual(new object[] { "Gamma", "HASP", "Connected", "2027-12-31", "Unlimited", (int)KeyNipType.CheckFirmKey },
                new object[] { hasp["UserName"], hasp["KeyType"], hasp["State"], hasp["ExpirationDate"], hasp["DealerDate"], hasp["KeyNipType"] });
            Assert.AreEqual("Cluster: this is the active node.", Control<Label>(config, "statusInfo").Text);

            // Selecting 1002 opens the second panel of the split with that key's two NIP numbers.
            Select(Grid("InstalationsDataGridView"), "KeyNumber", "1002");
            Assert.IsFalse(Control<SplitContainer>(config, "splitContainer1").Panel2Collapsed);
            Assert.AreEqual(new object[] { "5260001246", "7740001454" }, Column((DataTable)Grid("NipGridView").DataSource, "Nip").ToArray());

            // After the status file reports an error for 1001 and the counters change, one timer
            // tick rewrites the states. The CONNECTSERVERFAIL code becomes readable text, with the
            // part after "|" kept. Key 1002 shows "Inactive", since no status is shown on an
            // inactive cluster node.
            Write("status.xml", "<installations><installation installationId=\"1001\" status=\"err#CONNECTSERVERFAIL| no route\"/></installations>");
            Write("service.xml", "<service counters=\"1 0 0 2\"/>");
            Call(config, "timer1_Tick", null, EventArgs.Empty);
            Assert.AreEqual("Cannot connect to the licence server| no route", Row(keys, "KeyNumber", "1001")["State"]);
            Assert.AreEqual("Inactive", Row(keys, "KeyNumber", "1002")["State"], "no status on an inactive cluster node");
        }

        [Test]
        public void StatusTextsFollowTheServersCodesAndTheClusterState()
        {
            // Worked cases: an error with an empty code gives "message", the part after its last
            // '#'. "unknown" means modules not downloaded, an empty status means active, and a
            // first argument of 3 turns the status into a cluster configuration error. "2 05:30"
            // reads as days, then hours:minutes. Clarion day numbers count 28 December 1800 as day
            // 1, so day 4 is 1 January 1801, while 0 gives empty text.
            Assert.AreEqual("message", Call(config, "FormatStatus", 1, "err##detail#message"));
            Assert.AreEqual("Modules not downloaded", Call(config, "FormatStatus", 1, "unknown"));
            Assert.AreEqual("Active", Call(config, "FormatStatus", 1, ""));
            Assert.AreEqual("Cluster configuration error", Call(config, "FormatStatus", 3, "err#CONNECTSERVERFAIL| no route"));
            Assert.AreEqual("2 Days 05 Hours 30 Minutes", Call(config, "FormatTimeLeft", "2 05:30", 0));
            Assert.AreEqual("1801-01-01", Call(config, "FromClarionDate", 4));
            Assert.AreEqual("", Call(config, "FromClarionDate", 0));
        }

        [Test]
        public void AddInstallationChecksItsFieldsThenSavesTheKeyItsStatusAndTheAdminContact()
        {
            // The four dialog steps are expected to run in turn on the same form. First, a
            // non-numeric client ID with a mail lacking a dot after '@' keeps the save button
            // disabled. Fixing the mail and saving then reports the non-numeric fields. A numeric
            // ID with the existing key 1001 reports the duplicate, and key 1003 is then saved.
            config.TabSelectedPageIndex = 2;
            bool saveWithBadMail = true;
            OnDialog<AddInstalation>(
                f => { f.ClientIDTb.Text = "12a"; f.ClientKeyNumTb.Text = "1003"; f.ClientPinTb.Text = "77"; f.AdministratorContactTB.Text = "admin@acme"; saveWithBadMail = Control<Button>(f, "uxDodajBtn").Enabled; },
                f => { f.AdministratorContactTB.Text = "admin@acme.pl"; Click(Control<Button>(f, "uxDodajBtn")); },
                f => { f.ClientIDTb.Text = "12"; f.ClientKeyNumTb.Text = "1001"; Click(Control<Button>(f, "uxDodajBtn")); },
                f => { f.ClientKeyNumTb.Text = "1003"; Click(Control<Button>(f, "uxDodajBtn")); });
            Call(config, "AddInstalationBtn_Click", null, EventArgs.Empty);

            // A successful add writes the key with its client ID and PIN to config.xml, an
            // "unknown" status to status.xml and the admin contact to service.xml, and adds a grid
            // row.
            Assert.IsFalse(saveWithBadMail);
            Assert.AreEqual(new[] { "The client ID, key number and PIN must be numbers.", "A key with this number already exists." }, Messages);
            StringAssert.Contains("clientId=\"12\" pin=\"77\" installationId=\"1003\"", Read("config.xml"));
            StringAssert.Contains("installationId=\"1003\" status=\"unknown\"", Read("status.xml"));
            StringAssert.Contains("adminContact=\"admin@acme.pl\"", Read("service.xml"));
            Assert.IsNotNull(Row((DataTable)Grid("InstalationsDataGridView").DataSource, "KeyNumber", "1003"));

            // With status.xml deleted, adding key 1004 creates the file anew, holding only that
            // key's entry.
            File.Delete(Path.Combine(State, "status.xml"));
            OnDialog<AddInstalation>(f => { f.ClientIDTb.Text = "12"; f.ClientKeyNumTb.Text = "1004"; f.ClientPinTb.Text = "78"; Click(Control<Button>(f, "uxDodajBtn")); });
            Call(config, "AddInstalationBtn_Click", null, EventArgs.Empty);
            StringAssert.Contains("installationId=\"1004\"", Read("config.xml"));
            Assert.AreEqual("<installations><installation installationId=\"1004\" status=\"unknown\" /></installations>", Read("status.xml"), "with no status yet");
        }

        [Test]
        public void EditIsRefusedForHaspAndActiveKeysAndOtherwiseRewritesTheKeyAndResetsItsStatus()
        {
            config.TabSelectedPageIndex = 2;
            // Key 1001 gets an empty status, which counts as active, and 1002 an error. HASP key
            // 2001 and active key 1001 are both refused, with one message each.
            Write("status.xml", "<installations><installation installationId=\"1001\" status=\"\"/><installation installationId=\"1002\" status=\"err#refused\"/></installations>");
            Write("service.xml", "<service adminContact=\"admin@acme.pl\"/>");
            DataGridView grid = Grid("InstalationsDataGridView");
            Select(grid, "KeyNumber", "2001");
            Call(config, "EditInstalationBtn_Click", null, EventArgs.Empty);
            Select(grid, "KeyNumber", "1001");
            Call(config, "EditInstalationBtn_Click", null, EventArgs.Empty);
            Assert.AreEqual(new[] { "A HASP key cannot be edited", "An active key cannot be edited" }, Messages);

            // Editing 1002 keeps its client ID 12, saves the new PIN and resets its status to
            // "unknown".
            Select(grid, "KeyNumber", "1002");
            OnDialog<AddInstalation>(f => { f.ClientPinTb.Text = "99"; Click(Control<Button>(f, "uxDodajBtn")); });
            Call(config, "EditInstalationBtn_Click", null, EventArgs.Empty);
            StringAssert.Contains("clientId=\"12\" pin=\"99\" installationId=\"1002\"", Read("config.xml"));
            StringAssert.Contains("installationId=\"1002\" status=\"unknown\"", Read("status.xml"));

            // Here status.xml has no entry for 1002, and the edit is still saved.
            Write("status.xml", "<installations><installation installationId=\"1001\" status=\"\"/></installations>");
            OnDialog<AddInstalation>(f => { f.ClientPinTb.Text = "55"; Click(Control<Button>(f, "uxDodajBtn")); });
            Call(config, "EditInstalationBtn_Click", null, EventArgs.Empty);
            StringAssert.Contains("clientId=\"12\" pin=\"55\" installationId=\"1002\"", Read("config.xml"), "a key with no status is saved too");
        }

        [Test]
        public void DeleteAsksTheServerAndOnItsRefusalOffersTheForcedDelete()
        {
            config.TabSelectedPageIndex = 2;
            Select(Grid("InstalationsDataGridView"), "KeyNumber", "1002");
            // Answering No to the offer of a forced delete shows just one message, ending in the
            // server's fault detail, and leaves the key in config.xml.
            Answer = DialogResult.No;
            Call(config, "DeleteInstalationBtn_Click", null, EventArgs.Empty);
            Assert.AreEqual(1, Messages.Count);
            StringAssert.EndsWith("The server's answer: No licence is issued for key 1002 (DeleteHASPLicences)", Messages[0]);
            StringAssert.Contains("installationId=\"1002\"", Read("config.xml"));

            // The row is selected again before the second try; answering Yes removes 1002 from
            // config.xml and status.xml while 1001 stays.
            Select(Grid("InstalationsDataGridView"), "KeyNumber", "1002");
            Answer = DialogResult.Yes;
            Call(config, "DeleteInstalationBtn_Click", null, EventArgs.Empty);
            StringAssert.DoesNotContain("1002", Read("config.xml"));
            StringAssert.DoesNotContain("1002", Read("status.xml"));
            StringAssert.Contains("1001", Read("config.xml"));
        }

        [Test]
        public void RefreshModulesShowsCommunicationThenEachKeysAnswerFromTheServer()
        {
            config.TabSelectedPageIndex = 2;
            DataTable keys = (DataTable)Grid("InstalationsDataGridView").DataSource;
            // Right after ConfigureServer, virtual keys show the communication text while HASP key
            // 2001 keeps "Connected". The server calls run on configureServerThread. Joining it
            // and then handling pending window messages lets its results reach the grid, where
            // each virtual key's state becomes the server's fault string for the call made with
            // its number.
            Call(config, "ConfigureServer", null, EventArgs.Empty);
            Assert.AreEqual("Communication with server...", Row(keys, "KeyNumber", "1001")["State"]);
            Assert.AreEqual("Connected", Row(keys, "KeyNumber", "2001")["State"]);
            ((Thread)Get(config, "configureServerThread")).Join();
            Application.DoEvents();
            Assert.AreEqual("The licence server refused GetHASPLicencesLangVersionEmailOptions for key 1001", Row(keys, "KeyNumber", "1001")["State"]);
            Assert.AreEqual("The licence server refused GetHASPLicencesLangVersionEmailOptions for key 1002", Row(keys, "KeyNumber", "1002")["State"]);
        }

        [Test]
        public void AdvancedSavesTheSqlServerAndRestartsTheServiceOrStopsItToRegisterAgain()
        {
            // A unique SQL server name keeps a value left by an earlier run from passing the
            // assert; the old value is kept to put back in finally.
            string path = Advanced.GetRegistryPath("COLS");
            RegistryKey existing = Registry.LocalMachine.OpenSubKey(path);
            object old = existing == null ? null : existing.GetValue("ServerSQL");
            string sqlServer = "SQL-" + Guid.NewGuid().ToString("N");
            try
            {
                // Saving in the advanced dialog writes ServerSQL, leaves the service running and
                // hides the window.
                OnDialog<Advanced>(f => { Control<TextBox>(f, "uxServerSQL").Text = sqlServer; Click(Control<Button>(f, "uxSaveBtn")); });
                Call(config, "AdvancedBtn_Click", null, EventArgs.Empty);
                Application.DoEvents();
                Assert.AreEqual(sqlServer, Registry.LocalMachine.OpenSubKey(path).GetValue("ServerSQL"));
                Assert.AreEqual("Running", ServiceStatus());
                Assert.IsFalse(config.Visible, "the window closes for the restart");

                // A new window is opened to show that the saved name is read back; TearDown then
                // disposes this one. Pressing register stops the service and hides the window
                // again.
                config.Dispose();
                config = new Config(Rm);
                config.Show();
                config.TabSelectedPageIndex = 2;
                Assert.AreEqual(sqlServer, Control<TextBox>(config, "uxServerSQL").Text);
                OnDialog<Advanced>(f => Click(Control<Button>(f, "uxRegisterBtn")));
                Call(config, "AdvancedBtn_Click", null, EventArgs.Empty);
                Application.DoEvents();
                Assert.AreEqual("Stopped", ServiceStatus());
                Assert.IsFalse(config.Visible);
            }
            finally
            {
                // If the key did not exist before, the whole SOFTWARE\CALREBEX tree is deleted;
                // otherwise the old value is put back, as an empty string when there was none.
                if (existing == null)
                    Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\CALREBEX");
                else
                    Registry.LocalMachine.CreateSubKey(path).SetValue("ServerSQL", old ?? "");
            }
        }

        [Test]
        public void PhoneUpdateRefusesAnEmptyCodeAndShowsTheServicesRefusal()
        {
            config.TabSelectedPageIndex = 2;
            // The verify dialog first shows the token TK-1. OK with an empty code asks for the
            // code, and a filled code gets the service's refusal naming both code and token. The
            // dialog is still visible after that, before the cancel.
            string token = null;
            bool staysOpen = false;
            OnDialog<Verify>(
                f => { token = Control<TextBox>(f, "uxTKey").Text; Click(Control<Button>(f, "uxOkBtn")); },
                f => { Control<TextBox>(f, "uxCode").Text = "123-456"; Click(Control<Button>(f, "uxOkBtn")); },
                f => { staysOpen = f.Visible; Click(Control<Button>(f, "uxCancelBtn")); });
            Call(config, "uxAktualizacjaTelefoniczna_Click", null, EventArgs.Empty);
            Assert.AreEqual("TK-1", token);
            Assert.AreEqual(new[] { "Give the activation code.", "The activation code 123-456 does not match the token TK-1" }, Messages);
            Assert.IsTrue(staysOpen);
        }

        [Test]
        public void DeviceLicenceRefusesAnEmptyIdentifierAndShowsTheWebServicesRefusal()
        {
            // Module 77 is selected in the key modules grid, and the device dialog shows key and
            // module as "1001 / 77 Scanner". An empty identifier is refused, and a given one gets
            // the server's fault detail and fault string joined by a newline.
            Select(Grid("KeyModulesDataGridView"), "moduleid", 77);
            string module = null;
            OnDialog<VerifyDev>(
                f => { module = Control<TextBox>(f, "uxKey").Text + " / " + Control<TextBox>(f, "uxModule").Text; Click(Control<Button>(f, "uxOkBtn")); },
                f => { Control<TextBox>(f, "uxDevice").Text = "SCANNER-01"; Click(Control<Button>(f, "uxOkBtn")); },
                f => Click(Control<Button>(f, "uxCancelBtn")));
            Call(config, "uxAktualizacjaTelefonicznaDev_Click", null, EventArgs.Empty);
            Assert.AreEqual("1001 / 77 Scanner", module);
            Assert.AreEqual(new[] { "Give the device's identifier.", "No licence is issued for key 1001 (GetDeviceLicencesLangVersion)\nThe licence server refused GetDeviceLicencesLangVersion for key 1001" }, Messages);
        }
    }
}
