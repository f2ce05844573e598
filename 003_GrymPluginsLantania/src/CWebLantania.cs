/*
 * Remote data access over HTTP. Each operation writes a command name and its arguments with a
 * UTF-8 BinaryWriter into a MemoryStream. doWebResponse base64-encodes those bytes into the query
 * string of a GET request and turns the base64 reply body back into a BinaryReader for the caller
 * to parse. A null reader means the reply was an error status or an empty body. One cookie
 * container is shared by all requests on an instance, so cookies from one reply go out with later
 * calls.
 */
using System.IO;
using System.Text;
using System;

using System.Net;

using Dataset;
using NortaTro;
using System.Windows.Forms;

namespace GrymPluginsLantania
{
    public class CWebLantania : NortaTro.CDatabaseLantania
    {
        public BinaryReader doWebResponse(BinaryWriter bw)
        {
            // The whole serialized request travels in the query string after proc=, so the URL
            // grows with the arguments; base64 adds about a third to their size.
            string posturl = "http://bridge-host.example/bridge.aspx?proc=";
            // The cast requires the writer to wrap a MemoryStream, which every caller here
            // creates.
            var ms = (MemoryStream)bw.BaseStream;
            // GetBuffer returns the whole internal buffer, which can be longer than what was
            // written; the resize trims it to ms.Length. For example, 10 written bytes in a
            // 256-byte buffer become a 10-byte array, so no trailing zeros are sent.
            var buff = ms.GetBuffer();
            System.Array.Resize(ref buff, (int)ms.Length);
            posturl += Convert.ToBase64String(buff);
            var webrequest = (HttpWebRequest)WebRequest.Create(posturl);
            webrequest.AllowAutoRedirect = true;
            webrequest.Method = "GET";
            webrequest.ContentType = @"application/x-www-form-urlencoded";
            // Sharing cc keeps cookies set by an earlier reply, such as the one to UserLogon, for
            // the following requests.
            webrequest.CookieContainer = cc; //Cookie

            HttpWebResponse webresponse;
            try
            {
                webresponse = (HttpWebResponse)webrequest.GetResponse();
            }
            // Only a reply with an error status means "no data"; when the server can't be reached
            // the exception goes up, so that Connect reports the lost connection.
            catch (WebException e) when (e.Response != null)
            {
                return null;
            }

            var resStream = webresponse.GetResponseStream();
            // Each Read waits at most 3000 ms; a timeout throws out of the loop, and the finally
            // block still closes both objects.
            resStream.ReadTimeout = 3000;

            string result = "";
            try
            {
                // Reads chunks of up to 100000 bytes until Read returns 0. The body is parsed as
                // base64, which is ASCII, so decoding each chunk on its own cannot split a
                // character.
                while (true)
                {
                    byte[] data256 = new byte[100000];
                    var readnum = resStream.Read(data256, 0, data256.Length);
                    if (readnum == 0) break;
                    result += Encoding.UTF8.GetString(data256, 0, readnum);
                }
            }
            finally
            {
                resStream.Close();
                webresponse.Close();
            }

            // An empty body is reported as null, the same as an error status, so callers cannot
            // tell the two apart.
            if (result.Length == 0)
            {
                return null;
            }
            // The reader uses UTF-8 like the writers, so length-prefixed strings read back as they
            // were written.
            return new BinaryReader(new MemoryStream(Convert.FromBase64String(result)), Encoding.UTF8);
        }

        CookieContainer cc = new CookieContainer();

        /// <summary>
        /// Sends the command name, login and password as three length-prefixed strings. It returns
        /// null when the server sends nothing, otherwise a User filled from the reply.
        /// </summary>
        public User OpenConnection(string login, string pwd)
        {
            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms, Encoding.UTF8);
            bw.Write("UserLogon");
            bw.Write(login);
            bw.Write(pwd);

            using (var br = doWebResponse(bw))
            {
                if (br == null) return null;
                var result = User.NewInstance();
                result._read(br);
                return result;

            }
        }

        /// <summary>
        /// Null filter, order and with values are sent as "" because BinaryWriter.Write(string)
        /// rejects null. The reply starts with the name of a public field of this object; that
        /// field's table parses the rest of the reply into the list. The sort comparer is applied
        /// locally only when an order was requested.
        /// </summary>
        public override iSortList ReadObjectList(CQueryDesc qdesc)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms, Encoding.UTF8);
            bw.Write("ReadObjectList");
            bw.Write(qdesc.t.GetRowType().Name);
            bw.Write((qdesc.filtr == null) ? "" : qdesc.filtr);
            bw.Write((qdesc.order == null) ? "" : qdesc.order);
            bw.Write((qdesc.with == null) ? "" : qdesc.with);
            bw.Write(qdesc.rowcount);
            using (var br = doWebResponse(bw))
            {
                if (br == null) return null;
                string name = br.ReadString();
                var mt = (iTable)GetType().GetField(name).GetValue(this);
                iSortList result = mt.ReadSortList(br);
                if (!string.IsNullOrEmpty(qdesc.order))
                    result.SetSortComparer(qdesc.order);
                return result;
            }
        }

        /// <summary>
        /// A null filter is sent as ""; if there is no reply, the count is 0.
        /// </summary>
        public override int GetCount(iTable t, string sFiltr)
        {
            if (sFiltr == null) sFiltr = "";
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms, Encoding.UTF8);
            bw.Write("GetCount");
            bw.Write(t.GetRowType().Name);
            bw.Write(sFiltr);
            using (var br = doWebResponse(bw))
            {
                if (br == null) return 0;
                return br.ReadInt32();
            }
        }

        /// <summary>
        /// The reply is opened only to be disposed; its content is ignored, and an error-status
        /// reply passes without notice.
        /// </summary>
        public override void Save2(BObject obj)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms, Encoding.UTF8);
            bw.Write("Save2");
            bw.Write(obj._table.GetRowType().Name);
            obj._write(bw);
            using (doWebResponse(bw))
            {
            }
        }
    }
}
