/*
 * Runs one command-line round trip against an FTP server. It requires exactly four arguments,
 * builds a ClassUpdateFTP from the server, user and password, uploads the file under its bare
 * name, prints the listing of the server's root path and downloads the file back into a copy. Exit
 * code 2 means a wrong argument count, 1 a failed step (its LastMessage is printed) and 0 success.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using UpdateCommon;

namespace FtpExample
{
    /// <summary>
    /// Uploads a file to an FTP server with UpdateCommon's ClassUpdateFTP, lists the server's root
    /// folder and downloads the file back.
    /// Usage: FtpExample.exe SERVER[:PORT] USER PASSWORD FILE
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.WriteLine("usage: FtpExample.exe SERVER[:PORT] USER PASSWORD FILE");
                return 2;
            }
            var ftp = new ClassUpdateFTP(args[0], args[1], args[2]);
            // The remote name drops the folders, e.g. "C:\data\x.bin" is uploaded and later
            // fetched as "x.bin".
            string name = Path.GetFileName(args[3]);

            if (!ftp.Upload(args[3], name))
            {
                Console.WriteLine("upload failed: " + ftp.LastMessage);
                return 1;
            }
            Console.WriteLine("uploaded " + name);

            var files = new Collection<string>();
            if (!ftp.ListFile(ftp.RootPath, ref files))
            {
                Console.WriteLine("list failed: " + ftp.LastMessage);
                return 1;
            }
            foreach (string file in files)
                Console.WriteLine("  " + file);

            // The copy lands next to the source, e.g. "C:\data\x.bin.downloaded", so the original
            // file is not overwritten.
            string copy = args[3] + ".downloaded";
            if (!ftp.Download(name, copy))
            {
                Console.WriteLine("download failed: " + ftp.LastMessage);
                return 1;
            }
            Console.WriteLine("downloaded to " + copy + " (" + new FileInfo(copy).Length + " bytes)");
            return 0;
        }
    }
}
