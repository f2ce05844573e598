// Stand-in for the OLE Automation assembly stdole.dll (IFont, StdFontClass), which the net48
// reference package does not hold and which has no Windows COM server to reach here. It declares
// only the members that GrymCore and the plug-in use; StdFontClass is a plain managed font
// description, so a font handed to the map host stand-in arrives with the values set on it.
namespace stdole
{
    using System.Runtime.InteropServices;

    [Guid("BEF6E002-A874-101A-8BBA-00AA00300CAB"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
    public interface IFont
    {
        string Name { get; set; }
        decimal Size { get; set; }
        bool Bold { get; set; }
    }

    [Guid("0BE35203-8F91-11CE-9DE3-00AA004BB851"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class StdFontClass : IFont
    {
        public string Name { get; set; }
        public decimal Size { get; set; }
        public bool Bold { get; set; }
    }
}
