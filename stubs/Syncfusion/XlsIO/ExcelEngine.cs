// Replacement for the engine of Syncfusion.XlsIO, which is not served here; ClosedXML reads the
// workbooks.
using ClosedXML.Excel;

namespace Syncfusion.XlsIO;

public enum ExcelVersion { Xlsx }

public class ExcelEngine : IDisposable
{
    public Application Excel { get; } = new();

    public void Dispose()
    {
    }
}

public class Application
{
    public ExcelVersion DefaultVersion { get; set; }
    public Workbooks Workbooks { get; } = new();
}

public class Workbooks
{
    /// <summary>
    /// Reads the workbook from the stream's current position into a copy, so the stream stays the
    /// caller's.
    /// </summary>
    public IWorkbook Open(Stream stream)
    {
        var copy = new MemoryStream();
        stream.CopyTo(copy);
        copy.Position = 0;
        return new Workbook(new XLWorkbook(copy));
    }
}
