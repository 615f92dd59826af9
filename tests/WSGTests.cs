/*
 * Tests how the WSG client turns a licence server's refusal, or a missing server, into its string
 * answers, using LicenceServer started in this process on port 8731 and stopped in each test's
 * finally. downloadLicense and getDeviceLicence are expected to give "err##" followed by detail,
 * "#" and the message, deleteInstalation only "err#" and the detail, and a failed connection an
 * "err#CONNECTSERVERFAIL| " prefix.
 */
using System.Net.Sockets;
using System.Threading;
using COLSWSG;
using NUnit.Framework;

namespace COLSTray.Tests
{
    [TestFixture]
    public class WSGTests
    {
        /// <summary>
        /// Binds the port at once and serves on a background thread, which cannot keep the process
        /// alive; the caller owns the returned listener and must stop it, as ProgramTests also
        /// does.
        /// </summary>
        public static TcpListener StartLicenceServer()
        {
            TcpListener listener = LicenceServer.Program.Listen(8731);
            Thread serve = new Thread(() => LicenceServer.Program.Serve(listener));
            serve.IsBackground = true;
            serve.Start();
            return listener;
        }

        [Test]
        public void DownloadLicenseReturnsTheServersRefusalWithDetailAndMessage()
        {
            TcpListener server = StartLicenceServer();
            try
            {
                // The key is passed with surrounding spaces, yet the expected answer names key
                // 5001 without them.
                string answer = new WSG().downloadLicense(12, 34, " 5001 ", "token", "guid", "en", "1.0", "admin@example.com", 0);
                Assert.AreEqual("err##No licence is issued for key 5001 (GetHASPLicencesLangVersionEmailOptions)#The licence server refused GetHASPLicencesLangVersionEmailOptions for key 5001", answer);
            }
            finally
            {
                server.Stop();
            }
        }

        [Test]
        public void GetDeviceLicenceReturnsTheRefusalInItsOwnForm()
        {
            TcpListener server = StartLicenceServer();
            try
            {
                string answer = new WSG().getDeviceLicence(12, 34, "5002", "token", "guid", "7", "device-1", "en", "1.0");
                Assert.AreEqual("err##No licence is issued for key 5002 (GetDeviceLicencesLangVersion)#The licence server refused GetDeviceLicencesLangVersion for key 5002", answer);
            }
            finally
            {
                server.Stop();
            }
        }

        [Test]
        public void DeleteInstalationReturnsTheDetailOnly()
        {
            TcpListener server = StartLicenceServer();
            try
            {
                // Unlike the other two calls, the answer holds the detail alone, after a single
                // separator.
                Assert.AreEqual("err#No licence is issued for key 5003 (DeleteHASPLicences)", new WSG().deleteInstalation(12, 34, "5003", "token"));
            }
            finally
            {
                server.Stop();
            }
        }

        [Test]
        public void WithNothingListeningDownloadAndDeviceReportConnectServerFail()
        {
            // No server is started here, so the test relies on the other tests having stopped
            // their listeners; only the prefix is checked because the text after it can vary.
            WSG wsg = new WSG();
            StringAssert.StartsWith("err#CONNECTSERVERFAIL| ", wsg.downloadLicense(12, 34, "5001", "token", "guid", "en", "1.0", "", 0));
            StringAssert.StartsWith("err#CONNECTSERVERFAIL| ", wsg.getDeviceLicence(12, 34, "5001", "token", "guid", "7", "device-1", "en", "1.0"));
        }
    }
}
