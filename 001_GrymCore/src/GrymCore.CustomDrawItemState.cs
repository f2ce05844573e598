/*
 * The bit values 1, 2 and 4 let states combine, for example Selected | Focused = 6; a value of 0
 * has none set.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("e69d9c45-69f3-4c59-8de8-d08b7048745b")]
    public enum CustomDrawItemState : int
    {
        CustomDrawItemStateDisabled    = 1,
        CustomDrawItemStateSelected    = 2,
        CustomDrawItemStateFocused    = 4
    }
}
