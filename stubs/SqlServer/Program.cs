// A stand-in for SQL Server: a small TDS server on 127.0.0.1 keeping each database in a SQLite file.
// Start: dotnet run --project stubs/SqlServer -- <port> <data folder> [-v] [<database>=<script>]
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
            Console.Error.WriteLine("usage: SqlServer <port> <data folder> [-v] [<database>=<script>]");
            return 2;
        }
        string folder = Path.GetFullPath(args[1]);
        Verbose = args.Contains("-v") || Environment.GetEnvironmentVariable("SQLSTANDIN_VERBOSE") == "1";
        Directory.CreateDirectory(folder);
        System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
        SQLitePCL.Batteries_V2.Init();
        // <database>=<script>: a database made and loaded from a T-SQL script on the first start (the sample ERP database)
        foreach (var a in args.Skip(2).Where(a => a.Contains('=')))
        {
            using var engine = new Engine(folder);
            string db = a[..a.IndexOf('=')];
            if (!engine.DatabaseExists(db) && !engine.Load(db, File.ReadAllText(a[(a.IndexOf('=') + 1)..])))
            {
                Console.Error.WriteLine($"loading {a} failed (run with -v to see the failing statement)");
                return 1;
            }
        }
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
