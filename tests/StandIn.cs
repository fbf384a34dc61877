using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace U.Tool.Tests
{
    /// <summary>
    /// Starts the AppModule stand-in, built beside the tests, at the address App.config names, and
    /// stops it after the tests that need it.
    /// </summary>
    public class StandIn : IDisposable
    {
        readonly Process server;

        public StandIn()
        {
            Uri url = new Uri(ConfigurationManager.AppSettings["U.Tool.SysWebServices.AppModule"]);
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string dll = Path.Combine(dir, "../../../../stubs/AppModuleServer/bin", new DirectoryInfo(dir).Parent.Name, "net10.0/AppModuleServer.dll");
            // GetLeftPart(UriPartial.Authority) keeps only the scheme, host and port and drops
            // /AppModule.asmx, because --urls takes a base address.
            server = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" --urls " + url.GetLeftPart(UriPartial.Authority)) { UseShellExecute = false });
            // The loop tries every 200 ms. The exception filter lets the failure at i = 150
            // escape, so the wait gives up after about 30 seconds with a SocketException.
            for (int i = 0; ; i++)
            {
                try
                {
                    new TcpClient(url.Host, url.Port).Close();
                    break;
                }
                catch (SocketException) when (i < 150)
                {
                    Thread.Sleep(200);
                }
            }
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
        }
    }

    [CollectionDefinition("StandIn")]
    public class StandInCollection : ICollectionFixture<StandIn>
    {
    }
}
