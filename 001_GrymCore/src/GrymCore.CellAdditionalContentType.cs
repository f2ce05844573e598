/*
 * Picks which extra content a cell supplies: HTML for view, print, clipboard or a pin info card,
 * or raw clipboard text, numbered 1 to 5.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("5ecec938-843c-4b5f-be31-e71817aa98d4")]
    public enum CellAdditionalContentType : int
    {
        CellAdditionalContentTypeViewHTML    = 1,
        CellAdditionalContentTypePrintHTML    = 2,
        CellAdditionalContentTypeClipboardHTML    = 3,
        CellAdditionalContentTypeClipboardRawText    = 4,
        CellAdditionalContentTypePinInfoCardHTML    = 5
    }
}
