// Stand-in for the XRite.UI font enumerations of the host framework (both the old and the new member names are in use).
namespace XRite.UI
{
    public enum EFontSize
    {
        FONT_14,
        FONT_19,
        FONT_31,
        SizeXLarge,
        Size2XLarge
    }

    public enum EFontStyle
    {
        Default,
        REGULAR = Default
    }

    public enum EFontType
    {
        Default,
        NORMAL = Default,
        BLACK,
        NativeColorWidgetUIFont
    }
}
