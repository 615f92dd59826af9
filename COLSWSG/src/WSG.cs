/*
 * Exposes three COM-callable operations that call the licence SOAP client and return a string: the
 * service's result, "ok#", or an "err#"-prefixed message. Each call first runs InitSecurity, then
 * creates a Licences client, applies proxy settings read from the local-machine registry, and
 * sends the trimmed installation id with the machine name. The client is disposed after each call.
 * ProxySettings decrypts a stored proxy password through Decrypt before it builds the WebProxy.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace COLSWSG
{
    [ComDefaultInterface(typeof(IWSG))]
    public class WSG : IWSG
    {
        /// <summary>
        /// Static, so the setup in InitSecurity is shared by every WSG instance in the process, and
        /// later calls skip it once it has been set.
        /// </summary>
        static bool init = false;

        private void InitSecurity()
        {
            if (!init)
            {
#pragma warning disable SYSLIB0014 // Type or member is obsolete
                // Restricts outgoing connections to TLS 1.1 and 1.2 process-wide, which also
                // affects any other ServicePointManager user in the process.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
#pragma warning restore SYSLIB0014 // Type or member is obsolete
                // The callback is added process-wide; the init guard keeps it from being appended
                // again on every call.
                ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(ValidateServerCertificate);
                init = true;
            }
        }

        private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors policyErrors)
        {
            // Accepts a server certificate only when no chain, name or availability error was
            // reported.
            return policyErrors == SslPolicyErrors.None;
        }

        public string downloadLicense(int clientId, int pin, string installationId, string token, string licGuid, string lang, string ver, string mail, int mailOptions)
        {
            try
            {
                InitSecurity();
                using (LS.Licences lic = new LS.Licences())
                {
                    this.ProxySettings(lic);
                    string tokenNazwaStacji = System.Environment.MachineName;
                    // The service's string is returned unchanged; failures below become strings
                    // instead of exceptions, so COM callers must check for the "err#" prefix.
                    return lic.GetHASPLicencesLangVersionEmailOptions(clientId, pin, installationId.Trim(), token, tokenNazwaStacji, licGuid, lang, ver, mail, mailOptions);
                }
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                //domyśłny Exception
                if (string.IsNullOrEmpty(e.Detail?.InnerText))
                {
                    return "err#" + e.Message;
                }
                else
                {
                    // Example: detail text "X" and message "M" give "err##X#M"; a missing or empty
                    // detail gives "err#M".
                    return "err##" + e.Detail.InnerText + "#" + e.Message;
                }
            }
            catch (System.Net.WebException e)
            {
                // Transport failures get a CONNECTSERVERFAIL marker so callers can tell them apart
                // from service-side errors.
                return "err#CONNECTSERVERFAIL| " + e.Message;
            }
            catch (Exception e)
            {
                return "err#" + e.Message;
            }
        }

        public string getDeviceLicence(int clientId, int pin, string installationId, string token, string licGuid, string module, string device, string lang, string ver)
        {
            try
            {
                InitSecurity();
                using (LS.Licences lic = new LS.Licences())
                {
                    this.ProxySettings(lic);
                    string tokenNazwaStacji = Environment.MachineName;
                    return lic.GetDeviceLicencesLangVersion(clientId, pin, installationId.Trim(), token, tokenNazwaStacji, licGuid, module, device, lang, ver);
                }
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                
                //domyśłny Exception
                if (string.IsNullOrEmpty(e.Detail?.InnerText))
                {
                    return "err#" + e.Message;
                }
                else
                {
                    // Produces the same "err##detail#message" shape as downloadLicense.
                    return "err#" + "#" + e.Detail.InnerText + "#" +e.Message;
                }
            }
            catch (System.Net.WebException e)
            {
                return "err#CONNECTSERVERFAIL| " + e.Message;
            }
            catch (Exception e)
            {
                return "err#" + e.Message;
            }

        }


        /// <summary>
        /// Sends a fresh random GUID as the guid argument and ignores the service's return string,
        /// reporting "ok#" whenever no exception occurs.
        /// </summary>
        public string deleteInstalation(int clientId, int pin, string installationId, string token)
        {
            try
            {
                InitSecurity();
                using (LS.Licences lic = new LS.Licences())
                {
                    this.ProxySettings(lic);
                    string tokenNazwaStacji = Environment.MachineName;
                    lic.DeleteHASPLicences(clientId, pin, installationId.Trim(), token, tokenNazwaStacji, Guid.NewGuid().ToString());
                    return "ok#";
                }
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                //domyśłny Exception
                if (string.IsNullOrEmpty(e.Detail?.InnerText))
                {
                    return "err#" + e.Message;
                }
                else
                {
                    // Unlike the other two methods, only the detail text is returned here. A
                    // WebException falls to the general catch as "err#message", without the
                    // CONNECTSERVERFAIL marker.
                    return "err#" + e.Detail.InnerText;
                }
            }
            catch (Exception e)
            {
                return "err#" + e.Message;
            }
        }

        /// <summary>
        /// Leaves the client's default proxy in place when the registry key is missing or
        /// UseProxyServer is zero. Missing values fall back to empty strings, port 0 and flags 0.
        /// </summary>
        private void ProxySettings(LS.Licences lic)
        {
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\CDN\COLS");
            if (regKey == null)
            {
                return;
            }
            string proxyServer = (string)regKey.GetValue("ProxyServerAdress", "");
            int port = (int)regKey.GetValue("ProxyPort", 0);
            string userName = (string)regKey.GetValue("ProxyUserName", "");
            byte[] encryptedPassword = (byte[])regKey.GetValue("ProxyPassword", null);
            string password = "";
            if (encryptedPassword != null)
            {
                // The password is decrypted whenever one is stored, even if proxy authentication
                // is turned off.
                password = this.Decrypt(encryptedPassword);
            }
            bool useAuthentication = (int)regKey.GetValue("UseProxyAuthentication", 0) != 0;
            if ((int)regKey.GetValue("UseProxyServer", 0) != 0)
            {
                WebProxy px = new WebProxy(proxyServer, port);
                if (useAuthentication)
                {
                    px.Credentials = new NetworkCredential(userName, password);
                }
                lic.Proxy = px;
            }
            regKey.Close();
        }

        /// <summary>
        /// Decrypts the stored bytes with Rijndael in the library's default mode and padding. It
        /// returns only the first line of the plaintext, or null when the plaintext is empty.
        /// </summary>
        private string Decrypt(byte[] encryptText)
        {
            using (MemoryStream ms = new MemoryStream(encryptText))
            {
                RijndaelManaged alg = new RijndaelManaged();
                byte[] key = new byte[32];
                byte[] IV = new byte[16];

                using (CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(key, IV), CryptoStreamMode.Read))
                {
                    using (StreamReader sr = new StreamReader(cs))
                    {
                        string password = sr.ReadLine();
                        sr.Close();
                        cs.Close();
                        ms.Close();
                        return password;
                    }
                }
            }
        }
    }
}
