// Stand-in for Telerik UI for WinForms: the grid export namespace (Telerik.WinControls.UI.Export).
// selveLin only names it in using directives and calls none of its exporters, so it holds no
// public type; the internal marker below makes the namespace exist in the assembly.
namespace Telerik.WinControls.UI.Export
{
    internal static class ExportNamespace
    {
    }
}
