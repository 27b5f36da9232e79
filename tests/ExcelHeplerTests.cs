/*
 * Tests the helper extensions: cell comments, lookups in metadata lists and dictionaries, and
 * sheet formatting. Most checks pair a normal value with an empty, null or unparsable one.
 */
using ClosedXML.Excel;
using GALREVAN.Excel.Business.Hepler;
using GALREVAN.Framework.Entities.Metadata;

namespace GALREVAN.Excel.Business.Tests;

public class ExcelHeplerTests
{
    [Fact]
    public void CommentAddedTwiceLeavesOneWithTheSecondText()
    {
        using var handler = ExcelFileHandlerTests.OpenSample();
        var cell = handler.GetWorksheet(0).Range["A1"];

        cell.AddCommentIfNotNull().Text = "first";
        cell.AddCommentIfNotNull().Text = "second";

        // Reads the saved bytes with ClosedXML and expects exactly one commented cell, holding the
        // second text.
        var sheet = new XLWorkbook(handler.SaveMemoryStream()).Worksheet(1);
        Assert.Equal("second", Assert.Single(sheet.CellsUsed(XLCellsUsedOptions.All, cell => cell.HasComment)).GetComment().Text);
    }

    [Fact]
    public void MetadataFieldsMatchTheExactName()
    {
        List<MetadataValue> values = [new() { FieldName = "Status", FieldValues = "1", FieldValueTexts = "Active" }];

        Assert.Equal(("Active", "1"), (values.GetFieldValueTexts("Status"), values.GetFieldValue("Status")));
        // Names match case-sensitively, and a miss gives empty strings.
        Assert.Equal(("", ""), (values.GetFieldValueTexts("status"), values.GetFieldValue("Other")));
        // A null list also gives empty strings instead of throwing.
        Assert.Equal(("", ""), (((List<MetadataValue>)null!).GetFieldValueTexts("Status"), ((List<MetadataValue>)null!).GetFieldValue("Status")));

        var status = ExcelHepler.BuildMetadataStatus("2");
        Assert.Equal(("CardStatus", "2"), (status.FieldName, status.FieldValues));
        Assert.NotEqual(Guid.Empty, status.Id);
    }

    [Fact]
    public void DictionaryValuesAndGuids()
    {
        var id = Guid.NewGuid();
        var data = new Dictionary<string, object> { ["Id"] = id.ToString(), ["Empty"] = "", ["Bad"] = "not a guid" };

        // A missing key gives an empty string.
        Assert.Equal(("not a guid", ""), (data.TryGetValue("Bad"), data.TryGetValue("Missing")));
        Assert.Equal(id, data.TryConvertToGuid("Id"));
        // Empty, missing and unparsable values all become Guid.Empty.
        Assert.All(["Empty", "Missing", "Bad"], key => Assert.Equal(Guid.Empty, data.TryConvertToGuid(key)));
    }

    [Fact]
    public void ValuesAreFormattedForTheSheets()
    {
        // Codes 1, 0 and 2 have labels; any other code, or null, gives an empty string.
        Assert.Equal(["Nam", "Nữ", "Khác", "", ""], new int?[] { 1, 0, 2, 3, null }.Select(ExcelHepler.GetGender));
        // Dates are written day/month/year, and null gives an empty string.
        Assert.Equal(("25/12/2023", ""), (((DateTime?)new DateTime(2023, 12, 25)).FormatDate(), ((DateTime?)null).FormatDate()));
        Assert.Equal(new DateTime(2023, 12, 25), ExcelHepler.ConvertStringToDate("25/12/2023"));
        Assert.Null(ExcelHepler.ConvertStringToDate(""));
        // Empty or impossible dates give null instead of throwing.
        Assert.Null(ExcelHepler.ConvertStringToDate("32/13/2023"));
        // Empty and null parts are dropped, and the rest are joined with " | ".
        Assert.Equal("a | b", ExcelHepler.AppendString(["a", "", null!, "b"]));
        // Image extensions match regardless of case.
        Assert.Equal([true, true, false], new[] { "photo.PNG", "photo.jpeg", "book.xlsx" }.Select(ExcelHepler.IsImageFile));
        Assert.Matches("^[0-9]+[0-9a-f]{8}$", ExcelHepler.CreateSuffixFileName());
        Assert.NotEqual(ExcelHepler.CreateSuffixFileName(), ExcelHepler.CreateSuffixFileName());
    }
}
