/*
 * Four checkbox states, numbered 0 to 3 with None first.
 */
namespace GrymPluginsLantania
{
    public enum CheckBoxState
    {
        None = 0,
        Unchecked = 1,
        Checked = 2,
        Indeterminate = 3
    }
}
