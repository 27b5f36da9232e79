// Replacement for the workbook of Syncfusion.XlsIO, which is not served here, over ClosedXML.
using ClosedXML.Excel;

namespace Syncfusion.XlsIO;

public interface IWorkbook
{
    IReadOnlyList<IWorksheet> Worksheets { get; }
    Styles Styles { get; }
    void SaveAs(Stream stream);
    void Close();
}

internal class Workbook(XLWorkbook workbook) : IWorkbook
{
    public IReadOnlyList<IWorksheet> Worksheets => workbook.Worksheets.Select(sheet => new Worksheet(sheet)).ToList();
    public Styles Styles { get; } = new();

    /// <summary>
    /// Writes the whole .xlsx at the stream's current position.
    /// </summary>
    public void SaveAs(Stream stream)
    {
        using var saved = new MemoryStream();
        workbook.SaveAs(saved);
        saved.WriteTo(stream);
    }

    public void Close() => workbook.Dispose();
}

/// <summary>
/// The workbook's named styles; adding a name it holds throws ArgumentException.
/// </summary>
public class Styles : Dictionary<string, IStyle>
{
    public IStyle Add(string name)
    {
        var style = new Style();
        Add(name, style);
        return style;
    }
}
