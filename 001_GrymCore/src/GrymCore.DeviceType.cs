/*
 * Kinds of device are a window (0, the default), an overview or a printer.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("248aed24-4877-4601-91d6-625cacc3aabd")]
    public enum DeviceType : int
    {
        DeviceTypeWindow    = 0,
        DeviceTypeOverview    = 1,
        DeviceTypePrinter    = 2
    }
}
