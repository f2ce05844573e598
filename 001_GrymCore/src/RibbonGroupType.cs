/*
 * Ribbon group kinds, numbered from 1, so the default value 0 names no member.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("6187D270-9488-4E5B-AF1A-FB00CAC34820")]
    public enum RibbonGroupType
    {
        RibbonGroupTypeSimple = 1,
        RibbonGroupTypeEx = 2,
        RibbonGroupTypeSearch = 3,
    }
}
