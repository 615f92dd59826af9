/*
 * Exercises the tray program's static code in this process through the reflection helpers of
 * TrayFixture. NUnit runs the base CreateState before InitMenu, so the menu is always built
 * against a freshly seeded state folder, and TearDown removes the icon and the cached
 * configuration window before the base TearDown deletes that folder. The tests check the status
 * tooltip and menu enabling, single-instance start-up, service control, the licence-release menus,
 * the configuration window, HASP key programming from a file or from the licence server, and exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace COLSTray.Tests
{
    [TestFixture]
    public class ProgramTests : TrayFixture
    {
        /// <summary>
        /// Runs after the base CreateState, so InitMenu sees the state folder and the _rm resource
        /// manager that CreateState has just set.
        /// </summary>
        [SetUp]
        public void InitMenu()
        {
            Call(Program, "InitMenu");
        }

        /// <summary>
        /// configForm is cleared because ShowConfigForm reuses whatever form that field holds, and
        /// the base TearDown disposes every open form; otherwise the next test could be handed a
        /// disposed window.
        /// </summary>
        [TearDown]
        public void DisposeIcon()
        {
            NotifyIcon ni = (NotifyIcon)Get(Program, "ni");
            // ni can already be null, as it is after the exit test.
            if (ni != null)
                ni.Dispose();
            Set(Program, "configForm", null);
        }

        /// <summary>
        /// Reads a static menu-item field of Program by name and casts it to a menu item.
        /// </summary>
        static ToolStripMenuItem Item(string name)
        {
            return (ToolStripMenuItem)Get(Program, name);
        }

        [Test]
        public void StatusPollSetsTooltipAndWhichServiceItemsAreEnabled()
        {
            // Each UpdateUI call must set both the tooltip text and which of the start, stop and
            // restart items are enabled; the three-element arrays are in that order.
            Call(Program, "UpdateUI", ServiceControllerStatus.Running, false);
            Assert.AreEqual("Licence service: running", Get(Get(Program, "ni"), "text"));
            Assert.AreEqual(new[] { false, true, true }, new[] { Item("startServiceItem").Enabled, Item("stopServiceItem").Enabled, Item("restartServiceItem").Enabled });

            Call(Program, "UpdateUI", ServiceControllerStatus.Stopped, false);
            Assert.AreEqual("Licence service: stopped", Get(Get(Program, "ni"), "text"));
            Assert.AreEqual(new[] { true, false, false }, new[] { Item("startServiceItem").Enabled, Item("stopServiceItem").Enabled, Item("restartServiceItem").Enabled });

            // Paused is neither running nor stopped: the test expects the unknown-state text and
            // all three items disabled.
            Call(Program, "UpdateUI", ServiceControllerStatus.Paused, false);
            Assert.AreEqual("Licence service: state unknown", Get(Get(Program, "ni"), "text"));
            Assert.AreEqual(new[] { false, false, false }, new[] { Item("startServiceItem").Enabled, Item("stopServiceItem").Enabled, Item("restartServiceItem").Enabled });
        }

        [Test]
        public void ASecondStartInTheSameSessionExitsAtOnce()
        {
            // The tray executable is expected to sit beside the tested assembly and is started
            // under mono without the shell, so the Process objects refer to the mono processes
            // themselves.
            string exe = Path.Combine(Path.GetDirectoryName(Tray.Location), "ElvoZa.exe");
            Process first = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false });
            try
            {
                // Waits three seconds so that the first instance has finished starting before the
                // second launch.
                Thread.Sleep(3000);
                Process second = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false });
                // The second process must end on its own within five seconds while the first is
                // still running.
                Assert.IsTrue(second.WaitForExit(5000), "the second start keeps running");
                Assert.IsFalse(first.HasExited, "the first start has ended");
            }
            finally
            {
                // Killed in finally so that a failed assertion still leaves no tray process
                // behind.
                first.Kill();
            }
        }

        [Test]
        public void MenuStopsStartsAndRestartsTheService()
        {
            // GetMethod with a name only finds public methods, and invoking with a null target
            // only works for static ones, so these two handlers must be public static.
            Program.GetMethod("stopServiceItem_Click").Invoke(null, new object[] { null, EventArgs.Empty });
            Assert.AreEqual("Stopped", ServiceStatus());
            Program.GetMethod("startServiceItem_Click").Invoke(null, new object[] { null, EventArgs.Empty });
            Assert.AreEqual("Running", ServiceStatus());
            Call(Program, "restartServiceItem_Click", null, EventArgs.Empty);
            Assert.AreEqual("Running", ServiceStatus());
            // Messages collects the text of every message box that the fixture's timer answered,
            // so an empty list means that none of the three actions showed one.
            Assert.IsEmpty(Messages);

            // The restart runs on its own background thread because the handler can block while it
            // waits for the service; a background thread cannot keep the test process alive if the
            // Join below times out.
            Thread restart = new Thread(() => Call(Program, "restartServiceItem_Click", null, EventArgs.Empty));
            restart.IsBackground = true;
            restart.Start();
            // Gives the restart a second to get under way before service.xml is rewritten to a
            // paused status beneath it.
            Thread.Sleep(1000);
            Write("service.xml", "<service status=\"Paused\"/>");
            // The handler must give up and return within ten seconds once it finds the service
            // paused, instead of waiting for a running status.
            Assert.IsTrue(restart.Join(10000), "a restart that finds the service paused ends");
            Assert.AreEqual("Paused", ServiceStatus());
        }

        [Test]
        public void ReleaseMenuListsKeysThenSortedUsersWithoutDevicesAndReleasesTheClickedOne()
        {
            // With ServiceRun true the key submenu lists users; the next test shows the false
            // case.
            Set(Program, "ServiceRun", true);
            ToolStripMenuItem release = Item("releaseLicenseServiceItem");
            Call(Program, "releaseLicenseServiceItem_DropDownOpening", release, EventArgs.Empty);
            // Key numbers appear in the order of keys.xml.
            Assert.AreEqual(new[] { "1001", "1002" }, Texts(release.DropDownItems));

            ToolStripMenuItem key = (ToolStripMenuItem)release.DropDownItems[0];
            Call(Program, "tsi_DropDownOpening", key, EventArgs.Empty);
            // Key 1001 has three user sessions and one device session in leases.xml. The expected
            // list drops the device session and the machine suffix after the double colon, and is
            // in case-insensitive order, which places the capitalised name between the two
            // lower-case ones; ordinal order would put it first.
            Assert.AreEqual(new[] { "adam", "Marek", "zofia" }, Texts(key.DropDownItems));

            // Clicking the second user item must remove only that user's session from leases.xml;
            // another user's session stays.
            Call(Program, "releaseLicenseServiceItem_DropDownItemClicked", key, new ToolStripItemClickedEventArgs(key.DropDownItems[1]));
            StringAssert.DoesNotContain("Marek::PC-9", Read("leases.xml"));
            StringAssert.Contains("zofia::PC-7", Read("leases.xml"));
        }

        [Test]
        public void WithTheServiceStoppedAKeyListsNoUsers()
        {
            Set(Program, "ServiceRun", false);
            ToolStripMenuItem key = new ToolStripMenuItem("1001");
            Call(Program, "tsi_DropDownOpening", key, EventArgs.Empty);
            // With the service stopped, the submenu holds only this prompt, and the prompt is
            // disabled.
            Assert.AreEqual(new[] { "Select a user to disconnect" }, Texts(key.DropDownItems));
            Assert.IsFalse(key.DropDownItems[0].Enabled);
        }

        /// <summary>
        /// Copies each item's Text, in order, into an array so that NUnit can compare whole lists.
        /// </summary>
        static string[] Texts(ToolStripItemCollection items)
        {
            string[] texts = new string[items.Count];
            for (int i = 0; i < items.Count; i++)
                texts[i] = items[i].Text;
            return texts;
        }

        [Test]
        public void ConfigurationOpensOneWindowThatMirrorsTheIcon()
        {
            Call(Program, "ShowConfigForm", false);
            Config first = (Config)Get(Program, "configForm");
            Call(Program, "ShowConfigForm", false);
            // A second ShowConfigForm call must return the window already stored in configForm,
            // not open another one.
            Assert.AreSame(first, Get(Program, "configForm"));
            // 2001 is the key number in the seeded hasp.xml.
            Assert.AreEqual("2001", first.FormKeyNumber);

            Call(Program, "UpdateUI", ServiceControllerStatus.Stopped, false);
            // The window must share the very same Icon object as the tray icon after UpdateUI
            // changes it.
            Assert.AreSame(((NotifyIcon)Get(Program, "ni")).Icon, first.Icon);

            first.Close();
            // Closing the window must clear configForm so that the next call creates a new one.
            Assert.IsNull(Get(Program, "configForm"));
        }

        /// <summary>
        /// ProgramKeyHasp and ProgramKey report through the uxInfo label of the form held in
        /// Program's pki field, so this form is created with the shared resources and placed there
        /// first.
        /// </summary>
        ProgrammKeyIfno Programming()
        {
            ProgrammKeyIfno pki = new ProgrammKeyIfno(Rm);
            Set(Program, "pki", pki);
            return pki;
        }

        [Test]
        public void ProgrammingFromAFileWritesTheKeyAndRestartsTheService()
        {
            // An update file for key 2001, the attached key, carrying a user name that differs
            // from the one in hasp.xml.
            File.WriteAllText(Path.Combine(State, "2001.rus"), "<key kn=\"2001\" UserName=\"Gamma Two\" ApplicationDate=\"82974\" DealerDate=\"82913\" Options=\"10\"/>");
            ProgrammKeyIfno pki = Programming();
            pki.HaspFileName = Path.Combine(State, "2001.rus");
            Call(Program, "ProgramKeyHasp");
            Assert.AreEqual("The HASP key has been programmed.", Control<Label>(pki, "uxInfo").Text);
            // On success the close button must be enabled and the service must be running again.
            Assert.IsTrue(Control<Button>(pki, "uxCloseBtn").Enabled);
            StringAssert.Contains("Gamma Two", Read("hasp.xml"));
            Assert.AreEqual("Running", ServiceStatus());
        }

        [Test]
        public void ProgrammingFromAFileForAnotherKeyOrWithNoKeyFails()
        {
            // An update file for key 3001, while hasp.xml holds key 2001.
            File.WriteAllText(Path.Combine(State, "3001.rus"), "<key kn=\"3001\" UserName=\"Other\" ApplicationDate=\"82974\" DealerDate=\"0\" Options=\"0\"/>");
            ProgrammKeyIfno pki = Programming();
            pki.HaspFileName = Path.Combine(State, "3001.rus");
            Call(Program, "ProgramKeyHasp");
            Assert.AreEqual("The HASP key could not be programmed. The update is for key 3001, the attached key is 2001.", Control<Label>(pki, "uxInfo").Text);
            // hasp.xml must still hold its original user name after the refusal.
            StringAssert.Contains("Gamma", Read("hasp.xml"));

            // Without hasp.xml no key is attached; the same form and file name are reused for the
            // second attempt.
            File.Delete(Path.Combine(State, "hasp.xml"));
            Call(Program, "ProgramKeyHasp");
            Assert.AreEqual("The HASP key could not be programmed. No HASP key is attached to this computer.", Control<Label>(pki, "uxInfo").Text);
        }

        [Test]
        public void ProgrammingFromTheWebServiceShowsItsRefusalOrThatNoKeyIsConnected()
        {
            ProgrammKeyIfno pki = Programming();
            // Starts the in-process licence server from WSGTests; it is stopped in finally so that
            // port 8731 is free for later tests.
            TcpListener server = WSGTests.StartLicenceServer();
            try
            {
                Call(Program, "ProgramKey");
                Assert.AreEqual("The licence server refused GetHASPLicences for key 2001", Control<Label>(pki, "uxInfo").Text);
            }
            finally
            {
                server.Stop();
            }
            // The server is already stopped here, yet the expected text reports the missing key
            // rather than a failed connection.
            File.Delete(Path.Combine(State, "hasp.xml"));
            Call(Program, "ProgramKey");
            Assert.AreEqual("No HASP key is connected to this computer.", Control<Label>(pki, "uxInfo").Text);
        }

        [Test]
        public void ExitRemovesTheIconAndStopsThePolling()
        {
            // A background thread that sleeps forever can end only when interrupted or aborted; it
            // is stored in th, and exitItem_Click must end it within two seconds.
            Thread poll = new Thread(() => Thread.Sleep(Timeout.Infinite));
            poll.IsBackground = true;
            poll.Start();
            Set(Program, "th", poll);
            Call(Program, "exitItem_Click", null, EventArgs.Empty);
            // Lets any window messages left pending by the exit handler run before the icon field
            // is checked.
            Application.DoEvents();
            Assert.IsNull(Get(Program, "ni"));
            Assert.IsTrue(poll.Join(2000));
        }
    }
}
