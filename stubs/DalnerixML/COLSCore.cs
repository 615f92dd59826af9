// Stand-in for the COM server of the local licence service "DalnerixML" (the interop assembly
// Interop.DalnerixMLLib that tlbimp would make from its type library). There is no COM here: the
// tray creates COLSCoreClass directly, and every member reads or writes the service's state files in
// one folder ($DALNERIXML_DIR, else "DalnerixML" beside this assembly), so that all the objects the
// tray creates see one service. The README lists the files.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Interop.DalnerixMLLib
{
    public enum COMMON_COLS_CONSTS
    {
        COM_COLS_PRIMARY = 1,
        COM_COLS_SECONDARY = 2,
        COM_COLS_ERROR = 3
    }

    public struct KeyInfoStruct_COLS
    {
        public char[] UserName;
        public uint ApplicationDate;
        public uint DealerDate;
        public uint Options;
    }

    public interface ICOLSCore
    {
        string ConfigXml { get; set; }
        string TKey { get; }
        int IdleTime { get; }
        int PhysicalHaspKeyNumber { get; }
        string KeysDetails();
        string Licenses(string key);
        string Leases(string filter);
        void releaseUser(string sessionName);
        void StatusServ(ref int serviceStatus, ref int trollErr, ref int clusterErr, ref int opState);
        void getPhysicalHaspInfo(ref KeyInfoStruct_COLS keyInfo);
        void ForceDownload();
        void configureServer();
        void DeleteInstalation(int clientId, int pin, int force, string installationId, string installationGuid, out string errorMsg);
    }

    public interface ICOLSCore2 : ICOLSCore
    {
        string StatusXml { get; set; }
        string AdminContact { get; set; }
        void ActivateByPhone(string activationCode, out string errorMsg);
        void DownloadDeviceLicense(string installationId, int module, string device, out string errorMsg);
    }

    public interface COLSCore : ICOLSCore
    {
    }

    public class COLSCoreClass : COLSCore, ICOLSCore, ICOLSCore2
    {
        public const int UserNameLength = 32;

        public static string StateFolder
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("DALNERIXML_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "DalnerixML");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        static string FilePath(string name)
        {
            return Path.Combine(StateFolder, name);
        }

        // The root element of a state file, or a new empty one of that name when the file is missing.
        internal static XmlDocument Load(string name, string root)
        {
            XmlDocument doc = new XmlDocument();
            if (File.Exists(FilePath(name)))
                doc.Load(FilePath(name));
            else
                doc.AppendChild(doc.CreateElement(root));
            return doc;
        }

        internal static void Save(string name, XmlDocument doc)
        {
            File.WriteAllText(FilePath(name), doc.DocumentElement.OuterXml);
        }

        internal static string ServiceValue(string name, string defaultValue)
        {
            XmlAttribute attr = Load("service.xml", "service").DocumentElement.Attributes[name];
            return attr == null ? defaultValue : attr.Value;
        }

        internal static void SetServiceValue(string name, string value)
        {
            XmlDocument doc = Load("service.xml", "service");
            doc.DocumentElement.SetAttribute(name, value);
            Save("service.xml", doc);
        }

        // The children of the <key kn="..."> element of a per-key file, inside an element named root.
        static string PerKey(string name, string root, string key)
        {
            XmlDocument doc = Load(name, root);
            XmlDocument answer = new XmlDocument();
            answer.AppendChild(answer.CreateElement(root));
            foreach (XmlElement keyNode in doc.DocumentElement.SelectNodes("key"))
            {
                if (keyNode.GetAttribute("kn") == key)
                    answer.DocumentElement.InnerXml = keyNode.InnerXml;
            }
            return answer.DocumentElement.OuterXml;
        }

        public string ConfigXml
        {
            get { return File.Exists(FilePath("config.xml")) ? File.ReadAllText(FilePath("config.xml")) : ""; }
            set { File.WriteAllText(FilePath("config.xml"), value); }
        }

        public string StatusXml
        {
            get { return File.Exists(FilePath("status.xml")) ? File.ReadAllText(FilePath("status.xml")) : ""; }
            set { File.WriteAllText(FilePath("status.xml"), value); }
        }

        public string AdminContact
        {
            get { return ServiceValue("adminContact", ""); }
            set { SetServiceValue("adminContact", value); }
        }

        public string TKey
        {
            get { return ServiceValue("tkey", ""); }
        }

        public int IdleTime
        {
            get { return int.Parse(ServiceValue("idleTime", "300")); }
        }

        public int PhysicalHaspKeyNumber
        {
            get { return int.Parse(Load("hasp.xml", "key").DocumentElement.GetAttribute("kn").PadLeft(1, '0')); }
        }

        public string KeysDetails()
        {
            return Load("keys.xml", "keys").DocumentElement.OuterXml;
        }

        public string Licenses(string key)
        {
            return PerKey("licenses.xml", "licenses", key);
        }

        public string Leases(string filter)
        {
            return PerKey("leases.xml", "leases", filter.Substring(filter.IndexOf("::") + 2));
        }

        public void releaseUser(string sessionName)
        {
            XmlDocument doc = Load("leases.xml", "leases");
            foreach (XmlNode session in doc.SelectNodes("/leases/key/*[@sessionName='" + sessionName + "']"))
                session.ParentNode.RemoveChild(session);
            Save("leases.xml", doc);
        }

        public void StatusServ(ref int serviceStatus, ref int trollErr, ref int clusterErr, ref int opState)
        {
            string[] counters = ServiceValue("counters", "1 0 0 0").Split(' ');
            serviceStatus = int.Parse(counters[0]);
            trollErr = int.Parse(counters[1]);
            clusterErr = int.Parse(counters[2]);
            opState = int.Parse(counters[3]);
        }

        public void getPhysicalHaspInfo(ref KeyInfoStruct_COLS keyInfo)
        {
            XmlElement key = Load("hasp.xml", "key").DocumentElement;
            // A Clarion string: the name padded with spaces, ending in a zero.
            keyInfo.UserName = (key.GetAttribute("UserName").PadRight(UserNameLength - 1) + "\0").ToCharArray(0, UserNameLength);
            keyInfo.ApplicationDate = uint.Parse(key.GetAttribute("ApplicationDate").PadLeft(1, '0'));
            keyInfo.DealerDate = uint.Parse(key.GetAttribute("DealerDate").PadLeft(1, '0'));
            keyInfo.Options = uint.Parse(key.GetAttribute("Options").PadLeft(1, '0'));
        }

        static XmlNodeList Installations()
        {
            XmlDocument config = new XmlDocument();
            config.LoadXml("<installations/>");
            string xml = new COLSCoreClass().ConfigXml;
            if (xml.Trim().Length > 0)
                config.LoadXml(xml);
            return config.SelectNodes("/installations/installation");
        }

        static void SetStatus(XmlDocument status, string installationId, string value)
        {
            XmlElement node = (XmlElement)status.SelectSingleNode("/installations/installation[@installationId='" + installationId + "']");
            if (node == null)
            {
                node = status.CreateElement("installation");
                node.SetAttribute("installationId", installationId);
                status.DocumentElement.AppendChild(node);
            }
            node.SetAttribute("status", value);
        }

        public void ForceDownload()
        {
            XmlDocument status = Load("status.xml", "installations");
            foreach (XmlElement inst in Installations())
                SetStatus(status, inst.GetAttribute("installationId"), "unknown");
            Save("status.xml", status);
        }

        public void configureServer()
        {
            COLSWSG.WSG wsg = new COLSWSG.WSG();
            XmlDocument status = Load("status.xml", "installations");
            foreach (XmlElement inst in Installations())
            {
                string answer = wsg.downloadLicense(int.Parse(inst.GetAttribute("clientId")), int.Parse(inst.GetAttribute("pin")), inst.GetAttribute("installationId"),
                    TKey, inst.GetAttribute("installationGuid"), CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, Version, AdminContact, 0);
                SetStatus(status, inst.GetAttribute("installationId"), answer.StartsWith("err#") ? answer : "");
            }
            Save("status.xml", status);
        }

        static string Version
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public void DeleteInstalation(int clientId, int pin, int force, string installationId, string installationGuid, out string errorMsg)
        {
            errorMsg = force == 0 ? new COLSWSG.WSG().deleteInstalation(clientId, pin, installationId, TKey) : "ok#";
            if (errorMsg == "ok#")
            {
                XmlDocument status = Load("status.xml", "installations");
                foreach (XmlNode node in status.SelectNodes("/installations/installation[@installationId='" + installationId + "']"))
                    node.ParentNode.RemoveChild(node);
                Save("status.xml", status);
            }
        }

        // The licence server's side of phone activation can't be had: every code is refused.
        public void ActivateByPhone(string activationCode, out string errorMsg)
        {
            errorMsg = "err#The activation code " + activationCode + " does not match the token " + TKey;
        }

        // A key that is not configured here (a HASP key) is asked for with no client ID or PIN.
        public void DownloadDeviceLicense(string installationId, int module, string device, out string errorMsg)
        {
            XmlElement found = null;
            foreach (XmlElement inst in Installations())
            {
                if (inst.GetAttribute("installationId") == installationId)
                    found = inst;
            }
            errorMsg = new COLSWSG.WSG().getDeviceLicence(found == null ? 0 : int.Parse(found.GetAttribute("clientId")), found == null ? 0 : int.Parse(found.GetAttribute("pin")),
                installationId, TKey, found == null ? "" : found.GetAttribute("installationGuid"), module.ToString(), device, CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, Version);
        }
    }
}
