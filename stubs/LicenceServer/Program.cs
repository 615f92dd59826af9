// Stand-in for the licence web service that part 001 (COLSWSG) calls through its generated SOAP
// client (LS.Licences). It listens on this machine only, reads each SOAP 1.1 request it gets and,
// being a licence server's stand-in, refuses every call with a SOAP fault that names the operation
// and the key or installation number it was sent. A proxied request for any host is answered too.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Xml;

namespace LicenceServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8731;
            TcpListener listener = Listen(port);
            Console.WriteLine("Licence web service stand-in on http://localhost:" + port + "/ refuses every call");
            Serve(listener);
        }

        public static TcpListener Listen(int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            return listener;
        }

        public static void Serve(TcpListener listener)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                catch (InvalidOperationException)
                {
                    return;
                }
                using (client)
                {
                    try
                    {
                        Answer(client.GetStream());
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
            {
                if (b != '\r')
                    line.Append((char)b);
            }
            return line.ToString();
        }

        static void Answer(NetworkStream stream)
        {
            string requestLine = ReadLine(stream);
            int length = 0;
            bool expectContinue = false;
            string header;
            while ((header = ReadLine(stream)).Length > 0)
            {
                int colon = header.IndexOf(':');
                if (colon < 0)
                    continue;
                string name = header.Substring(0, colon).Trim().ToLowerInvariant();
                string value = header.Substring(colon + 1).Trim();
                if (name == "content-length")
                    length = int.Parse(value);
                else if (name == "expect" && value.ToLowerInvariant() == "100-continue")
                    expectContinue = true;
            }
            if (expectContinue)
            {
                byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                stream.Write(cont, 0, cont.Length);
            }
            byte[] body = new byte[length];
            int read = 0;
            while (read < length)
            {
                int n = stream.Read(body, read, length - read);
                if (n <= 0)
                    break;
                read += n;
            }

            string operation = "?";
            string number = "?";
            try
            {
                XmlDocument request = new XmlDocument();
                request.LoadXml(Encoding.UTF8.GetString(body, 0, read));
                XmlNode call = request.SelectSingleNode("/*[local-name()='Envelope']/*[local-name()='Body']/*");
                operation = call.LocalName;
                foreach (XmlNode argument in call.ChildNodes)
                {
                    if (argument.LocalName.StartsWith("nrSer"))
                        number = argument.InnerText;
                }
            }
            catch (XmlException)
            {
                operation = requestLine;
            }
            catch (NullReferenceException)
            {
                operation = requestLine;
            }
            Console.WriteLine(requestLine + " -> refused " + operation + " for key " + number);

            string fault = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault>"
                + "<faultcode>soap:Server</faultcode>"
                + "<faultstring>" + SecurityElement.Escape("The licence server refused " + operation + " for key " + number) + "</faultstring>"
                + "<detail>" + SecurityElement.Escape("No licence is issued for key " + number + " (" + operation + ")") + "</detail>"
                + "</soap:Fault></soap:Body></soap:Envelope>";
            byte[] content = Encoding.UTF8.GetBytes(fault);
            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 500 Internal Server Error\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: "
                + content.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(content, 0, content.Length);
        }
    }
}
