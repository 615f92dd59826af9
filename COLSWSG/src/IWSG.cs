/*
 * COM-visible contract of WSG's three licence-server calls; each returns a string, which the shown
 * callers take as a refusal when it begins with "err#".
 */
using System.Runtime.InteropServices;

namespace COLSWSG
{
    [ComVisible(true)]
    public interface IWSG
    {
        string downloadLicense(int clientId, int pin, string installationId, string token, string licGuid, string lang, string ver, string mail, int mailOptions);

        string getDeviceLicence(int clientId, int pin, string installationId, string token, string licGuid, string module, string device, string lang, string ver);

        string deleteInstalation(int clientId, int pin, string installationId, string token);
    }
}
