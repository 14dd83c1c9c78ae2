using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using Xunit;

/// <summary>
/// Starts the stand-in web server (stubs/WebService, built with the tests) on a free loopback
/// port, waits until it answers, and stops it at the end.
/// </summary>
public class StandInServer : IDisposable
{
    public readonly string BaseUrl;
    public readonly string DataDir;
    private readonly Process process;

    public StandInServer()
    {
        // Port 0 lets the OS choose a free port; the listener is stopped at once so the server can
        // bind that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        BaseUrl = "http://127.0.0.1:" + port + "/";

        // Swaps tests/bin for stubs/WebService/bin in the test output path, so both projects must
        // be built with the same configuration and framework.
        string outDir = AppContext.BaseDirectory.Replace(Path.Combine("tests", "bin"), Path.Combine("stubs", "WebService", "bin"));
        DataDir = Path.Combine(outDir, "data");
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
        start.ArgumentList.Add(Path.Combine(outDir, "WebService.dll"));
        start.ArgumentList.Add("--urls");
        start.ArgumentList.Add(BaseUrl);
        start.ArgumentList.Add("--TestPurchase");
        start.ArgumentList.Add("true");
        process = Process.Start(start);
        // Output is redirected and drained into empty handlers so the child cannot stall on a full
        // pipe.
        process.OutputDataReceived += (s, e) => { };
        process.ErrorDataReceived += (s, e) => { };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();

        using var http = new HttpClient();
        for (var waited = Stopwatch.StartNew(); ; Thread.Sleep(200))
        {
            try
            {
                // Connection failures surface as AggregateException from .Result and are retried
                // every 200 ms while the process lives and under 30 s; after that the filter fails
                // and the exception leaves the constructor.
                if (http.GetAsync(BaseUrl + "Pay/Index").Result.IsSuccessStatusCode)
                    return;
            }
            catch (AggregateException) when (!process.HasExited && waited.Elapsed < TimeSpan.FromSeconds(30)) { }
        }
    }

    public EndpointAddress Address => new EndpointAddress(BaseUrl + "WebService.asmx");

    /// <summary>
    /// MaxReceivedMessageSize at int.MaxValue lifts the binding's default limit so large replies
    /// are accepted.
    /// </summary>
    public BasicHttpBinding Binding => new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };

    public void Dispose()
    {
        process.Kill();
        process.WaitForExit();
    }
}

[CollectionDefinition("stand-in")]
public class StandInCollection : ICollectionFixture<StandInServer> { }
