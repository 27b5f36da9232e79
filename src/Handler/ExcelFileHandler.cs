using Microsoft.AspNetCore.Http;
using Syncfusion.XlsIO;

namespace GALREVAN.Excel.Business.Handler;

public class ExcelFileHandler : IDisposable
{
    private ExcelEngine ExcelEngine { get; set; }
    private FileStream FileStream { get; set; }
    private IWorkbook Workbook { get; set; }

    /// <summary>
    /// Copies the uploaded file to the given path
    /// </summary>
    public ExcelFileHandler(string path, IFormFile source)
    {
        FileStream = new FileStream(path, FileMode.Create);
        ExcelEngine = new ExcelEngine();
        // The stream is left at the end of the copied data; DefaultConfigureExcel rewinds it
        // before opening. A failed copy releases the file and engine, as the caller gets no handler.
        try
        {
            source.CopyTo(FileStream);
        }
        catch
        {
            Dispose();
            throw;
        }
    }

    public ExcelFileHandler(string fileVirtualPath, FileMode fileMode)
    {
        // The stream stays open for the handler's lifetime and is closed only by Dispose.
        FileStream = new FileStream(fileVirtualPath, fileMode);
        ExcelEngine = new ExcelEngine();
    }

    public MemoryStream SaveMemoryStream()
    {
        var memoryStream = new MemoryStream();
        Workbook.SaveAs(memoryStream);
        // Rewound so the caller can read the saved workbook from the beginning.
        memoryStream.Position = 0;
        return memoryStream;
    }

    public void SaveFileStream()
    {
        // Empties the file first (which also rewinds the stream), so it holds just the saved workbook.
        FileStream.SetLength(0);
        Workbook.SaveAs(FileStream);
    }

    public void DefaultConfigureExcel()
    {
        // Rewinds so a stream just written by the upload constructor is read from its start.
        FileStream.Position = 0;
        var application = ExcelEngine.Excel;
        application.DefaultVersion = ExcelVersion.Xlsx;
        // Workbook stays null until this runs, so the save, style and sheet methods depend on
        // calling it first.
        Workbook = application.Workbooks.Open(FileStream);
    }

    public IWorkbook GetWorkbook()
    {
        if (Workbook == null)
            throw new InvalidOperationException();
        return Workbook;
    }

    /// <summary>
    /// Get Sheet
    /// </summary>
    /// <param name="index">Set 0 if only 1 sheet</param>
    /// <exception cref="InvalidOperationException"></exception>
    public IWorksheet GetWorksheet(int index)
    {
        if (Workbook == null)
            throw new InvalidOperationException();
        return Workbook.Worksheets[index];
    }

    public void Dispose()
    {
        // Closes the workbook before disposing the engine that created it, and releases the file
        // last.
        Workbook?.Close();
        ExcelEngine?.Dispose();
        FileStream?.Dispose();
    }

    public IStyle GetStyleTableRowCenter()
    {
        // Each style method adds a named style, so calling the same one twice on one workbook
        // tries to add a duplicate name.
        var tableRow = Workbook.Styles.Add("TableRowCenter");

        StyleBase(tableRow);

        tableRow.VerticalAlignment = ExcelVAlign.VAlignCenter;
        tableRow.HorizontalAlignment = ExcelHAlign.HAlignCenter;

        return tableRow;
    }

    public IStyle StyleHeader()
    {
        var HeaderRowCenter = Workbook.Styles.Add("HeaderRowCenter");

        StyleBase(HeaderRowCenter);

        HeaderRowCenter.Font.Bold = true;
        HeaderRowCenter.VerticalAlignment = ExcelVAlign.VAlignCenter;
        HeaderRowCenter.HorizontalAlignment = ExcelHAlign.HAlignCenter;
        // Alpha is 0 here, while red 255, green 255, blue 0 give yellow.
        HeaderRowCenter.Color = Syncfusion.Drawing.Color.FromArgb(0, 255, 255, 0);
        return HeaderRowCenter;
    }



    public IStyle CreateStyleTableRowLeft()
    {
        var TableRowLeft = Workbook.Styles.Add("TableRowLeft");

        StyleBase(TableRowLeft);

        TableRowLeft.VerticalAlignment = ExcelVAlign.VAlignCenter;
        TableRowLeft.HorizontalAlignment = ExcelHAlign.HAlignLeft;

        return TableRowLeft;
    }

    public IStyle CreateStyleTableRowRight()
    {
        var TableRowRight = Workbook.Styles.Add("TableRowRight");

        StyleBase(TableRowRight);

        TableRowRight.VerticalAlignment = ExcelVAlign.VAlignCenter;
        TableRowRight.HorizontalAlignment = ExcelHAlign.HAlignRight;

        return TableRowRight;
    }

    /// <summary>
    /// Shared base for every table style: thin borders on all four edges, 12 pt Times New Roman,
    /// wrapped text.
    /// </summary>
    private static void StyleBase(IStyle tableRow)
    {
        //Define Excel Row Border Style
        tableRow.Borders[ExcelBordersIndex.EdgeLeft].LineStyle = ExcelLineStyle.Thin;
        tableRow.Borders[ExcelBordersIndex.EdgeRight].LineStyle = ExcelLineStyle.Thin;
        tableRow.Borders[ExcelBordersIndex.EdgeTop].LineStyle = ExcelLineStyle.Thin;
        tableRow.Borders[ExcelBordersIndex.EdgeBottom].LineStyle = ExcelLineStyle.Thin;

        //Define Row Font
        tableRow.Font.FontName = "Times New Roman";
        tableRow.Font.Size = 12;

        //Set Text Wrap for Excel Row 
        tableRow.WrapText = true;
    }

}
