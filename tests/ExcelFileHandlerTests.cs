/*
 * Tests the file handler on copies of the sample workbook. They check that an upload is written to
 * disk and can be read only after DefaultConfigureExcel, and that a template reloads as a stream
 * at its start. They also check that saving in place keeps edits, and that the table styles share
 * one base and differ in alignment. Each test works on its own temporary copy, so the sample in
 * the output folder stays as it is.
 */
using ClosedXML.Excel;
using GALREVAN.Excel.Business.Handler;
using GALREVAN.Excel.Business.Hepler;
using Microsoft.AspNetCore.Http;
using Syncfusion.XlsIO;

namespace GALREVAN.Excel.Business.Tests;

public class ExcelFileHandlerTests
{
    /// <summary>
    /// Copies data/Sample.xlsx into a new temporary directory and returns the copy's path. The
    /// fresh directory means File.Copy never meets an existing target.
    /// </summary>
    internal static string CopySample()
    {
        var path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "Sample.xlsx");
        File.Copy(Path.Combine(AppContext.BaseDirectory, "data", "Sample.xlsx"), path);
        return path;
    }

    /// <summary>
    /// Opens a sample copy in place and configures it, so worksheets can be read at once. The
    /// caller disposes the handler.
    /// </summary>
    internal static ExcelFileHandler OpenSample()
    {
        var handler = new ExcelFileHandler(CopySample(), FileMode.Open);
        handler.DefaultConfigureExcel();
        return handler;
    }

    [Fact]
    public void UploadIsWrittenToThePathAndOpensAfterConfiguring()
    {
        var bytes = File.ReadAllBytes(CopySample());
        var path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "Upload.xlsx");
        using (var upload = new MemoryStream(bytes))
        using (var handler = new ExcelFileHandler(path, new FormFile(upload, 0, bytes.Length, "file", "Sample.xlsx")))
        {
            // Before configuring, both the workbook getter and the worksheet getter throw
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => handler.GetWorkbook());
            Assert.Throws<InvalidOperationException>(() => handler.GetWorksheet(0));

            handler.DefaultConfigureExcel();

            Assert.Equal("Nguyen Van A", handler.GetWorksheet(0).Range["A2"].Text);
        }
        // Checked after the handler is disposed: the file at the path holds exactly the uploaded
        // bytes.
        Assert.Equal(bytes, File.ReadAllBytes(path));
    }

    [Fact]
    public async Task TemplateComesBackAsAWorkbookStreamAtItsStart()
    {
        var folder = Path.GetDirectoryName(CopySample())!;

        using var template = await ExcelHepler.GetFileTemplate(folder, "Sample.xlsx");

        Assert.Equal(0, template.Position);
        Assert.Equal("Active", new XLWorkbook(template).Worksheet(1).Cell("B2").GetString());
        // A file missing from the folder gives exactly ArgumentException.
        await Assert.ThrowsAsync<ArgumentException>(() => ExcelHepler.GetFileTemplate(folder, "Missing.xlsx"));
    }

    [Fact]
    public void SavingBackToTheFileLeavesOnlyTheSavedWorkbook()
    {
        var path = CopySample();
        using (var handler = new ExcelFileHandler(path, FileMode.Open))
        {
            handler.DefaultConfigureExcel();
            handler.GetWorksheet(0).Range["B2"].Text = "Locked";
            handler.SaveFileStream();
        }

        using var reopened = new ExcelFileHandler(path, FileMode.Open);
        reopened.DefaultConfigureExcel();

        // A second handler over the same path sees the edit, so the save went to the file itself.
        Assert.Equal("Locked", reopened.GetWorksheet(0).Range["B2"].Text);
    }

    [Fact]
    public void TableStylesShareTheBaseAndDifferInAlignment()
    {
        using var handler = OpenSample();

        IStyle[] styles = [handler.GetStyleTableRowCenter(), handler.StyleHeader(), handler.CreateStyleTableRowLeft(), handler.CreateStyleTableRowRight()];

        Assert.Equal([ExcelHAlign.HAlignCenter, ExcelHAlign.HAlignCenter, ExcelHAlign.HAlignLeft, ExcelHAlign.HAlignRight], styles.Select(style => style.HorizontalAlignment));
        Assert.Equal([false, true, false, false], styles.Select(style => style.Font.Bold));
        // Only the header is checked for a colour, by its exact ARGB components.
        Assert.Equal(Syncfusion.Drawing.Color.FromArgb(0, 255, 255, 0), styles[1].Color);
        Assert.All(styles, style =>
        {
            Assert.Equal(("Times New Roman", 12d, true, ExcelVAlign.VAlignCenter), (style.Font.FontName, style.Font.Size, style.WrapText, style.VerticalAlignment));
            Assert.All(Enum.GetValues<ExcelBordersIndex>(), edge => Assert.Equal(ExcelLineStyle.Thin, style.Borders[edge].LineStyle));
        });
        // A second StyleHeader on the same handler throws ArgumentException.
        Assert.Throws<ArgumentException>(() => handler.StyleHeader());
    }
}
