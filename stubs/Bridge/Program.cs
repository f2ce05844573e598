// Stand-in for the vendor's bridge server (http://bridge-host.example/bridge.aspx), which can't be had here.
// It answers the plug-in's CWebLantania calls (UserLogon, ReadObjectList, GetCount, Save2) with the project's own
// CDatabaseLantania, whose database is the connection string in App.config (the MariaDB stand-in, stubs/Database).
// Start: mono Bridge.exe [port] (8088 when left out), or start.sh; clients reach it with http_proxy=http://127.0.0.1:<port>.
// Mono's HttpListener accepts the plug-in's Host (bridge-host.example) only under a wildcard prefix, which listens on
// every address, so requests that do not come from this machine are refused.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using Dataset;
using NortaTro;

namespace Bridge
{
    class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8088;
            var listener = new HttpListener();
            listener.Prefixes.Add("http://+:" + port + "/");
            listener.Start();
            Console.WriteLine("Bridge on 127.0.0.1:" + port);
            while (true)
            {
                var context = listener.GetContext();
                string reply = "";
                try
                {
                    if (!IPAddress.IsLoopback(context.Request.RemoteEndPoint.Address))
                        throw new Exception("refused " + context.Request.RemoteEndPoint);
                    // The base64 is not URL-escaped, so it is taken from the raw URL, where '+' stays '+'.
                    string url = context.Request.RawUrl;
                    byte[] proc = Convert.FromBase64String(url.Substring(url.IndexOf("proc=") + 5));
                    reply = Answer(new BinaryReader(new MemoryStream(proc), Encoding.UTF8));
                }
                catch (Exception e)
                {
                    context.Response.StatusCode = 500;
                    Console.WriteLine("  " + e.Message);
                }
                byte[] body = Encoding.ASCII.GetBytes(reply);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// Base64 of the written reply; empty when a login matches no user or after a save.
        /// </summary>
        static string Answer(BinaryReader br)
        {
            var db = new CDatabaseLantania();
            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms, Encoding.UTF8);
            string command = br.ReadString();
            string name = br.ReadString();
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + command + " " + name);
            if (command == "UserLogon")
            {
                string pwd = br.ReadString();
                User user = db.User.GetAll().Find(u => u.username == name && u.password == pwd);
                if (user == null) return "";
                user._write(bw);
                return Convert.ToBase64String(ms.ToArray());
            }
            // The table is named by its row type; the reply names it by its field in CDatabaseLantania.
            FieldInfo field = db.GetType().GetFields().First(f => typeof(iTable).IsAssignableFrom(f.FieldType)
                && ((iTable)f.GetValue(db)).GetRowType().Name == name);
            var t = (iTable)field.GetValue(db);
            switch (command)
            {
                case "ReadObjectList":
                    var qdesc = new CQueryDesc(t, br.ReadString(), br.ReadString(), br.ReadString(), br.ReadInt32());
                    bw.Write(field.Name);
                    db.ReadObjectList(qdesc).WriteAll(bw);
                    break;
                case "GetCount":
                    bw.Write(db.GetCount(t, br.ReadString()));
                    break;
                case "Save2":
                    BObject obj = t.CreateInstance();
                    obj._read(br);
                    db.Save2(obj);
                    return "";
                default:
                    throw new Exception("unknown command " + command);
            }
            return Convert.ToBase64String(ms.ToArray());
        }
    }
}
