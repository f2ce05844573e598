/*
 * Holds one flag, NonCountable = 1; a value of 0 has no flag set.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("2778e20c-0b33-4cff-bfb0-cfbc9b99fc5f")]
    public enum DirectoryViewCellControllerFlag : int
    {
        DirectoryViewCellControllerFlagNonCountable    = 1
    }
}
