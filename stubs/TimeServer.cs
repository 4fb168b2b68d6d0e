// Stand-in for the web time server that OffLineTimer asks: an HTTP server on 127.0.0.1 that answers
// every request with the machine's clock as {"sysTime2":"yyyy-MM-dd HH:mm:ss","sysTime1":"yyyyMMddHHmmss"}.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class TimeServer
{
    readonly HttpListener listener = new HttpListener();

    /// <summary>The address to ask, on a free port of this machine.</summary>
    public string Url { get; }

    public TimeServer()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = $"http://127.0.0.1:{port}/";
        listener.Prefixes.Add(Url);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    void Serve()
    {
        while (true)
        {
            var context = listener.GetContext();
            var now = DateTime.Now;
            var body = Encoding.UTF8.GetBytes($"{{\"sysTime2\":\"{now:yyyy-MM-dd HH:mm:ss}\",\"sysTime1\":\"{now:yyyyMMddHHmmss}\"}}");
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
