using System;

namespace DesktopClient
{
    /// <summary>
    /// The corners FormBase.DrawRoundedRectangle and DrawRoundedBorder round; one bit each, so
    /// corners combine into one value.
    /// </summary>
    [Flags]
    public enum RoundedCorners
    {
        TopLeft = 0x1,
        TopRight = 0x2,
        BottomLeft = 0x4,
        BottomRight = 0x8
    }
}
