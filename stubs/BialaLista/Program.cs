// Stand-in for the Ministry of Finance VAT register ("biała lista" API), which can't be reached here: a small HTTP server
// on the address given at its start, answering GET /api/search/nip/<nip>?date=<yyyy-MM-dd> from the register file given
// (one "NIP;name;status" a line). Start: mono BialaLista.exe http://127.0.0.1:8085/ register.txt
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
            var register = File.ReadAllLines(registerFile).Select(l => l.Split(';')).Where(p => p.Length == 3).ToDictionary(p => p[0].Trim());
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var context = listener.GetContext();
                    var path = context.Request.Url.AbsolutePath;
                    if (path.StartsWith("/api/search/nip/"))
                    {
                        object subject = register.TryGetValue(path.Substring(16), out var p) ? new { name = p[1], nip = p[0], statusVat = p[2].Trim() } : null;
                        var body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { result = new { subject, requestId = Guid.NewGuid().ToString("N").Substring(0, 10) } }));
                        context.Response.ContentType = "application/json";
                        context.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }

                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }
    }
}
