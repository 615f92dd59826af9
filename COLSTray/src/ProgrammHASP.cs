using System;
using System.IO;
using System.Resources;

namespace COLSTray
{
    /// <summary>
    /// Writes an update into the HASP key attached to this computer, then restarts the service so
    /// it reads the key again. Failures are thrown; the callers show the exception's message.
    /// </summary>
    public static class ProgrammHASP
    {
        public delegate void RestartServiceDelegate();

        /// <summary>
        /// Gets the key's update from the licence web service. A physical key has no client ID or
        /// PIN; the server knows it by its number, the user it holds and this computer's name.
        /// </summary>
        public static void Programm(int keyNum, string user, RestartServiceDelegate restart, ResourceManager rm)
        {
            string update;
            using (COLSWSG.LS.Licences lic = new COLSWSG.LS.Licences())
            {
                update = lic.GetHASPLicences(0, 0, keyNum.ToString(), user, Environment.MachineName, Guid.NewGuid().ToString());
            }
            Write(update, restart);
        }

        /// <summary>
        /// Writes the update file, "&lt;key number&gt;.rus", into the key.
        /// </summary>
        public static void ProgrammFromFile(string fileName, RestartServiceDelegate restart, ResourceManager rm)
        {
            Write(File.ReadAllText(fileName), restart);
        }

        private static void Write(string update, RestartServiceDelegate restart)
        {
            Hasp.HaspKey.Write(update);
            restart();
        }
    }
}
