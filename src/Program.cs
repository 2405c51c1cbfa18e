/*
 * Converts a CAD drawing between DWG and DXF from the command line. The input's extension picks
 * the reader, and the output's extension picks the writer; a DWG output is first set to the
 * requested version. Reader and writer warnings share one handler. Exit codes are 1 for usage, 2
 * for a read failure, 3 for a write failure and 0 for success.
 */
using System;
using ACadSharp;
using ACadSharp.IO;

internal class Program
{
    private static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("uso: tallevia-dwg <entrada> <saida> [versão: AC1015|AC1018|AC1024|AC1027|AC1032]");
            return 1;
        }

        string input = args[0];
        string output = args[1];
        // The version is used only for DWG output and defaults to AC1027.
        string version = args.Length > 2 ? args[2] : "AC1027";

        CadDocument doc;
        try
        {
            // Any input not ending in .dwg, in any letter case, is read as DXF.
            if (input.EndsWith(".dwg", StringComparison.OrdinalIgnoreCase))
            {
                using var reader = new DwgReader(input, OnNotification);
                doc = reader.Read();
            }
            else
            {
                using var reader = new DxfReader(input, OnNotification);
                doc = reader.Read();
            }
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine("erro na leitura: " + ex.Message);
            return 2;
        }

        try
        {
            // A version name that isn't an ACadVersion member makes Enum.Parse throw inside this
            // try, so it ends with exit code 3.
            if (output.EndsWith(".dwg", StringComparison.OrdinalIgnoreCase))
            {
                // converte exportando na versão pedida
                doc.Header.Version = Enum.Parse<ACadVersion>(version);
                using var writer = new DwgWriter(output, doc);
                writer.OnNotification += OnNotification;
                writer.Write();
            }
            else
            {
                using var writer = new DxfWriter(output, doc, false);
                writer.OnNotification += OnNotification;
                writer.Write();
            }
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine("erro na gravação: " + ex.Message);
            return 3;
        }

        Console.WriteLine("ok: " + output);
        return 0;
    }

    internal static void OnNotification(object sender, NotificationEventArgs e)
    {
        // NotImplemented notices are dropped, and every other notice goes to standard error as a
        // warning.
        if (e.NotificationType != NotificationType.NotImplemented)
            Console.Error.WriteLine($"aviso: {e.NotificationType}: {e.Message}");
    }
}
