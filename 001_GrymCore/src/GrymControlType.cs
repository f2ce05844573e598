namespace GrymCore
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Passed to IGrymObjectFactory2.CreateGrymControl. The host's numbering is not in this code base.
    /// </summary>
    [Guid("d6371fa6-bfc7-42eb-80eb-74eeadf51790")]
    public enum GrymControlType : int
    {
        GrymControlListView = 0,
        GRYM_CONTROL_COMBOBOX = 1,
        GrymControlTypeEdit = 2
    }
}
