/*
 * Plain enums with explicit values starting at zero; a default-initialized variable of each type
 * equals its zero member, such as Name, Small, None or Off.
 */
namespace Downloader
{
    internal enum ColumnKind
    {
        Name = 0,
        Size = 1,
        Date = 2,
        Author = 3,
        Title = 4,
        Pages = 5,
        Type = 6,
        Tags = 7,
    }

    public enum SizeMode
    {
        Small = 0,
        Medium = 1,
        Large = 2,
        Compact = 3,
        Custom = 4,
    }
}

namespace App.Exporting.Panels
{
    public enum StatusLevel
    {
        None = 0,
        Low = 1,
        Normal = 2,
        High = 3,
        Critical = 4,
    }
}

namespace App.Forms.Pickers
{
    public enum ToggleState
    {
        Off = 0,
        On = 1,
    }
}
