/*
 * A field name with its values and their display texts, all kept as strings.
 */
namespace GALREVAN.Framework.Entities.Metadata;

public class MetadataValue
{
    public string FieldName { get; set; } = string.Empty;
    public string FieldValueTexts { get; set; } = string.Empty;
    public string FieldValues { get; set; } = string.Empty;
}
