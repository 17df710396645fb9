/*
 * Runs a local HTTP listener that records every posted body as JSON, and points the ops logger's
 * Slack URL at it. It then boots a non-editor game, logs the same error twice and one warning, and
 * checks that exactly one report arrives. That report must carry the error text as its title and
 * the application identifier as its packageId.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Lanlezo;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace ValdaRix.Tests
{
    public class J02_CrashReportTests
    {
        [Fact]
        public void ErrorAfterBootIsReportedOnceToTheSettingsUrl()
        {
            // Binding port 0 lets the system pick a free port; the probe is stopped at once so
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var received = new List<JObject>();
            using var http = new HttpListener();
            http.Prefixes.Add($"http://localhost:{port}/");
            http.Start();
            new Thread(() =>
            {
                // GetContext blocks until a request arrives; stopping or disposing the listener
                // makes it throw HttpListenerException, which ends the thread.
                while (http.IsListening)
                {
                    try
                    {
                        var ctx = http.GetContext();
                        lock (received) received.Add(JObject.Parse(new StreamReader(ctx.Request.InputStream).ReadToEnd()));
                        ctx.Response.Close();
                    }
                    catch (HttpListenerException) { return; }
                }
            }) { IsBackground = true }.Start();
            OpsLogger.Settings.SlackLogURL = $"http://localhost:{port}/slack";

            Application.isEditor = false;
            Game.Start();
            for (int i = 0; i < 100; i++, Thread.Sleep(20)) EngineHost.Step(); // Firebase answers on a worker thread
            Debug.LogError("boom in battle");
            Debug.LogError("boom in battle");
            Debug.LogWarning("only a warning");
            // Polls for up to 400 × 50 ms, 20 seconds in all, and stops as soon as the first
            // report has arrived.
            for (int i = 0; i < 400 && received.Count == 0; i++) Thread.Sleep(50);
            // The extra 300 ms gives a second report for the repeated error time to arrive, so
            // Assert.Single would catch a duplicate or a report for the warning.
            Thread.Sleep(300);

            // The worker thread adds to the list under the same lock, so reading it here also
            // takes the lock.
            lock (received)
            {
                var report = Assert.Single(received);
                Assert.Equal("boom in battle", (string)report["title"]);
                Assert.Equal(Application.identifier, (string)report["packageId"]);
            }
        }
    }
}
