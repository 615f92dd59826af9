/*
 * Each test gets a new temporary folder, named with a GUID and published through DALNERIXML_DIR,
 * seeded with service, key, licence, lease, installation and HASP files. A WinForms timer started
 * in SetUp ticks on the thread's message loop, including the nested loop of a modal dialog, so it
 * can answer boxes opened synchronously by the code under test. TearDown disposes that timer,
 * every open form and the folder, in that order. The Get, Set and Call helpers accept either an
 * object or a Type, and a Type means the static member is used with a null instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using NUnit.Framework;

namespace COLSTray.Tests
{
    /// <summary>
    /// Runs the tray's own code in this process: a fresh DalnerixML state folder with two virtual
    /// keys, a HASP key, modules and sessions for each test; reflection reaches the members the
    /// program keeps private; message boxes and dialogs that the code opens are answered by a timer
    /// that ticks inside their modal loops.
    /// </summary>
    public class TrayFixture
    {
        /// <summary>
        /// Program and the resources class are reached by name through the assembly that defines
        /// Config.
        /// </summary>
        public static readonly Assembly Tray = typeof(Config).Assembly;
        public static readonly Type Program = Tray.GetType("COLSTray.Program");
        public static readonly ResourceManager Rm = new ResourceManager(Tray.GetType("COLSTray.Properties.Resources"));
        protected string State;
        /// <summary>
        /// Fixture fields are reset in CreateState because NUnit runs every test of a fixture on
        /// one instance.
        /// </summary>
        protected List<string> Messages = new List<string>();
        protected DialogResult Answer = DialogResult.OK;
        private Timer messageBoxes;

        [SetUp]
        public void CreateState()
        {
            // The "N" format gives 32 hex digits without hyphens, so no two tests share or inherit
            // a folder.
            State = Path.Combine(Path.GetTempPath(), "colstray-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(State);
            Environment.SetEnvironmentVariable("DALNERIXML_DIR", State);
            Write("service.xml", "<service tkey=\"TK-1\" idleTime=\"300\" counters=\"1 0 0 1\"/>");
            Write("keys.xml", "<keys><key kn=\"1001\" UserName=\"ACME\" ApplicationDate=\"82913\" DealerDate=\"82974\" Options=\"2\" KeyNipValuesCount=\"0\" TimeLeft=\"12 05:30\" IsOffline=\"0\"/>"
                + "<key kn=\"1002\" UserName=\"Beta\" ApplicationDate=\"82913\" DealerDate=\"0\" Options=\"16\" KeyNipValuesCount=\"2\" TimeLeft=\"1 01:15\" IsOffline=\"0\"><nip>5260001246</nip><nip>7740001454</nip></key></keys>");
            // Module 77 on key 1001 is marked as a device module, matching the device session on
            // that module in leases.xml.
            Write("licenses.xml", "<licenses><key kn=\"1001\">"
                + Module("42", "", 5, 82913, 0) + Module("44", "", 2, 82364, 0) + Module("56", "", 0, 82913, 0) + Module("5602", "Extension", 1, 82913, 0)
                + Module("14", "Reports", 2, 82364, 0) + Module("77", "Scanner", 5, 82913, 1) + Module("123", "Hidden", 1, 82913, 0) + Module("9", "", 1, 82913, 0)
                + "</key><key kn=\"1002\">" + Module("30", "Invoicing", 3, 82913, 0) + "</key></licenses>");
            Write("leases.xml", "<leases><key kn=\"1001\">"
                + Session("zofia::PC-7", "42", "0", 20) + Session("adam::PC-3", "44", "0", 900) + Session("scanner-01", "77", "1", 5000) + Session("Marek::PC-9", "5602", "0", 40)
                + "</key><key kn=\"1002\">" + Session("ewa::PC-1", "30", "0", 10) + "</key></leases>");
            Write("config.xml", "<installations><installation clientId=\"12\" pin=\"34\" installationId=\"1001\" installationGuid=\"g-1001\"/>"
                + "<installation clientId=\"12\" pin=\"34\" installationId=\"1002\" installationGuid=\"g-1002\"/></installations>");
            Write("status.xml", "<installations><installation installationId=\"1001\" status=\"\"/><installation installationId=\"1002\" status=\"unknown\"/></installations>");
            Write("hasp.xml", "<key kn=\"2001\" UserName=\"Gamma\" ApplicationDate=\"82913\" DealerDate=\"0\" Options=\"8\"/>");
            Set(Program, "_rm", Rm);
            Messages.Clear();
            Answer = DialogResult.OK;
            // This is the Windows Forms timer, whose Tick runs on the UI thread between messages,
            // not on a worker thread.
            messageBoxes = new Timer();
            messageBoxes.Interval = 100;
            messageBoxes.Tick += AnswerMessageBoxes;
            messageBoxes.Start();
        }

        [TearDown]
        public void RemoveState()
        {
            // The timer goes first so that it cannot tick while the forms are being disposed.
            messageBoxes.Dispose();
            // Works on a copy because disposing a form removes it from Application.OpenForms.
            foreach (Form form in new List<Form>(ApplicationForms()))
                form.Dispose();
            Directory.Delete(State, true);
        }

        /// <summary>
        /// Builds one module element; free is always 1 and options 0. For example, Module("77",
        /// "Scanner", 5, 82913, 1) yields total="5" and isDeviceModule="1".
        /// </summary>
        static string Module(string id, string description, int total, int date, int device)
        {
            return "<module module=\"" + id + "\" description=\"" + description + "\" free=\"1\" total=\"" + total + "\" options=\"0\" date=\"" + date + "\" isDeviceModule=\"" + device + "\"/>";
        }

        /// <summary>
        /// Builds a session with exactly one holder, whose lastseenSeconds is the given number.
        /// </summary>
        static string Session(string name, string module, string device, int lastseen)
        {
            return "<session sessionName=\"" + name + "\" module=\"" + module + "\" number=\"1\" hasp=\"0\" device=\"" + device + "\"><holders><holder session=\"1\" lastseenSeconds=\"" + lastseen + "\"/></holders></session>";
        }

        protected void Write(string file, string text)
        {
            File.WriteAllText(Path.Combine(State, file), text);
        }

        protected string Read(string file)
        {
            return File.ReadAllText(Path.Combine(State, file));
        }

        /// <summary>
        /// Returns a snapshot array so callers can close or dispose forms while looping over it.
        /// </summary>
        protected static Form[] ApplicationForms()
        {
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
                forms.Add(form);
            return forms.ToArray();
        }

        /// <summary>
        /// Message boxes are found by the type name of their form. The text is read from its
        /// msgbox_text field, and setting DialogResult ends the modal loop with the current Answer;
        /// the Visible check skips boxes that are not shown.
        /// </summary>
        void AnswerMessageBoxes(object sender, EventArgs e)
        {
            foreach (Form form in ApplicationForms())
            {
                if (form.GetType().Name == "MessageBoxForm" && form.Visible)
                {
                    Messages.Add((string)Get(form, "msgbox_text"));
                    form.DialogResult = Answer;
                }
            }
        }

        /// <summary>
        /// Runs each step, in turn, on the open form of type T, one step a tick, once the code
        /// under test shows it.
        /// </summary>
        protected void OnDialog<T>(params Action<T>[] steps) where T : Form
        {
            // Ticks every 300 ms and runs at most one step per tick on the first visible form of
            // type T, so two steps take at least two ticks.
            Timer timer = new Timer();
            int next = 0;
            timer.Interval = 300;
            timer.Tick += delegate
            {
                foreach (Form form in ApplicationForms())
                {
                    // Steps wait while any message box is open, so they never act on a form hidden
                    // behind one.
                    if (form is T && form.Visible && next < steps.Length && !HasMessageBox())
                    {
                        steps[next++]((T)form);
                        break;
                    }
                }
                // The timer disposes itself after the last step; with no steps it does so on its
                // first tick.
                if (next == steps.Length)
                    timer.Dispose();
            };
            timer.Start();
        }

        static bool HasMessageBox()
        {
            // Unlike AnswerMessageBoxes, this check counts message boxes whether or not they are
            // visible.
            return Array.Exists(ApplicationForms(), f => f.GetType().Name == "MessageBoxForm");
        }

        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// Walks up the base types because a private field or property declared on a base class is
        /// not returned by GetField or GetProperty on a derived type. At each level a field wins
        /// over a property; if nothing matches anywhere, MissingMemberException is thrown.
        /// </summary>
        public static object Get(object target, string name)
        {
            Type type = target as Type ?? target.GetType();
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, All);
                if (field != null)
                    return field.GetValue(target is Type ? null : target);
                PropertyInfo property = type.GetProperty(name, All);
                if (property != null)
                    return property.GetValue(target is Type ? null : target, null);
            }
            throw new MissingMemberException(name);
        }

        public static void Set(object target, string name, object value)
        {
            Type type = target as Type ?? target.GetType();
            // Only fields are searched, and only on the given type without walking base types; a
            // name that isn't found there makes GetField return null.
            type.GetField(name, All).SetValue(target is Type ? null : target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            try
            {
                // Looks the method up by name alone, so a name with several overloads makes
                // GetMethod throw AmbiguousMatchException.
                return type.GetMethod(name, All).Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the method's own exception, so a test sees what the code threw rather
                // than the reflection wrapper.
                throw e.InnerException;
            }
        }

        protected static void Click(Control button)
        {
            ((Button)button).PerformClick();
        }

        protected static T Control<T>(object form, string name)
        {
            return (T)Get(form, name);
        }

        protected string ServiceStatus()
        {
            // Returns the status name of the DalnerixML service, such as "Running" or "Stopped",
            // to match the strings the tests compare against.
            return new System.ServiceProcess.ServiceController("DalnerixML").Status.ToString();
        }
    }
}
