/*
 * Builds zip archives from files on disk with DotNetZip, and unpacks an in-memory zip into
 * name/content pairs. Both compress overloads read each existing file fully into memory, add it as
 * an entry, rename it on a name clash, and return null if anything throws. The list overload saves
 * to the given path. The dictionary overload saves a GUID-named archive under a Tmp folder below
 * Ayarlar.efeSistemKlasorYolu.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ionic.Zip;

namespace selveLin.Classes
{
    public class ZipPackage
    {
        /// <summary>
        /// Birden fazla File'ı Zip'e Compress eder
        /// </summary>
        /// <param name="fileNames">Compress edilecek dosyaların Fullpath isimleri</param>
        /// <param name="outFileName">Compress edilen dosyanın fullpath'ı</param>
        public string CompressFile(List<string> fileNames, string outFileName)
        {
            try
            {
                ZipFile zip = new ZipFile();
                foreach (var item in fileNames)
                {
                    // Paths that do not exist are skipped silently, so the archive may hold fewer
                    // entries than inputs, or none.
                    if (System.IO.File.Exists(item))
                    {
                        // The clash check ignores case, so "a.txt" and "A.TXT" collide and the
                        // second is stored as "<guid>_A.TXT".
                        if (zip.Entries.Any(x => x.FileName.ToUpper() == new FileInfo(item).Name.ToUpper()))
                        {
                            zip.AddEntry(Guid.NewGuid() + "_" + new FileInfo(item).Name, File.ReadAllBytes(item));
                        }
                        else
                        {
                            zip.AddEntry(new FileInfo(item).Name, File.ReadAllBytes(item));
                        }
                    }
                }
                zip.Save(outFileName);
                return outFileName;
            }
            catch (Exception)
            {
                // Any exception from reading or saving is swallowed and reported only as a null
                // result.
                return null;
            }
        }
        /// <param name="dic">Dictionary Full dosya yolu/Zip'te Oluşturulacak İsim </param>
        public string CompressFile(Dictionary<string, string> dic)
        {
            try
            {
                ZipFile zip = new ZipFile();
                string kayitisim = Guid.NewGuid() + ".zip";
                foreach (var item in dic)
                {
                    if (System.IO.File.Exists(item.Key))
                    {
                        // Unlike the list overload, this name comparison is case-sensitive.
                        if (zip.Entries.Any(x => x.FileName == item.Value))
                        {
                            // "report.pdf" becomes "report_<guid>.pdf". For a name without ".pdf",
                            // IndexOf gives -1, Substring throws, and the catch returns null.
                            zip.AddEntry(item.Value.Substring(0, item.Value.IndexOf(".pdf")) + "_" + Guid.NewGuid() + ".pdf", File.ReadAllBytes(item.Key));
                        }
                        else
                        {
                            zip.AddEntry(item.Value, File.ReadAllBytes(item.Key));
                        }
                    }
                }
                zip.Save(Ayarlar.efeSistemKlasorYolu + "\\Tmp\\" + kayitisim);
                // Only the file name is returned, so callers rebuild the full path from the same
                // settings folder.
                return kayitisim;
            }
            catch (Exception)
            {
                return null;
            }
        }
        public List<KeyValuePair<string, byte[]>> GetCompressedByte(byte[] fileData)
        {
            List<KeyValuePair<string, byte[]>> byteList = new List<KeyValuePair<string, byte[]>>();

            // There is no catch here, so malformed data propagates as an exception.
            ZipFile zip = ZipFile.Read(new MemoryStream(fileData));

            foreach (var item in zip.Entries.ToList())
            {
                MemoryStream stream = new MemoryStream();
                // Each entry is fully decompressed into memory, so the whole archive content is
                // held at once.
                item.Extract(stream);
                byte[] data = stream.ToArray();
                byteList.Add(new KeyValuePair<string, byte[]>(item.FileName, data));
            }
            
            return byteList;
        }
    }
}
