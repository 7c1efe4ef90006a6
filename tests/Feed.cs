/*
 * Gives each test its own copy of the sample feed folder in a new temporary folder and serves it
 * over HTTP on a free loopback port, so a test can edit, delete or restore feed files between
 * reads. Each request path is looked up under Root, and a missing file gets 404. Stop and Start
 * make the feed unreachable and reachable again; Dispose closes the listener and deletes the copy.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace dummyReader.Tests
{
    /// <summary>
    /// Serves a copy of the sample feed of stubs/feed on 127.0.0.1, which a test may change.
    /// </summary>
    sealed class Feed : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "dummyReader.Feed." + Guid.NewGuid().ToString("N"));
        public readonly string URL;
        private readonly HttpListener m_listener = new HttpListener();

        public Feed()
        {
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "feed");
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                // The part after the source folder keeps its leading separator, so
                // source/sample/matches/1001 is copied to Root/sample/matches/1001.
                string target = Root + file.Substring(source.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // Port 0 lets the system pick a free port; the probe is then released so the listener
            // can take it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            URL = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            m_listener.Prefixes.Add(URL + "/");
            Start();
        }

        public void Start()
        {
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            m_listener.Stop();
        }

        private void Serve()
        {
            try
            {
                // Runs until GetContext throws, which happens once the listener is stopped or
                // closed. Each Start begins a new serving thread.
                while (true)
                {
                    HttpListenerContext context = m_listener.GetContext();
                    string file = Root + context.Request.Url.AbsolutePath;
                    if (File.Exists(file))
                    {
                        byte[] body = File.ReadAllBytes(file);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    else
                        context.Response.StatusCode = 404;
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
                // stopped
            }
        }

        public string Read(string path)
        {
            return File.ReadAllText(Path.Combine(Root, path));
        }

        public void Write(string path, string text)
        {
            File.WriteAllText(Path.Combine(Root, path), text);
        }

        public void Dispose()
        {
            m_listener.Close();
            Directory.Delete(Root, true);
        }
    }
}
