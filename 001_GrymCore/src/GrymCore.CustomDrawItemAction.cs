/*
 * The values are powers of two, so actions can be combined; for example, Select | Focus is 6.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("08305bea-b4dd-4e47-b1da-9f336a3503a1")]
    public enum CustomDrawItemAction : int
    {
        CustomDrawItemActionDrawEntire    = 1,
        CustomDrawItemActionSelect    = 2,
        CustomDrawItemActionFocus    = 4
    }
}
