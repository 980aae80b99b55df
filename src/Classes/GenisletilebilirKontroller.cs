using Telerik.WinControls.UI;

namespace selveLin.Classes
{
    /// <summary>
    /// The program's grid: a RadGridView used with the standard grid API, declared under its own
    /// name so the screens and the column layout helper (GridKolonAyarlari) can ask for it.
    /// </summary>
    public class GenisletilebilirRadGridView : RadGridView
    {
    }

    /// <summary>
    /// The program's page view: a RadPageView used with the standard page view API.
    /// </summary>
    public class GenisletilebilirPageView : RadPageView
    {
    }
}
