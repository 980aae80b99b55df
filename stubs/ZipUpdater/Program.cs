// Stand-in for ZipUpdater, the updater selveLin extracts into its ZipUpdater folder. Nothing in the
// program starts it; run by hand it unpacks an update zip over a folder:
//   ZipUpdater.exe <update.zip> <target folder>
using System;
using System.IO;
using System.IO.Compression;

namespace ZipUpdater
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: ZipUpdater <update.zip> <target folder>");
                return 2;
            }
            string hedef = Path.GetFullPath(args[1]);
            using (ZipArchive zip = ZipFile.OpenRead(args[0]))
            {
                foreach (ZipArchiveEntry girdi in zip.Entries)
                {
                    string yol = Path.GetFullPath(Path.Combine(hedef, girdi.FullName));
                    if (!yol.StartsWith(hedef, StringComparison.OrdinalIgnoreCase))
                        continue;
                    if (string.IsNullOrEmpty(girdi.Name))
                    {
                        Directory.CreateDirectory(yol);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(yol));
                    girdi.ExtractToFile(yol, true);
                }
            }
            return 0;
        }
    }
}
