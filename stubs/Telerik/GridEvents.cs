// Stand-in for Telerik UI for WinForms: the event arguments and handlers of RadGridView, with the
// members selveLin's handlers read. Written from selveLin's callers only.
using System;
using System.ComponentModel;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    public class GridViewCellEventArgsBase : EventArgs
    {
        public GridViewCellEventArgsBase(GridViewRowInfo row, GridViewDataColumn column)
        {
            Row = row;
            Column = column;
        }

        public GridViewRowInfo Row { get; }

        public GridViewDataColumn Column { get; }

        /// <summary>Index of the row in its template; -1 for the header and filtering rows.</summary>
        public int RowIndex => Row == null || !(Row is GridViewDataRowInfo) ? -1 : Row.Index;

        public object Value => Row != null && Column != null ? Row.Cells[Column.Index].Value : null;
    }

    public class GridViewCellEventArgs : GridViewCellEventArgsBase
    {
        public GridViewCellEventArgs(GridViewRowInfo row, GridViewDataColumn column, IInputEditor editor)
            : base(row, column)
        {
            ActiveEditor = editor;
        }

        public IInputEditor ActiveEditor { get; }
    }

    public delegate void GridViewCellEventHandler(object sender, GridViewCellEventArgs e);

    public delegate void CommandCellClickEventHandler(object sender, GridViewCellEventArgs e);

    public class GridViewCellCancelEventArgs : GridViewCellEventArgsBase
    {
        public GridViewCellCancelEventArgs(GridViewRowInfo row, GridViewDataColumn column, IInputEditor editor)
            : base(row, column)
        {
            ActiveEditor = editor;
        }

        public IInputEditor ActiveEditor { get; }

        public bool Cancel { get; set; }
    }

    public delegate void GridViewCellCancelEventHandler(object sender, GridViewCellCancelEventArgs e);

    public class CellFormattingEventArgs : GridViewCellEventArgsBase
    {
        public CellFormattingEventArgs(GridCellElement cellElement)
            : base(cellElement.RowInfo, cellElement.ColumnInfo)
        {
            CellElement = cellElement;
        }

        public GridCellElement CellElement { get; }
    }

    public delegate void CellFormattingEventHandler(object sender, CellFormattingEventArgs e);

    public class ValueChangingEventArgs : CancelEventArgs
    {
        public ValueChangingEventArgs(object newValue)
        {
            NewValue = newValue;
        }

        public object NewValue { get; set; }
    }

    public delegate void ValueChangingEventHandler(object sender, ValueChangingEventArgs e);

    public class ContextMenuOpeningEventArgs : CancelEventArgs
    {
        public ContextMenuOpeningEventArgs(IContextMenuProvider provider, RadDropDownMenu contextMenu)
        {
            ContextMenuProvider = provider;
            ContextMenu = contextMenu;
        }

        public IContextMenuProvider ContextMenuProvider { get; }

        public RadDropDownMenu ContextMenu { get; set; }
    }

    public delegate void ContextMenuOpeningEventHandler(object sender, ContextMenuOpeningEventArgs e);

    /// <summary>Element that can open a context menu (the grid's cell elements).</summary>
    public interface IContextMenuProvider
    {
    }

    /// <summary>
    /// Carries only the template. Telerik's version also gives the change's Action and its new and
    /// old items, which this stub leaves out.
    /// </summary>
    public class GridViewCollectionChangedEventArgs : EventArgs
    {
        public GridViewCollectionChangedEventArgs(GridViewTemplate template)
        {
            GridViewTemplate = template;
        }

        public GridViewTemplate GridViewTemplate { get; }
    }

    public delegate void GridViewCollectionChangedEventHandler(object sender, GridViewCollectionChangedEventArgs e);
}
