/*
 * Stateless helpers for spreadsheet import and export. They turn stored codes, metadata lists and
 * dates into display text, parse day-first date strings back, read dictionary values as strings or
 * Guids, and build unique file-name suffixes. Missing input mostly yields an empty string rather
 * than null. GetFileTemplate opens a template through ExcelFileHandler, loads it as an Xlsx
 * workbook, and returns a rewound in-memory copy before disposing the handler.
 */
using GALREVAN.Excel.Business.Handler;
using GALREVAN.Framework.Entities.Metadata;
using Syncfusion.XlsIO;

namespace GALREVAN.Excel.Business.Hepler;

public static class ExcelHepler
{
    public static string GetGender(int? value)
    {
        if (!value.HasValue) return string.Empty;
        // Only codes 1, 0 and 2 have labels; any other code, such as 3, gives an empty string.
        return value switch
        {
            1 => "Nam",
            0 => "Nữ",
            2 => "Khác",
            _ => string.Empty
        };
    }

    public static string GetFieldValueTexts(this List<MetadataValue> metadataValues, string fieldName)
    {
        if (metadataValues == null) return string.Empty;

        // The first entry with that exact, case-sensitive field name wins when names repeat.
        var field = metadataValues.FirstOrDefault(x => x.FieldName == fieldName);

        if (field != null) return field.FieldValueTexts;

        return string.Empty;
    }


    public static string GetFieldValue(this List<MetadataValue> metadataValues, string fieldName)
    {
        if (metadataValues == null) return string.Empty;

        var field = metadataValues.FirstOrDefault(x => x.FieldName == fieldName);

        // Same lookup as GetFieldValueTexts, but returns the raw FieldValues instead of the text
        // form.
        if (field != null) return field.FieldValues;

        return string.Empty;
    }

    public static string FormatDate(this DateTime? dateTime, string format = "dd/MM/yyyy")
    {
        if (dateTime.HasValue)
        {
            return dateTime.Value.ToString(format);
        }
        else
        {
            return string.Empty;
        }
    }

    public static DateTime? ConvertStringToDate(string dateString)
    {
        if(string.IsNullOrEmpty(dateString)) return null;

        // Reversing the slash-separated parts turns dd/MM/yyyy into yyyy-MM-dd before parsing.
        // Text without slashes is parsed as is, and unparseable text gives null.
        if (DateTime.TryParse(string.Join('-', dateString.Split('/').Reverse()), out DateTime date))
        {
            return date;
        }

        return null;
    }

    public static IRichTextString AddCommentIfNotNull(this IRange range)
    {
        if (range.Comment != null)
        {
            range.Comment.Remove();
        }

        // Any existing comment is removed first, so the caller always fills a fresh comment's rich
        // text.
        return range.AddComment().RichText;
    }

    public static string CreateSuffixFileName()
    {
        // Local-time ticks followed by eight characters of a new Guid, so two calls in the same
        // tick still differ.
        string guid = Guid.NewGuid().ToString().Substring(0, 8);
        long ticks = DateTime.Now.Ticks;

        return $"{ticks}{guid}";
    }

    public static MetaField BuildMetadataStatus(string value)
    {
        return new MetaField { Id = Guid.NewGuid(), FieldName = "CardStatus", FieldValues = value };
    }

    public static string TryGetValue(this Dictionary<string, object> data, string key)
    {
        if (data.TryGetValue(key, out var value))
        {
            return value?.ToString() ?? string.Empty;
        }
        
        return string.Empty;
    }

    public static Guid TryConvertToGuid(this Dictionary<string, object> data, string key)
    {
        Guid value = default;
        // A missing key, an empty value or text that does not parse leaves Guid.Empty.
        if(String.IsNullOrEmpty(data.TryGetValue(key))) return value;
        else _ = Guid.TryParse(data.TryGetValue(key), out value);
        return value;
    }

    public static string AppendString(List<string>? values)
    {
        string text = string.Empty;
        int count = 0;

        // Null and empty entries are skipped and add no separator, so ["a", "", "b"] gives "a |
        // b".
        for (int i = 0; i < values.Count; i++)
        {
            if (!string.IsNullOrEmpty(values[i]))
            {
                if (count == 0)
                {
                    text += values[i];
                }
                else if (count > 0)
                {
                    text += " | " + values[i];
                }

                count++;
            }
        }

        return text;
    }

    public static bool IsImageFile(string fileName)
    {
        string extension = Path.GetExtension(fileName);
        // GetExtension keeps the dot, and the match ignores case, so "X.JPG" passes and ".gif"
        // does not.
        return extension.Equals(".png", StringComparison.OrdinalIgnoreCase) ||
               extension.Equals(".jpeg", StringComparison.OrdinalIgnoreCase) ||
               extension.Equals(".jpg", StringComparison.OrdinalIgnoreCase);
    }

    public static async Task<MemoryStream> GetFileTemplate(string foderPatch, string templateExcel)
    {
        ExcelFileHandler? handler = null;

        try
        {
            string originalPath = Path.Combine(foderPatch, templateExcel);
            handler = new(originalPath, FileMode.Open);
            handler.DefaultConfigureExcel();
            return await Task.FromResult(handler.SaveMemoryStream());
        }
        catch (Exception ex)
        {
            // Any failure, such as a missing template, is rethrown as ArgumentException with the
            // original as inner exception, and the finally block still disposes the handler.
            throw new ArgumentException(ex.Message, ex);
        }
        finally
        {
            handler?.Dispose();
        }
    }
}
