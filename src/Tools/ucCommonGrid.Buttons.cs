/*
 * Exposes one visibility property per entry in the btnIslemler split-button menu and its nested
 * submenus, so a hosting form can trim the operations it offers. Each property stores the value it
 * is given and, only when that value is ElementVisibility.Hidden, removes the matching menu item
 * from its parent's Items collection. Items are taken out of the menu rather than hidden in place,
 * and nothing here adds them back. Top-level entries come out of btnIslemler, while reply and
 * read-status entries come out of the rmiApplicationResponse and rmiOtherIssues submenus.
 */
#region Using Directives

using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.UI;
#endregion

// Resharper disable InconsistentNaming
namespace selveLin.Tools
{
    public partial class ucCommonGrid : UserControl
    {
        #region IslemlerSplitButtonItem
        /// <summary>
        /// The getter returns the stored value rather than reading rmiSendToErp, so it reports what
        /// was last requested, not whether the item is still in the menu.
        /// </summary>
        public ElementVisibility ShowSendToErpSplitButtonItem
        {
            get { return _ShowSendToErpSplitButtonItem; }
            set
            {
                _ShowSendToErpSplitButtonItem = value;

                // Only Hidden triggers removal; Visible and Collapsed are stored but change
                // nothing, so setting Collapsed leaves the ERP entry in the menu.
                if (_ShowSendToErpSplitButtonItem == ElementVisibility.Hidden)
                    btnIslemler.Items.Remove(rmiSendToErp);
            }
        }
        public ElementVisibility ShowIrsaliyedenErpyeAktarSplitButtonItem
        {
            get { return _ShowIrsaliyedenErpyeAktarSplitButtonItem; }
            set
            {
                _ShowIrsaliyedenErpyeAktarSplitButtonItem = value;

                if (_ShowIrsaliyedenErpyeAktarSplitButtonItem == ElementVisibility.Hidden)
                    btnIslemler.Items.Remove(rmiIrsaliyedenErpyeAktar);
            }
        }
        /// <summary>
        /// Hiding this entry removes the whole reply submenu from btnIslemler, taking rmiKabul,
        /// rmiRed, rmiDuzenle and rmiSil with it whatever their own properties say.
        /// </summary>
        public ElementVisibility ShowApplicationResponseSplitButtonItem
        {
            get { return _ShowApplicationResponseSplitButtonItem; }
            set
            {
                _ShowApplicationResponseSplitButtonItem = value;

                if (_ShowApplicationResponseSplitButtonItem == ElementVisibility.Hidden)
                    btnIslemler.Items.Remove(rmiApplicationResponse);
            }
        }
        public ElementVisibility ShowKabulApplicationResponseSplitButtonItem
        {
            get { return _ShowKabulApplicationResponseSplitButtonItem; }
            set
            {
                _ShowKabulApplicationResponseSplitButtonItem = value;

                // Removes from rmiApplicationResponse rather than btnIslemler, so only this one
                // reply option disappears and the submenu keeps its other children.
                if (_ShowKabulApplicationResponseSplitButtonItem == ElementVisibility.Hidden)
                    rmiApplicationResponse.Items.Remove(rmiKabul);
            }
        }
        public ElementVisibility ShowRedApplicationResponseSplitButtonItem
        {
            get { return _ShowRedApplicationResponseSplitButtonItem; }
            set
            {
                _ShowRedApplicationResponseSplitButtonItem = value;

                if (_ShowRedApplicationResponseSplitButtonItem == ElementVisibility.Hidden)
                    rmiApplicationResponse.Items.Remove(rmiRed);
            }
        }
        public ElementVisibility ShowDuzenleApplicationResponseSplitButtonItem
        {
            get { return _ShowDuzenleApplicationResponseSplitButtonItem; }
            set
            {
                _ShowDuzenleApplicationResponseSplitButtonItem = value;

                if (_ShowDuzenleApplicationResponseSplitButtonItem == ElementVisibility.Hidden)
                    rmiApplicationResponse.Items.Remove(rmiDuzenle);
            }
        }
        public ElementVisibility ShowSilApplicationResponseSplitButtonItem
        {
            get { return _ShowSilApplicationResponseSplitButtonItem; }
            set
            {
                _ShowSilApplicationResponseSplitButtonItem = value;

                if (_ShowSilApplicationResponseSplitButtonItem == ElementVisibility.Hidden)
                    rmiApplicationResponse.Items.Remove(rmiSil);
            }
        }
        /// <summary>
        /// Like the Okunmadi property below, this targets a child of rmiOtherIssues, so once that
        /// submenu has been removed from btnIslemler this setting has no visible effect.
        /// </summary>
        public ElementVisibility ShowOkunduSplitButtonItem
        {
            get { return _ShowOkunduSplitButtonItem; }
            set
            {
                _ShowOkunduSplitButtonItem = value;

                if (_ShowOkunduSplitButtonItem == ElementVisibility.Hidden)
                    rmiOtherIssues.Items.Remove(rmiOkundu);
            }
        }
        public ElementVisibility ShowOkunmadiSplitButtonItem
        {
            get { return _ShowOkunmadiSplitButtonItem; }
            set
            {
                _ShowOkunmadiSplitButtonItem = value;

                if (_ShowOkunmadiSplitButtonItem == ElementVisibility.Hidden)
                    rmiOtherIssues.Items.Remove(rmiOkunmadi);
            }
        }
        /// <summary>
        /// Setting Hidden drops the rmiOtherIssues submenu together with rmiOkundu and rmiOkunmadi.
        /// </summary>
        public ElementVisibility ShowDigerIslemlerSplitButtonItem
        {
            get { return _ShowDigerIslemlerSplitButtonItem; }
            set
            {
                _ShowDigerIslemlerSplitButtonItem = value;

                if (_ShowDigerIslemlerSplitButtonItem == ElementVisibility.Hidden)
                    btnIslemler.Items.Remove(rmiOtherIssues);
            }
        }
        /// <summary>
        /// Removes the cancel entry directly from the top level of btnIslemler; the other top-level
        /// entries stay where they are.
        /// </summary>
        public ElementVisibility ShowCancelDocumentSplitButtonItem
        {
            get { return _ShowCancelDocumentSplitButtonItem; }
            set
            {
                _ShowCancelDocumentSplitButtonItem = value;

                if (_ShowCancelDocumentSplitButtonItem == ElementVisibility.Hidden)
                    btnIslemler.Items.Remove(rmiCancelDocument);
            }
        }
        /// <summary>
        /// The archive pair are separate top-level items; hiding one leaves the other in
        /// btnIslemler.
        /// </summary>
        public ElementVisibility ShowSendToArchiveSplitButtonItem
        {
            get { return _ShowSendToArchiveSplitButtonItem; }
            set
            {
                _ShowSendToArchiveSplitButtonItem = value;

                if (_ShowSendToArchiveSplitButtonItem == ElementVisibility.Hidden)
                    btnIslemler.Items.Remove(rmiSendToArchive);
            }
        }
        public ElementVisibility ShowRemoveFromArchiveSplitButtonItem
        {
            get { return _ShowRemoveFromArchiveSplitButtonItem; }
            set
            {
                _ShowRemoveFromArchiveSplitButtonItem = value;

                // Removal is one-way: setting Visible afterwards only updates the stored value and
                // does not put rmiRemoveFromArchive back into the menu.
                if (_ShowRemoveFromArchiveSplitButtonItem == ElementVisibility.Hidden)
                    btnIslemler.Items.Remove(rmiRemoveFromArchive);
            }
        }
        #endregion
    }
}
