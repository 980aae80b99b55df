// A stand-in for SQL Server: a small TDS server on 127.0.0.1 keeping each database in a SQLite file.
// Start: dotnet run --project stubs/SqlServer -- <port> <data folder> [-v]
using System.Net;
using System.Net.Sockets;

namespace SqlServerStandIn;

static class Program
{
    public static bool Verbose;

    static int Main(string[] args)
    {
        if (args.Length < 2 || !int.TryParse(args[0], out int port))
        {
            Console.Error.WriteLine("usage: SqlServer <port> <data folder> [-v]");
            return 2;
        }
        string folder = Path.GetFullPath(args[1]);
        Verbose = args.Contains("-v") || Environment.GetEnvironmentVariable("SQLSTANDIN_VERBOSE") == "1";
        Directory.CreateDirectory(folder);
        System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
        SQLitePCL.Batteries_V2.Init();
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, data in {folder}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            var t = new Thread(() => new TdsConnection(client.GetStream(), folder).Run()) { IsBackground = true };
            t.Start();
        }
    }
}
