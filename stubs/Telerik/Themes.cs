// Stand-in for Telerik UI for WinForms: theme components. A theme here only carries its name;
// controls keep the name in ThemeName and draw with the plain Windows Forms look.
using System.ComponentModel;

namespace Telerik.WinControls
{
    public abstract class RadThemeComponentBase : Component
    {
        public abstract string ThemeName { get; }
    }

    public class RadThemeManager : Component
    {
    }
}

namespace Telerik.WinControls.Themes
{
    public class Office2010SilverTheme : RadThemeComponentBase
    {
        public override string ThemeName => "Office2010Silver";
    }

    public class AquaTheme : RadThemeComponentBase
    {
        public override string ThemeName => "Aqua";
    }
}
