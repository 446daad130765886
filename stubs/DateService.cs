// Stand-in for the date web service InternetTime asks: answers every GET on 127.0.0.1 with this
// machine's current date and time.
using System;
using System.Net;
using System.Text;

public class DateService : IDisposable
{
    private HttpListener listener = new HttpListener();

    public DateService(int port)
    {
        Url = $"http://127.0.0.1:{port}/";
        listener.Prefixes.Add(Url);
        listener.Start();
        Serve();
    }

    public string Url { get; }

    private async void Serve()
    {
        while (listener.IsListening)
        {
            try
            {
                HttpListenerContext context = await listener.GetContextAsync();
                byte[] body = Encoding.UTF8.GetBytes(DateTime.Now.ToString("s"));
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                return;
            }
        }
    }

    public void Dispose() => listener.Close();
}
