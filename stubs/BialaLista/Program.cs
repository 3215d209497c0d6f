// Stand-in for the Ministry of Finance VAT register ("biała lista"), which can't be reached here: an HTTP server on the
// address given, answering GET /api/search/nip/<nip> from the register file given, one "NIP;name;status" a line.
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace BialaLista
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Start(args[0], args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static void Start(string prefix, string registerFile)
        {
            var register = File.ReadAllLines(registerFile).Select(l => l.Split(';')).ToDictionary(p => p[0]);
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var context = listener.GetContext();
                    var path = context.Request.Url.AbsolutePath;
                    object subject = register.TryGetValue(path.Replace("/api/search/nip/", ""), out var p) ? new { name = p[1], nip = p[0], statusVat = p[2] } : null;
                    var body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { result = new { subject, requestId = Guid.NewGuid().ToString("N") } }));
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }
    }
}
