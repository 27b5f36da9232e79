/*
 * Copies the workbook named by the first argument into the folder named by the second, under a
 * generated name. It then opens the copy, adds the table styles and a cell comment, saves it, and
 * reads the stored file back to print its size.
 */
using GALREVAN.Excel.Business;
using GALREVAN.Excel.Business.Handler;
using GALREVAN.Excel.Business.Hepler;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

// What a web host's caller does: register, store an upload, style and comment it, save, load it back.
string workbook = args[0], folder = args[1];
new ServiceCollection().RegisterExcelBusinessComponents(new ConfigurationBuilder().Build());

// Per the tests, the suffix is digits followed by eight lowercase hex characters and differs on
// each call.
var name = $"{ExcelHepler.CreateSuffixFileName()}.xlsx";
using (var upload = File.OpenRead(workbook))
using (var handler = new ExcelFileHandler(Path.Combine(folder, name), new FormFile(upload, 0, upload.Length, "file", Path.GetFileName(workbook))))
{
    // GetWorksheet throws InvalidOperationException until this has run.
    handler.DefaultConfigureExcel();
    var sheet = handler.GetWorksheet(0);
    Console.WriteLine($"{sheet.Name}: A1 = {sheet.Range["A1"].Text}");

    handler.StyleHeader();
    handler.GetStyleTableRowCenter();
    handler.CreateStyleTableRowLeft();
    handler.CreateStyleTableRowRight();
    // On a second call the helper reuses the cell's comment.
    sheet.Range["A1"].AddCommentIfNotNull().Text = "Checked";
    handler.SaveFileStream();
}

using var stored = await ExcelHepler.GetFileTemplate(folder, name);
Console.WriteLine($"{name}: {stored.Length} bytes");
