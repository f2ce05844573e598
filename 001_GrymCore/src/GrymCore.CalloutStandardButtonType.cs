/*
 * Selects which predefined button AddStandardButton puts on a callout; values start at 1.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("77f71bfe-e2f1-4f58-9edd-db9cdacccc55")]
    public enum CalloutStandardButtonType : int
    {
        CalloutStandardButtonTypeClose    = 1,
        CalloutStandardButtonTypeLock    = 2
    }
}
