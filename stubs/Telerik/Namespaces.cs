// Stand-in for Telerik UI for WinForms: namespaces that selveLin names only in using lines. C# needs
// a type in a namespace for the using line to resolve, so each holds one internal marker type.

namespace Telerik.Data
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.Localization
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.Layouts
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.XmlSerialization
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.RadTabStrip
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.RadMessageBoxLocalizationStrings
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.UI.Localization
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.UI.FileDialog
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.UI.Dock
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.UI.Cells
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.UI.Editors
{
    internal static class NamespaceMarker
    {
    }
}

namespace TelerikData
{
    internal static class NamespaceMarker
    {
    }
}
