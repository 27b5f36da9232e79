/*
 * One metadata field: an identifier, its name and its values as text.
 */
namespace GALREVAN.Framework.Entities.Metadata;

public class MetaField
{
    public Guid Id { get; set; }
    public string FieldName { get; set; } = string.Empty;
    public string FieldValues { get; set; } = string.Empty;
}
