/*
 * Mouse button codes passed to ITool's mouse handlers; MouseButtonNone is 0, so a default value
 * means no button.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("2DD7826D-1A23-4F64-AB69-D89F1C1FC307")]
    public enum MouseButton
    {
        MouseButtonNone = 0,
        MouseButtonLeft = 1,
        MouseButtonRight = 2,
        MouseButtonMiddle = 3,
    }
}
