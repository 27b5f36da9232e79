// Replacement for the worksheets, cells and comments of Syncfusion.XlsIO, which is not served
// here, over ClosedXML.
using ClosedXML.Excel;

namespace Syncfusion.XlsIO;

public interface IWorksheet
{
    string Name { get; }
    IRange Range { get; }
}

public interface IRange
{
    IRange this[string address] { get; }
    string Text { get; set; }
    Comment? Comment { get; }
    Comment AddComment();
}

public interface IRichTextString
{
    string Text { get; set; }
}

internal class Worksheet(IXLWorksheet sheet) : IWorksheet
{
    public string Name => sheet.Name;
    public IRange Range => new Range(sheet.AsRange());
}

internal class Range(IXLRange range) : IRange
{
    public IRange this[string address] => new Range(range.Range(address));

    public string Text
    {
        get => range.FirstCell().GetFormattedString();
        set => range.Value = value;
    }

    public Comment? Comment => range.FirstCell().HasComment ? new Comment(range.FirstCell()) : null;

    /// <summary>
    /// A cell holds one comment, so adding to a cell that has one throws.
    /// </summary>
    public Comment AddComment()
    {
        if (range.FirstCell().HasComment) throw new InvalidOperationException("The cell has a comment already.");
        range.FirstCell().CreateComment();
        return new Comment(range.FirstCell());
    }
}

/// <summary>
/// A cell's comment; it is saved with the workbook.
/// </summary>
public class Comment(IXLCell cell)
{
    public IRichTextString RichText { get; } = new RichText(cell.GetComment());

    public void Remove() => cell.Clear(XLClearOptions.Comments);
}

internal class RichText(IXLComment comment) : IRichTextString
{
    public string Text
    {
        get => comment.Text;
        set => comment.ClearText().AddText(value);
    }
}
