/*
 * Lists the two view modes of a frame, numbered from 1 rather than 0.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("ba205ac7-3f8d-436b-bb61-c4d0f1f05e34")]
    public enum BaseFrameViewMode : int
    {
        BaseFrameViewModeStandard    = 1,
        BaseFrameViewModePrintPreview    = 2
    }
}
