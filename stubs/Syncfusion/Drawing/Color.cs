// Replacement for Syncfusion.Drawing.Color, which is not served here: an ARGB colour.
namespace Syncfusion.Drawing;

public readonly record struct Color(int A, int R, int G, int B)
{
    public static Color FromArgb(int alpha, int red, int green, int blue) => new(alpha, red, green, blue);
}
