/*
 * Styles are numbered from 0, so default(ComboBoxStyle) is DropDown.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("0d1796d8-f0e3-4f2f-a28c-54fea3abb7da")]
    public enum ComboBoxStyle : int
    {
        ComboBoxStyleDropDown    = 0,
        ComboBoxStyleDropDownList    = 1
    }
}
