// Replacement for the named styles of Syncfusion.XlsIO, which is not served here: the workbook
// keeps their settings.
using Syncfusion.Drawing;

namespace Syncfusion.XlsIO;

/// <summary>
/// Only the four edges here; Syncfusion's enum also has diagonal and inside entries.
/// </summary>
public enum ExcelBordersIndex { EdgeLeft, EdgeTop, EdgeBottom, EdgeRight }
public enum ExcelLineStyle { None, Thin }
public enum ExcelVAlign { VAlignBottom, VAlignCenter }
public enum ExcelHAlign { HAlignGeneral, HAlignLeft, HAlignCenter, HAlignRight }

public interface IStyle
{
    Borders Borders { get; }
    Font Font { get; }
    bool WrapText { get; set; }
    ExcelVAlign VerticalAlignment { get; set; }
    ExcelHAlign HorizontalAlignment { get; set; }
    Color Color { get; set; }
}

internal class Style : IStyle
{
    public Borders Borders { get; } = new();
    public Font Font { get; } = new();
    public bool WrapText { get; set; }
    public ExcelVAlign VerticalAlignment { get; set; }
    public ExcelHAlign HorizontalAlignment { get; set; }
    public Color Color { get; set; }
}

public class Borders
{
    private readonly Dictionary<ExcelBordersIndex, Border> edges = [];

    public Border this[ExcelBordersIndex index] => edges.TryGetValue(index, out var edge) ? edge : edges[index] = new();
}

public class Border
{
    public ExcelLineStyle LineStyle { get; set; }
}

public class Font
{
    public string FontName { get; set; } = string.Empty;
    public double Size { get; set; }
    public bool Bold { get; set; }
}
