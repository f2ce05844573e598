namespace GrymCore
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Returned boxed from IPropertySet.get_Property("Grym.ButtonStyle"). The host's numbering is not in
    /// this code base; GrymControlStyleButton and GrymControlStyleCheckBox alias the Cts values.
    /// </summary>
    [Guid("bb946974-b993-4755-90f5-8e1348df99cb")]
    public enum GrymControlStyle : int
    {
        CtsCommandAction = 0,
        CtsCommandState = 1,
        GrymControlStyleButton = 0,
        GrymControlStyleCheckBox = 1
    }
}
