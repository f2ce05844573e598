using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using GrymPluginsLantania;
using NortaTro;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the bridge stand-in in this process; CWebLantania's requests reach it through the proxy setting, as the
    /// plug-in's do through http_proxy.
    /// </summary>
    public class BridgeFixture
    {
        public const int Port = 8089;
        static bool started;

        /// <summary>
        /// The bridge is started once for the whole test run; every class that uses the fixture
        /// shares it.
        /// </summary>
        public BridgeFixture()
        {
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Port);
            if (started) return;
            started = true;
            MethodInfo main = Assembly.Load("Bridge").EntryPoint;
            new Thread(() => main.Invoke(null, new object[] { new[] { Port.ToString() } })) { IsBackground = true }.Start();
            for (int i = 0; i < 50 && !Listening(); i++) Thread.Sleep(100);
        }

        static bool Listening()
        {
            try
            {
                new TcpClient("127.0.0.1", Port).Close();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }

    public class BridgeTests : IClassFixture<BridgeFixture>
    {
        [Fact]
        public void LogonReturnsTheUserWithItsDevices()
        {
            User user = new CWebLantania().OpenConnection("demo", "demo");
            Assert.Equal(1, user.id);
            Assert.Equal(new[] { 1, 2, 3 }, user.Devices.Select(d => d.id).OrderBy(id => id));
            Assert.Equal(new[] { 1, 2, 3 }, user.UserDevices.Select(ud => ud.DeviceId).OrderBy(id => id));
            Assert.Equal(new[] { 1, 2 }, user.GroupDevices.Select(g => g.id).OrderBy(id => id));
        }

        [Fact]
        public void GetCountCountsTheRows()
        {
            CWebLantania web = new CWebLantania();
            Assert.Equal(3, web.GetCount(web.UserDevice, "UserId=1"));
            // A reply with an error status counts nothing.
            Assert.Equal(0, web.GetCount(web.UserDevice, "NoSuchColumn=1"));
        }
    }
}
