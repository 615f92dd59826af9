// Calls one method of part 001 (COLSWSG.WSG), chosen by the first argument, and prints what it returns.
//   download CLIENTID PIN INSTALLATIONID         -> WSG.downloadLicense
//   device   CLIENTID PIN INSTALLATIONID DEVICE  -> WSG.getDeviceLicence
//   delete   CLIENTID PIN INSTALLATIONID         -> WSG.deleteInstalation
using System;
using COLSWSG;

namespace Example
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.WriteLine("usage: Example.exe download|device|delete CLIENTID PIN INSTALLATIONID [DEVICE]");
                return 1;
            }
            IWSG wsg = new WSG();
            int clientId = int.Parse(args[1]);
            int pin = int.Parse(args[2]);
            string installationId = args[3];
            string token = Guid.NewGuid().ToString();
            switch (args[0])
            {
                case "download":
                    Console.WriteLine(wsg.downloadLicense(clientId, pin, installationId, token, Guid.NewGuid().ToString(), "en", "1.0", "admin@example.com", 0));
                    return 0;
                case "device":
                    Console.WriteLine(wsg.getDeviceLicence(clientId, pin, installationId, token, Guid.NewGuid().ToString(), "1", args.Length > 4 ? args[4] : "", "en", "1.0"));
                    return 0;
                case "delete":
                    Console.WriteLine(wsg.deleteInstalation(clientId, pin, installationId, token));
                    return 0;
            }
            Console.WriteLine("unknown method " + args[0]);
            return 1;
        }
    }
}
