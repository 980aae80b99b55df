using selveLin.Tools;

namespace selveLin.Classes
{
    public partial class DBHelper
    {
        /// <summary>
        /// The older name of lanraVoEnt, still used by the list screens.
        /// </summary>
        public Entities eFinansEnt
        {
            get { return lanraVoEnt; }
            set { lanraVoEnt = value; }
        }
    }
}
