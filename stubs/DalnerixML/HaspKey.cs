// Stand-in for the HASP key, a device attached to this machine. The key is kept in the state file
// hasp.xml of the DalnerixML stand-in, <key kn UserName ApplicationDate DealerDate Options/>, which
// COLSCoreClass reads for PhysicalHaspKeyNumber and getPhysicalHaspInfo; no file means no key is
// attached. An update written into the key is that same element.
using System;
using System.IO;
using System.Xml;
using Interop.DalnerixMLLib;

namespace Hasp
{
    public static class HaspKey
    {
        public static void Write(string update)
        {
            if (!File.Exists(Path.Combine(COLSCoreClass.StateFolder, "hasp.xml")))
                throw new InvalidOperationException("No HASP key is attached to this computer.");
            XmlDocument key = COLSCoreClass.Load("hasp.xml", "key");
            XmlDocument newKey = new XmlDocument();
            newKey.LoadXml(update);
            if (newKey.DocumentElement.GetAttribute("kn") != key.DocumentElement.GetAttribute("kn"))
                throw new InvalidOperationException("The update is for key " + newKey.DocumentElement.GetAttribute("kn") + ", the attached key is " + key.DocumentElement.GetAttribute("kn") + ".");
            COLSCoreClass.Save("hasp.xml", newKey);
        }
    }
}
