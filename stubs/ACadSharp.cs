// Stands in for ACadSharp, which no registry here serves. DXF is real ASCII DXF; DWG is the
// version code on its own line, then the pairs as in DXF.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ACadSharp
{
    public enum ACadVersion
    {
        AC1015, AC1018, AC1024, AC1027, AC1032
    }

    public class CadHeader
    {
        public ACadVersion Version { get; set; }
    }

    public class CadDocument
    {
        public CadHeader Header { get; } = new();

        public List<(int Code, string Value)> Pairs { get; } = new();
    }
}

namespace ACadSharp.IO
{
    public enum NotificationType
    {
        NotImplemented, Warning
    }

    public record NotificationEventArgs(NotificationType NotificationType, string Message);

    public delegate void NotificationEventHandler(object sender, NotificationEventArgs e);

    public class DxfReader(string path, NotificationEventHandler notification) : IDisposable
    {
        protected readonly StreamReader Reader = new(path);

        /// <summary>
        /// This stub keeps only the raw group code/value pairs, while ACadSharp's reader parses the
        /// file into header, tables and entities.
        /// </summary>
        public virtual CadDocument Read() => ReadPairs(new CadDocument());

        protected CadDocument ReadPairs(CadDocument doc)
        {
            for (string code; (code = Reader.ReadLine()) != null;)
                doc.Pairs.Add((int.Parse(code), Reader.ReadLine() ?? throw new EndOfStreamException()));
            if (doc.Pairs.LastOrDefault() is not (0, "EOF"))
                notification?.Invoke(this, new(NotificationType.Warning, "the file does not end with 0/EOF"));
            return doc;
        }

        public void Dispose() => Reader.Dispose();
    }

    public class DwgReader(string path, NotificationEventHandler notification) : DxfReader(path, notification)
    {
        public override CadDocument Read() =>
            ReadPairs(new CadDocument { Header = { Version = Enum.Parse<ACadVersion>(Reader.ReadLine()) } });
    }

    public class DxfWriter(string path, CadDocument document, bool binary) : IDisposable
    {
        /// <summary>
        /// Asking for binary output throws in this stub, whereas ACadSharp's DxfWriter writes
        /// binary DXF when binary is true.
        /// </summary>
        protected readonly StreamWriter Writer = binary ? throw new NotSupportedException("binary DXF") : new(path);
        protected readonly CadDocument Document = document;

        // No notification is raised, so no handler is kept.
        public event NotificationEventHandler OnNotification
        {
            add { }
            remove { }
        }

        public virtual void Write()
        {
            foreach (var (code, value) in Document.Pairs)
            {
                Writer.WriteLine(code);
                Writer.WriteLine(value);
            }
        }

        public void Dispose() => Writer.Dispose();
    }

    public class DwgWriter(string path, CadDocument document) : DxfWriter(path, document, false)
    {
        public override void Write()
        {
            Writer.WriteLine(Document.Header.Version);
            base.Write();
        }
    }
}
