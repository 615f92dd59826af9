/*
 * Runs a tray icon that watches one Windows service, shows its state through the icon and tooltip,
 * and lets the user start, stop or restart it, program a physical key, release licence sessions
 * and open a configuration window. Main allows one instance per session, picks a UI culture,
 * builds the context menu, starts a background thread that polls the service every two seconds and
 * carries out one command-line verb, then runs a message loop with no main form. Actions that need
 * administrator rights relaunch the program elevated with "restartapp" plus a verb and exit, so
 * the new instance repeats the action. The single configuration form is shared between threads and
 * guarded by configFormLock.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Reflection;
using System.Threading;
using System.Resources;
using System.Runtime.InteropServices;
using System.IO;
using Interop.DalnerixMLLib;
using Microsoft.Win32;
using System.Security.Principal;
using System.Diagnostics;
using System.Drawing;
using System.Xml;

namespace COLSTray
{
    static class Program
    {
        /// <summary>
        /// Polling thread running threadMain; exitItem_Click aborts it before ending the message
        /// loop.
        /// </summary>
        static Thread th;
        static string basePath;
        static ContextMenuStrip cms;
        static ToolStripMenuItem exitItem, showUiItem, startServiceItem, restartServiceItem, stopServiceItem, releaseLicenseServiceItem, selectUserToDisconnect, programmKeyWeb, programmKey, subMenu;
        static ResourceManager _rm;
        /// <summary>
        /// Set by threadMain on every poll to whether the service status was Running; while false,
        /// GetHaspUsers returns no users and programmKeyHasp_Click leaves the suggested file name
        /// at "0".
        /// </summary>
        static bool ServiceRun = false;
        static string[] commandLineArgs = null;
        static bool newVersionRus = false;
        static DateTime lastShowBallon = DateTime.MinValue;
        /// <summary>
        /// Path of the file used to program the key, taken either from the argument after
        /// "programm" or from the file dialog; an empty value makes programmKeyHaspNoDialog do
        /// nothing.
        /// </summary>
        static string selectedPathRusKey;
        static Thread configFormMainThread;
        static NotifyIcon ni;

        /// <summary>
        /// The key-programming dialog while it is open, otherwise null; the click handlers use it
        /// to bring an open dialog forward instead of opening a second one, and the worker threads
        /// report their result through it.
        /// </summary>
        static ProgrammKeyIfno pki = null;

        /// <summary>
        /// Guards configForm and configFormTabPageIndex, which the UI thread, the polling thread
        /// and the form's own thread all touch.
        /// </summary>
        static object configFormLock = new object();
        static Config configForm = null;
        /// <summary>
        /// Tab to select the next time the form is shown; -1 means leave the tab alone.
        /// ShowConfigForm applies it and ConfigForm_FormClosed resets it.
        /// </summary>
        static int configFormTabPageIndex = -1;

        [STAThread]
        static void Main(string[] args)
        {
            // Kept for threadMain, which acts on the first verb it recognises after the first
            // poll.
            commandLineArgs = args;
            bool isRestart = false;
            // Two arguments are handled here: "restartapp" skips the single-instance check, and
            // "programm" takes the next argument as the file path. For example, the arguments
            // restartapp programm "C:\k\12.rus" set both.
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i].ToLower() == "restartapp")
                {
                    isRestart = true;
                }
                if (args[i].ToLower() == "programm")
                {
                    if ((i + 1) < args.Length)
                    {
                        selectedPathRusKey = args[i + 1];
                    }
                }
            }
            // An elevated relaunch starts while the old instance is still running, so only a
            // normal start checks for another copy in the same session and quits silently if one
            // exists.
            if (!isRestart)
            {
                Process[] p = ThisProgramsProcesses();
                foreach (Process process in p)
                {
                    if (process.SessionId == Process.GetCurrentProcess().SessionId)
                    {
                        if (process.Id != Process.GetCurrentProcess().Id)
                        {
                            return;
                        }
                    }
                }
            }
            try
            {
                // A missing registry key makes OpenSubKey return null, and the resulting exception
                // falls to the catch below, which uses Polish.
                string lang = Registry.LocalMachine.OpenSubKey("SOFTWARE\\CALREBEX\\COLS").GetValue("Language").ToString();
                if (!String.IsNullOrEmpty(lang))
                {
                    // The plain "fr" value is turned into the specific culture "fr-FR"; any other
                    // value is passed to CultureInfo as it is.
                    if (lang.ToLower() == "fr")
                    {
                        lang = "fr-FR";
                    }
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(lang);
                }
                else
                {
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("pl");
                }
            }
            catch (Exception)
            {
                // Any failure, whether from a missing key or value or from an unknown culture
                // name, falls back to Polish.
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("pl");
            }

            // Created after the culture is set and before InitMenu, which reads every menu caption
            // from it.
            _rm = new ResourceManager(typeof(COLSTray.Properties.Resources));

            // Both handlers show the message in a box and replace two known service error codes
            // with a localized text.
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            basePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            InitMenu();
            // A new thread does not take the UI culture set on this thread, so it is copied and
            // resource lookups on the polling thread use the same language.
            th = new Thread(threadMain);
            th.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            th.Start();
            // Runs with no form until Application.Exit, which exitItem_Click calls.
            Application.Run();
            // exitItem_Click sets ni to null after disposing it, so this runs only when the loop
            // ended another way.
            if (ni != null)
            {
                try
                {
                    ni.Dispose();
                }
                catch { }
            }
        }

        /// <summary>
        /// The processes of this program. Under Mono another copy is named after the runtime
        /// ("mono-sgen"); its command line starts with the same runtime as this one's and names this
        /// program's exe.
        /// </summary>
        static Process[] ThisProgramsProcesses()
        {
            Process current = Process.GetCurrentProcess();
            string[] self = CommandLine(current.Id);
            // Where /proc is absent, CommandLine returns a single empty string for every process.
            // The first entries then all match, but no argument's file name equals the exe name,
            // so only the case-insensitive name test decides.
            return Array.FindAll(Process.GetProcesses(), process => (String.Compare(process.ProcessName, current.ProcessName, true) == 0)
                || ((CommandLine(process.Id)[0] == self[0]) && Array.Exists(CommandLine(process.Id), arg => String.Compare(Path.GetFileName(arg), current.ProcessName + ".exe", true) == 0)));
        }

        static string[] CommandLine(int processId)
        {
            // Linux exposes a process's arguments in this file, separated by NUL characters; the
            // trailing NUL leaves an empty last entry.
            string path = "/proc/" + processId + "/cmdline";
            // Returning one empty string instead of an empty array lets callers index [0] without
            // a check.
            return File.Exists(path) ? File.ReadAllText(path).Split('\0') : new string[] { "" };
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The domain-level handler matches two error codes in the message and shows the
            // localized text without a stack trace; any other exception is shown with its stack
            // trace.
            string ErrorMsg = (e.ExceptionObject as Exception).Message;
            if ((ErrorMsg.Contains("0x800706BA")) || (ErrorMsg.Contains("0x800706BE")))
            {
                if (_rm != null)
                {
                    ErrorMsg =  _rm.GetString("ServiceClosedNoData");
                }
                MessageBox.Show(ErrorMsg, "ElvoZa.exe");
            }
            else
            {
                MessageBox.Show(ErrorMsg + "\r\n" + (e.ExceptionObject as Exception).StackTrace, "ElvoZa.exe");
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            string ErrorMsg = e.Exception.Message;
            // Unlike the domain handler, this one matches only the first of the two codes.
            if (ErrorMsg.Contains("0x800706BA"))
            {
                if (_rm != null)
                {
                    ErrorMsg = _rm.GetString("ServiceClosedNoData");
                }
                MessageBox.Show(ErrorMsg, "ElvoZa.exe");
            }
            else
            {
                MessageBox.Show(ErrorMsg + "\r\n" + e.Exception.StackTrace, "ElvoZa.exe");
            }
        }

        private static void InitMenu()
        {
            // Builds the tray icon and its context menu; _rm must already exist. The menu order is
            // configuration, start, restart, stop, release licence, the key-programming submenu, a
            // separator, then close.
            ni = new NotifyIcon();
            ni.Visible = true;
            ni.Icon = COLSTray.Properties.Resources.zapisz32;
            ni.Text = "";
            ni.DoubleClick += new EventHandler(ni_DoubleClick);
            showUiItem = new ToolStripMenuItem();
            showUiItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            showUiItem.Text = _rm.GetString("ShowConfiguration");
            showUiItem.Click += new EventHandler(showUiItem_Click);
            startServiceItem = new ToolStripMenuItem();
            startServiceItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            startServiceItem.Text = _rm.GetString("StartService");
            startServiceItem.Click += new EventHandler(startServiceItem_Click);
            restartServiceItem = new ToolStripMenuItem();
            restartServiceItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            restartServiceItem.Text = _rm.GetString("RestartService");
            restartServiceItem.Click += new EventHandler(restartServiceItem_Click);
            stopServiceItem = new ToolStripMenuItem();
            stopServiceItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            stopServiceItem.Text = _rm.GetString("StopService");
            stopServiceItem.Click += new EventHandler(stopServiceItem_Click);
            // A disabled placeholder, so the release item has a submenu from the start; its
            // opening handler rebuilds the list each time.
            selectUserToDisconnect = new ToolStripMenuItem();
            selectUserToDisconnect.DisplayStyle = ToolStripItemDisplayStyle.Text;
            selectUserToDisconnect.Text = _rm.GetString("SelectUserToDisconnectText");
            selectUserToDisconnect.Enabled = false;
            releaseLicenseServiceItem = new ToolStripMenuItem();
            releaseLicenseServiceItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            releaseLicenseServiceItem.Text = _rm.GetString("ReleaseLicense");
            releaseLicenseServiceItem.DropDownOpening += new EventHandler(releaseLicenseServiceItem_DropDownOpening);
            releaseLicenseServiceItem.DropDown.Items.Add(selectUserToDisconnect);

            programmKey = new ToolStripMenuItem();
            programmKey.DisplayStyle = ToolStripItemDisplayStyle.Text;
            programmKey.Text = _rm.GetString("ProgrammKey") + "             ";
            programmKey.Click += new EventHandler(programmKeyHasp_Click);

            programmKeyWeb = new ToolStripMenuItem();
            programmKeyWeb.DisplayStyle = ToolStripItemDisplayStyle.Text;
            programmKeyWeb.Text = _rm.GetString("ProgrammKeyWebService");
            programmKeyWeb.Click += new EventHandler(programmKeyWeb_Click);


            exitItem = new ToolStripMenuItem();
            exitItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            exitItem.Text = _rm.GetString("Close");
            exitItem.Click += new EventHandler(exitItem_Click);

            // Submenu holding the web-based and the file-based key programming entries.
            subMenu = new ToolStripMenuItem();
            subMenu.Text = _rm.GetString("ProgrammKeyMenu");
            subMenu.DropDownItems.AddRange(new ToolStripMenuItem[] { programmKeyWeb, programmKey });
            cms = new ContextMenuStrip();
            cms.Items.AddRange(new ToolStripItem[] { showUiItem, startServiceItem, restartServiceItem, stopServiceItem, releaseLicenseServiceItem, subMenu, new ToolStripSeparator(), exitItem });

            ni.ContextMenuStrip = cms;
        }

        /// <summary>
        /// Sets the tooltip by writing the private "text" field of NotifyIcon through reflection,
        /// which bypasses the length check in the public Text property, and then refreshes the
        /// shell icon.
        /// </summary>
        static void SetNotifyIconText(NotifyIcon ni, string text)
        {
            // Allows at most 127 characters; 128 or more throws.
            if (text.Length >= 128)
                throw new ArgumentOutOfRangeException("Text limited to 127 characters");
            Type t = typeof(NotifyIcon);
            BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
            t.GetField("text", hidden).SetValue(ni, text);
            // The refresh is attempted only when the private "added" field exists and is true; a
            // missing field counts as false.
            if ((bool)(t.GetField("added", hidden)?.GetValue(ni) ?? false))
                t.GetMethod("UpdateIcon", hidden).Invoke(ni, new object[] { true });
        }

        delegate void UpdateUICallback(ServiceControllerStatus scs, bool now);

        /// <summary>
        /// Updates the icon, tooltip, configuration form icon and menu for a service status. A call
        /// from any thread other than the menu's is queued to the menu's thread with BeginInvoke
        /// and returns at once.
        /// </summary>
        static void UpdateUI(ServiceControllerStatus scs, bool now)
        {
            if (cms.InvokeRequired) cms.BeginInvoke(new UpdateUICallback(UpdateUI), new object[] { scs, true });
            else
            {
                switch (scs)
                {
                    case ServiceControllerStatus.Running:
                        {
                            // Queries the service through COM for four counters; only whether each
                            // is zero matters here.
                            Interop.DalnerixMLLib.COLSCore colsCore = new Interop.DalnerixMLLib.COLSCoreClass();
                            int nibp = 0;
                            int nibe = 0;
                            int shift = 0;
                            int ibUsage = 0;
                            // If the status call fails, nibp is forced to 0, which gives the plain
                            // icon below.
                            try
                            {
                                colsCore.StatusServ(ref nibp, ref shift, ref nibe, ref ibUsage);
                            }
                            catch
                            {
                                nibp = 0;
                            }
                            // Icon choice: nibp zero gives the plain icon; otherwise shift and
                            // nibe choose one of four. For example, nibp 3, shift 0 and nibe 1
                            // give zapiszz32, and nibp 3, shift 2 and nibe 0 give zapisowyk32.
                            if (nibp == 0)
                            {
                                ni.Icon = COLSTray.Properties.Resources.zapisz32;
                            }
                            else
                            {
                                if (shift != 0)
                                {
                                    if (nibe != 0)
                                        ni.Icon = COLSTray.Properties.Resources.zapiszzwyk32;
                                    else
                                        ni.Icon = COLSTray.Properties.Resources.zapisowyk32;
                                }
                                else
                                {
                                    if (nibe != 0)
                                        ni.Icon = COLSTray.Properties.Resources.zapiszz32;
                                    else
                                        ni.Icon = COLSTray.Properties.Resources.zapiso32;
                                }
                            }
                            // The tooltip text passes through SetNotifyIconText, so it must stay
                            // under 128 characters.
                            SetNotifyIconText(ni, _rm.GetString("RunningText"));
                            break;
                        }
                    case ServiceControllerStatus.Stopped:
                        {
                            ni.Icon = COLSTray.Properties.Resources.zapisz32;
                            SetNotifyIconText(ni, _rm.GetString("StoppedText"));
                            break;
                        }
                    case ServiceControllerStatus.StartPending:
                        {
                            ni.Icon = COLSTray.Properties.Resources.zapisowyk32;
                            SetNotifyIconText(ni, COLSTray.Properties.Resources.StartingText);

                            break;
                        }
                    default:
                        {
                            ni.Icon = COLSTray.Properties.Resources.zapisz32;
                            SetNotifyIconText(ni, COLSTray.Properties.Resources.UnknownText);
                            break;
                        }
                }
                // Copies the new icon to the configuration form if one is open; the lock keeps
                // ConfigForm_FormClosed from clearing the field between the check and the call.
                lock (configFormLock)
                {
                    if ((configForm != null) && (ni != null))
                    {
                        if (!configForm.IsDisposed)
                        {
                            configForm.UpdateIcon(ni.Icon);
                        }
                    }
                }
                // The submenu is enabled whenever the status is not Running; this method never
                // disables it.
                if (scs != ServiceControllerStatus.Running)
                {
                    subMenu.Enabled = true;
                }
                UpdateUIMenu(scs);
            }
        }

        /// <summary>
        /// Running enables only stop; Stopped and StartPending enable only start; every other
        /// status, including the Paused value threadMain uses after a failed read, disables both.
        /// </summary>
        static void UpdateUIMenu(ServiceControllerStatus scs)
        {
            switch (scs)
            {
                case ServiceControllerStatus.Running:
                    {
                        startServiceItem.Enabled = false;
                        stopServiceItem.Enabled = true;
                        break;
                    }
                case ServiceControllerStatus.Stopped:
                    {
                        startServiceItem.Enabled = true;
                        stopServiceItem.Enabled = false;
                        break;
                    }
                case ServiceControllerStatus.StartPending:
                    {
                        startServiceItem.Enabled = true;
                        stopServiceItem.Enabled = false;
                        break;
                    }
                default:
                    {
                        startServiceItem.Enabled = false;
                        stopServiceItem.Enabled = false;
                        break;
                    }
            }
            // Restart is offered exactly when stop is.
            restartServiceItem.Enabled = stopServiceItem.Enabled;
        }

        /// <summary>
        /// Programs the key through the web service in a modal dialog, then opens the configuration
        /// on its first tab.
        /// </summary>
        static void programmKeyWeb_Click(object sender, EventArgs e)
        {
            // The configuration form is closed first so it is not open while the key is being
            // programmed.
            CloseConfigForm();
            // Without administrator rights, RunAsAdmin relaunches with "programmweb" and exits
            // this instance, so nothing more happens here.
            if (!RunAsAdmin("programmweb"))
            {
                return;
            }
            // Guards against a second dialog while one is already open.
            if (pki != null)
            {
                pki.BringToFront();
                return;
            }
            // The using statement disposes the dialog it created even though pki is set to null
            // inside the block.
            using (pki = new ProgrammKeyIfno(_rm))
            {
                pki.Shown += new EventHandler(pki_Shown);
                pki.ShowDialog();
                pki = null;
                // Makes the configuration form open on its first tab once programming ends.
                configFormTabPageIndex = 0;
                showUiItem_Click(null, null);
            }
        }

        /// <summary>
        /// The programming runs on a worker thread started only after the dialog is visible, so the
        /// modal dialog keeps its message loop while the work goes on.
        /// </summary>
        static void pki_Shown(object sender, EventArgs e)
        {
            Thread t = new Thread(ProgramKey);
            t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            t.Start();
        }

        /// <summary>
        /// Worker body for web programming. The result text starts as the success message and is
        /// replaced by the message of any exception; pki.Result then receives it in either case.
        /// </summary>
        static void ProgramKey()
        {
            string ret = _rm.GetString("HASPUpdateSuccess");
            try
            {
                COLSCoreClass cls = new COLSCoreClass();
                // A key number of 0 is treated as no key attached, and the error message thrown
                // becomes the result text.
                int keyNum = cls.PhysicalHaspKeyNumber;
                if (keyNum == 0)
                {
                    throw new ApplicationException(_rm.GetString("HASPNotConnectedToComputer"));
                }
                string user = GetUserName(cls);
                // Programming may restart the service, so it is handed the same restart path as
                // the menu item, including its administrator check.
                ProgrammHASP.RestartServiceDelegate restart = () =>
                {
                    restartServiceItem_Click(null, null);
                };

                ProgrammHASP.Programm(keyNum, user, restart, _rm);
            }
            catch (Exception ex)
            {
                ret = ex.Message;
            }
            pki.Result(ret);
        }

        /// <summary>
        /// Reads the key's user name through COM and decodes it as Windows-1250 text.
        /// </summary>
        static string GetUserName(ICOLSCore core)
        {
            Interop.DalnerixMLLib.KeyInfoStruct_COLS keyInfo = new KeyInfoStruct_COLS();
            core.getPhysicalHaspInfo(ref keyInfo);
            // Each element of UserName is truncated to its low byte. The last-slot check below
            // indexes Length - 1, so an empty UserName throws.
            Byte[] userNameBytes = new Byte[keyInfo.UserName.Length];
            for (int i = 0; i < keyInfo.UserName.Length; i++)
            {
                userNameBytes[i] = (Byte)keyInfo.UserName[i];
            }
            // A zero in the final slot becomes a space so that Trim removes it with the other
            // surrounding whitespace. Zeros in any other slot are left as they are.
            if (userNameBytes[keyInfo.UserName.Length - 1] == 0)
            {
                userNameBytes[keyInfo.UserName.Length - 1] = 32;
            }
            return System.Text.Encoding.GetEncoding("windows-1250").GetString(userNameBytes).Trim();
        }

        /// <summary>
        /// Asks for a key file and then programs from it. A file-dialog choice replaces any path
        /// taken from the command line, and cancelling leaves the path empty, so nothing is
        /// programmed.
        /// </summary>
        static void programmKeyHasp_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.CheckPathExists = true;
                ofd.CheckFileExists = true;
                ofd.DefaultExt = "*.RUS";
                ofd.Title = _rm.GetString("FilesString") + " RUS";
                ofd.Filter = _rm.GetString("FilesString") + " HASP RUS|*.RUS";
                // The suggested file name is the connected key's number plus ".rus" when the
                // service is running (for example 12345.rus), otherwise "0".
                ofd.FileName = "0";
                if (ServiceRun)
                {
                    COLSCoreClass cls = new COLSCoreClass();
                    ofd.FileName = cls.PhysicalHaspKeyNumber.ToString() + ".rus";
                }
                selectedPathRusKey = "";
                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    selectedPathRusKey = ofd.FileName;
                }
            }
            // The configuration form is closed before programming, as in the web variant.
            CloseConfigForm();
            programmKeyHaspNoDialog();
        }

        /// <summary>
        /// Closes the shared configuration form from any thread and clears the field at once. The
        /// close is queued to the form's own thread when needed, using a local copy because the
        /// field is set to null right after.
        /// </summary>
        static void CloseConfigForm()
        {
            lock (configFormLock)
            {
                if (configForm != null)
                {
                    if ((!configForm.Disposing) && (!configForm.IsDisposed))
                    {
                        if (configForm.InvokeRequired)
                        {
                            Config c = configForm;
                            configForm.BeginInvoke(new Action(() =>
                            {
                                c.Close();
                            }));
                        }
                        else
                        {
                            configForm.Close();
                        }
                    }
                    // The field is cleared even if the form was already disposing, so the next
                    // ShowConfigForm creates a new form.
                    configForm = null;
                }
            }
        }

        /// <summary>
        /// Programs the key from selectedPathRusKey in a modal dialog. It is also used by a
        /// command-line relaunch, which sets the path in Main.
        /// </summary>
        static void programmKeyHaspNoDialog()
        {
            if (!String.IsNullOrEmpty(selectedPathRusKey))
            {
                // The path is quoted so that an elevated relaunch receives it as the single
                // argument after "programm", which Main then reads.
                if (!RunAsAdmin("programm \"" + selectedPathRusKey + "\""))
                {
                    return;
                }
                // Guards against a second dialog while one is already open.
                if (pki != null)
                {
                    pki.BringToFront();
                    return;
                }
                using (pki = new ProgrammKeyIfno(_rm))
                {
                    pki.HaspFileName = selectedPathRusKey;
                    pki.Shown += new EventHandler(pkiHasp_Shown);
                    pki.ShowDialog();
                    pki = null;
                    configFormTabPageIndex = 0;
                }
                // Unlike the web variant, the configuration is shown after the dialog has been
                // disposed.
                showUiItem_Click(null, null);
            }
        }

        static void pkiHasp_Shown(object sender, EventArgs e)
        {
            Thread t = new Thread(ProgramKeyHasp);
            t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            t.Start();
        }

        /// <summary>
        /// Worker body for file programming. Errors are reported with a localized prefix, and a
        /// restart callback is passed as in ProgramKey.
        /// </summary>
        static void ProgramKeyHasp()
        {
            string ret = _rm.GetString("HASPUpdateSuccess");
            try
            {
                ProgrammHASP.ProgrammFromFile(pki.HaspFileName, () =>
                {
                    restartServiceItem_Click(null, null);
                }, _rm);
            }
            catch (Exception ex)
            {
                ret = _rm.GetString("HASPErrorPrograming") + ". " + ex.Message;
            }
            pki.Result(ret);
        }

        /// <summary>
        /// Rebuilds the release menu each time it opens: one item per key number from the service,
        /// each with a placeholder child that the item's own opening handler replaces with the
        /// users.
        /// </summary>
        static void releaseLicenseServiceItem_DropDownOpening(object sender, EventArgs e)
        {
            releaseLicenseServiceItem.DropDown.Items.Clear();
            COLSCore colsCore = new COLSCoreClass();
            XmlDocument xmlDoc = new XmlDocument();
            // This is a live COM call on each opening; an exception here goes to
            // Application_ThreadException.
            xmlDoc.LoadXml(colsCore.KeysDetails());
            List<string> keyNumbers = new List<string>();
            if (xmlDoc.ChildNodes.Count > 0)
            {
                // The key numbers are the "kn" attributes of the children of the document's first
                // node.
                foreach (XmlNode xmlNode in xmlDoc.FirstChild.ChildNodes)
                {
                    keyNumbers.Add(xmlNode.Attributes["kn"].Value);
                }
            }
            // Sorted as strings, so for example "100" comes before "20".
            keyNumbers.Sort();

            // With no keys, a fresh disabled placeholder keeps the menu non-empty.
            if (keyNumbers.Count == 0)
            {
                ToolStripMenuItem selectUserToDisconnect = new ToolStripMenuItem();
                selectUserToDisconnect.DisplayStyle = ToolStripItemDisplayStyle.Text;
                selectUserToDisconnect.Text = _rm.GetString("SelectUserToDisconnectText");
                selectUserToDisconnect.Enabled = false;
                releaseLicenseServiceItem.DropDown.Items.Add(selectUserToDisconnect);
            }
            foreach (string keyNum in keyNumbers)
            {
                ToolStripMenuItem tsmi = new ToolStripMenuItem(keyNum);

                ToolStripMenuItem selectUserToDisconnect = new ToolStripMenuItem();
                selectUserToDisconnect.DisplayStyle = ToolStripItemDisplayStyle.Text;
                selectUserToDisconnect.Text = _rm.GetString("SelectUserToDisconnectText");
                selectUserToDisconnect.Enabled = false;
                // A disabled placeholder gives the key item a submenu, so opening it raises
                // DropDownOpening and loads the users.
                tsmi.DropDown.Items.Add(selectUserToDisconnect);
                // A click on any user under this key releases the session stored in that item's
                // Tag.
                tsmi.DropDownItemClicked += new ToolStripItemClickedEventHandler(releaseLicenseServiceItem_DropDownItemClicked);
                releaseLicenseServiceItem.DropDown.Items.Add(tsmi);
                tsmi.DropDownOpening += tsi_DropDownOpening;
            }
        }

        /// <summary>
        /// Fills a key's submenu with its users when it opens. Each entry shows the short name and
        /// keeps the full session name in its Tag for ReleaseLicense.
        /// </summary>
        static void tsi_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            tsmi.DropDown.Items.Clear();
            Dictionary<string, string> dictUser = GetHaspUsers(tsmi.Text);
            // With no users, the shared disabled placeholder from InitMenu is shown instead.
            if (dictUser.Count == 0)
            {
                tsmi.DropDown.Items.Add(selectUserToDisconnect);
            }
            foreach (KeyValuePair<string, string> keyValuePair in dictUser)
            {
                tsmi.DropDown.Items.Add(keyValuePair.Key).Tag = keyValuePair.Value;
            }
        }

        /// <summary>
        /// Only user entries carry a Tag; placeholders are disabled.
        /// </summary>
        static void releaseLicenseServiceItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ReleaseLicense(e.ClickedItem.Tag.ToString());
        }

        /// <summary>
        /// Returns the users holding sessions on one key. The keys are session names cut at the
        /// first "::", each mapped to the full session name, skipping entries whose device
        /// attribute is "1" and keeping the first entry per short name.
        /// </summary>
        static Dictionary<string, string> GetHaspUsers(string keyNum)
        {
            Dictionary<string, string> dictUser = new Dictionary<string, string>();
            // With the service not running, returns an empty dictionary without calling COM.
            if (!ServiceRun)
            {
                return dictUser;
            }
            COLSCore colsCore = new COLSCoreClass();

            string xmlLeases = "";
            bool retry;
            // A COM error whose message is exactly "SEMAPHOREINUSE" means the server is
            // busy, and the call is repeated at once with no delay or limit; any other
            // COM error goes on to the caller.
            do
            {
                retry = false;
                try
                {
                    // The lease query takes the key number behind a "session::" prefix, for
                    // example "session::12345".
                    xmlLeases = colsCore.Leases("session::" + keyNum);
                }
                catch (System.Runtime.InteropServices.COMException coex)
                {
                    if (coex.Message == "SEMAPHOREINUSE")
                    {
                        retry = true;
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            while (retry);
            XmlDocument xmlLease = new XmlDocument();
            xmlLease.LoadXml(xmlLeases);
            if (xmlLease.ChildNodes.Count > 0)
            {
                foreach (XmlNode xmlNode in xmlLease.ChildNodes[0].ChildNodes)
                {
                    string sessionname = xmlNode.Attributes["sessionName"].Value;
                    // An idx of 0, a name starting with "::", is kept whole. For example,
                    // "ANNA::PC7" gives the key "ANNA" with the value "ANNA::PC7".
                    int idx = sessionname.IndexOf("::");
                    if (idx > 0)
                    {
                        sessionname = sessionname.Substring(0, idx);
                    }
                    if ((xmlNode.Attributes["device"].Value != "1") && (!dictUser.ContainsKey(sessionname)))
                        dictUser.Add(sessionname, xmlNode.Attributes["sessionName"].Value);
                }
            }
            
            // The short names are sorted with stringCmp and the dictionary is rebuilt in that
            // order, which relies on a Dictionary with no removals enumerating in insertion order
            // when tsi_DropDownOpening lists it.
            List<string> list = new List<string>();
            foreach (KeyValuePair<string, string> keyValuePair in dictUser)
            {
                list.Add(keyValuePair.Key);
            }
            list.Sort(new stringCmp());
            Dictionary<string, string> dictUser2 = new Dictionary<string, string>();
            foreach (string key in list)
                dictUser2.Add(key, dictUser[key]);

            return dictUser2;
        }

        /// <summary>
        /// Ends one licence session by its full session name, as stored in a menu item's Tag.
        /// </summary>
        internal static void ReleaseLicense(string sessionName)
        {
            COLSCore cls = new COLSCoreClass();
            bool retry;
            // Same busy-retry rule as in GetHaspUsers; other COM errors go on to the caller.
            do
            {
                retry = false;
                try
                {
                    cls.releaseUser(sessionName);
                }
                catch (COMException coex)
                {
                    if (coex.Message == "SEMAPHOREINUSE")
                    {
                        retry = true;
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            while (retry);
        }


        static void ni_DoubleClick(object sender, EventArgs e)
        {
            showUiItem_Click(sender, e);
        }

        /// <summary>
        /// Waits for the service to be Running before showing the configuration form.
        /// </summary>
        static void showUiItem_Click(object sender, EventArgs e)
        {
            int i = 0;
            // Polls every 200 ms. The status is checked at i = 0, 200, ..., 5200, and the message
            // is shown after the check at 5200, so the wait is at most 26 sleeps, or 5.2 s.
            while (true)
            {
                using (ServiceController sc = new ServiceController("DalnerixML"))
                {
                    if (sc.Status == ServiceControllerStatus.Running)
                        break;
                }
                if (i > 5 * 1000)
                {
                    MessageBox.Show(_rm.GetString("DalnerixMLServiceNotRuning"), _rm.GetString("AppName"));
                    return;
                }
                Thread.Sleep(200);
                i = i + 200;
            }
            // The polling thread and worker threads have no message loop, so there the form gets
            // its own thread and runs modally; on the UI thread it is shown modeless.
            if (!Application.MessageLoop)
            {
                configFormMainThread = new Thread(configFormMain);
                configFormMainThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                configFormMainThread.Start();
            }
            else
            {
                ShowConfigForm(false);
            }
        }

        /// <summary>
        /// Shows the single configuration form, or updates and raises the existing one. A form that
        /// is already disposing is left alone.
        /// </summary>
        static void ShowConfigForm(bool asDialog)
        {
            COLSCore core = new COLSCoreClass();
            // The key number is read before taking the lock so the COM call does not block other
            // threads waiting on configFormLock.
            int keyNumber = core.PhysicalHaspKeyNumber;
            lock (configFormLock)
            {
                if (configForm != null)
                {
                    // The form is closing, so neither it nor a new one is shown this time.
                    if ((configForm.Disposing) || (configForm.IsDisposed))
                    {
                        return;
                    }
                    else
                    {
                        // An existing form gets the current key number and any requested tab; the
                        // request is then reset so it applies once.
                        configForm.FormKeyNumber = keyNumber.ToString();
                        if (configFormTabPageIndex >= 0)
                        {
                            configForm.TabSelectedPageIndex = configFormTabPageIndex;
                        }
                        configFormTabPageIndex = -1;
                        // The form may belong to another thread, so bringing it forward is queued
                        // to that thread.
                        if (configForm.InvokeRequired)
                        {
                            Config form = configForm;
                            configForm.BeginInvoke(new Action(() =>
                            {
                                form.BringToFront();
                            }));
                        }
                        else
                        {
                            configForm.BringToFront();
                        }
                        return;
                    }
                }
                // A new form keeps configFormTabPageIndex until FormClosed resets it.
                configForm = new Config(_rm);
                configForm.FormClosed += new FormClosedEventHandler(ConfigForm_FormClosed);
                configForm.FormKeyNumber = keyNumber.ToString();
                if (configFormTabPageIndex >= 0)
                {
                    configForm.TabSelectedPageIndex = configFormTabPageIndex;
                }
                if (ni != null)
                {
                    configForm.Icon = ni.Icon;
                }
            }
            // ShowDialog runs outside the lock and blocks the calling thread until the form
            // closes.
            if (asDialog)
            {
                configForm.ShowDialog();
            }
            else
            {
                configForm.Show();
            }
        }

        /// <summary>
        /// Thread body used when the form must run on its own thread; ShowDialog supplies the
        /// message loop.
        /// </summary>
        static void configFormMain()
        {
            ShowConfigForm(true);
        }

        /// <summary>
        /// Clears the shared form under the lock so the next show creates a new one, and resets any
        /// pending tab request.
        /// </summary>
        static void ConfigForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            lock (configFormLock)
            {
                Config c = sender as Config;
                if (c != null)
                {
                    if ((!c.Disposing) || (!c.IsDisposed))
                    {
                        c.Dispose();
                    }
                }
                configFormTabPageIndex = -1;
                configForm = null;
            }
        }

        /// <summary>
        /// Shuts the program down: the icon is hidden and disposed and ni set to null so Main skips
        /// its own dispose, the polling thread is aborted, and Application.Exit ends the Run in
        /// Main.
        /// </summary>
        static void exitItem_Click(object sender, EventArgs e)
        {
            ni.Visible = false;
            try
            {
                ni.Dispose();
            }
            catch { };
            ni = null;
            th.Abort();
            Application.Exit();
        }

        /// <summary>
        /// Starts the service, relaunching elevated with "start" if needed. Any failure, such as
        /// the service already running, shows the generic start error.
        /// </summary>
        public static void startServiceItem_Click(object sender, EventArgs e)
        {
            if (!RunAsAdmin("start"))
            {
                return;
            }
            try
            {
                ServiceController sc = new ServiceController("DalnerixML");
                sc.Start();
            }
            catch
            {
                MessageBox.Show(_rm.GetString("ErrorStarting"), _rm.GetString("AppName"));
            }
        }

        /// <summary>
        /// Stops the service, waits a fixed 5 s, then starts it again once it is Stopped. A failed
        /// stop shows an error but the start is still tried.
        /// </summary>
        static void restartServiceItem_Click(object sender, EventArgs e)
        {
            if (!RunAsAdmin("restart"))
            {
                return;
            }
            try
            {
                ServiceController sc = new ServiceController("DalnerixML");
                sc.Stop();
                // The fixed pause gives the service time to stop before its state is read below.
                Thread.Sleep(5000);
            }
            catch
            {
                MessageBox.Show(_rm.GetString("ErrorStopping"), _rm.GetString("AppName"));
            }
            try
            {
                ServiceController sc = new ServiceController("DalnerixML");
                // Waits through pending states, then starts the service only from Stopped; if it
                // is already Running again, or Paused, nothing more is done.
                while (true)
                {
                    if ((sc.Status == ServiceControllerStatus.ContinuePending) ||
                        (sc.Status == ServiceControllerStatus.PausePending) ||
                        (sc.Status == ServiceControllerStatus.StartPending) ||
                        (sc.Status == ServiceControllerStatus.StopPending))
                    {
                        Thread.Sleep(1000);
                        sc.Refresh();
                    }

                    // A service found Stopped is started after the loop. If it is already Running
                    // or Paused, nothing more is done.
                    if (sc.Status == ServiceControllerStatus.Stopped)
                    {
                        break;
                    }
                    if ((sc.Status == ServiceControllerStatus.Running) || (sc.Status == ServiceControllerStatus.Paused))
                    {
                        return;
                    }
                }
                sc.Start();
            }
            catch
            {
                // A start error is reported only if the service is not Stopped afterwards.
                ServiceController sc = new ServiceController("DalnerixML");
                if (sc.Status != ServiceControllerStatus.Stopped)
                {
                    MessageBox.Show(_rm.GetString("ErrorStarting"), _rm.GetString("AppName"));
                }
            }
        }

        /// <summary>
        /// Stops the service and blocks until it reports Stopped, with no timeout.
        /// </summary>
        public static void stopServiceItem_Click(object sender, EventArgs e)
        {
            if (!RunAsAdmin("stop"))
            {
                return;
            }
            try
            {
                ServiceController sc = new ServiceController("DalnerixML");
                // If the status cannot be read, the Paused default is not Stopped, so Stop is
                // still tried.
                ServiceControllerStatus scs = ServiceControllerStatus.Paused;
                try
                {
                    scs = sc.Status;
                }
                catch { }
                if (scs != ServiceControllerStatus.Stopped)
                {
                    sc.Stop();
                }
                sc.WaitForStatus(ServiceControllerStatus.Stopped);
            }
            catch
            {
                MessageBox.Show(_rm.GetString("ErrorStopping"), _rm.GetString("AppName"));
            }
        }

        /// <summary>
        /// Returns true only if the process is already an administrator. Otherwise it starts an
        /// elevated copy with "restartapp" and the command, exits this instance and returns false,
        /// so the caller must stop.
        /// </summary>
        public static bool RunAsAdmin(string command)
        {
            WindowsIdentity id = WindowsIdentity.GetCurrent();
            WindowsPrincipal p = new WindowsPrincipal(id);
            if (p.IsInRole(WindowsBuiltInRole.Administrator))
            {
                return true;
            }
            System.Diagnostics.ProcessStartInfo proc = new System.Diagnostics.ProcessStartInfo();
            proc.Verb = "runas";
            proc.FileName = System.Windows.Forms.Application.ExecutablePath;
            // "restartapp" lets the new instance pass the single-instance check in Main while this
            // one is still running; the command is the verb threadMain then acts on.
            proc.Arguments = "restartapp " + command;
            try
            {
                Process.Start(proc);
                // This instance exits only if the elevated start succeeded. If the start throws,
                // for example when the elevation prompt is declined, the error is shown and this
                // instance keeps running.
                exitItem_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _rm.GetString("CannotRunAsAdmin"));
            }
            return false;
        }

        /// <summary>
        /// Thread body for a "programm" verb on the command line, so its modal dialog runs on its
        /// own thread.
        /// </summary>
        static void programmKeyHaspNoDialogThread()
        {
            programmKeyHaspNoDialog();
        }

        /// <summary>
        /// Shows the status once, carries out the first command-line verb it recognises, then polls
        /// the service every 2 s for as long as the program runs.
        /// </summary>
        static void threadMain()
        {
            using (ServiceController sc = new ServiceController("DalnerixML"))
            {
                // This first read has no try block, so a failure here ends the thread through the
                // unhandled-exception handler.
                ServiceControllerStatus scs = sc.Status;
                if (scs == ServiceControllerStatus.Running)
                {
                    ServiceRun = true;
                }
                else
                {
                    ServiceRun = false;
                }
                UpdateUI(scs, false);
            }
            // Only the first recognised verb is acted on, because each branch breaks out of the
            // loop; "restartapp" and the path after "programm" match nothing here.
            foreach (string s in commandLineArgs)
            {
                if (s.ToLower() == "stop")
                {
                    stopServiceItem_Click(null, null);
                    break;
                }
                if (s.ToLower() == "start")
                {
                    startServiceItem_Click(null, null);
                    break;
                }
                if (s.ToLower() == "programm")
                {
                    // The "programm" verb uses the path Main took from the argument after it.
                    Thread t = new Thread(programmKeyHaspNoDialogThread);
                    t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                    t.Start();
                    break;
                }
                if (s.ToLower() == "restart")
                {
                    restartServiceItem_Click(null, null);
                    break;
                }
                if (s.ToLower() == "programmweb")
                {
                    programmKeyWeb_Click(null, null);
                    break;
                }
                if (s.ToLower() == "config")
                {
                    showUiItem_Click(null, null);
                    break;
                }
            }

            while (true)
            {
                using (ServiceController sc = new ServiceController("DalnerixML"))
                {
                    // A failed status read leaves Paused, so ServiceRun becomes false and UpdateUI
                    // shows the unknown state with start and stop both disabled.
                    ServiceControllerStatus scs = ServiceControllerStatus.Paused;
                    try
                    {
                        scs = sc.Status;
                    }
                    catch (ThreadAbortException)
                    {
                        break;
                    }
                    catch { }
                    if (scs == ServiceControllerStatus.Running)
                    {
                        ServiceRun = true;
                    }
                    else
                    {
                        ServiceRun = false;
                    }
                    UpdateUI(scs, false);
                }
                // The polling interval; an abort during this sleep also ends the thread.
                Thread.Sleep(2000);
            }
        }
    }
}
