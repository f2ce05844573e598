using System;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
namespace Dataset
{
    public delegate void ShowErrorMessageMethod(string Message);
    /// <summary>
    /// Interface for Selective Object support
    /// </summary>
    public interface iSelectedObject
    {
        /// <summary>
        /// Returns the selection as the base BObject type, so callers cast it to the concrete type.
        /// </summary>
        BObject GetSelected();
    }
}
