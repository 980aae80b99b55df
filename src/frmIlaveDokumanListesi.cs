/*
 * Shows a modal list of extra documents parsed from one delimited string, lets the user add, edit
 * and delete entries through a child dialog, and hands the result back as a DataTable. The
 * constructor builds the controls, wires the event handlers, then parses the input into a table
 * bound to the grid. Add, edit and delete all work on that bound table, using a hidden Id column
 * as the row key. When the user confirms, the table is placed in the public data field, so callers
 * read it after ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using selveLin.Classes;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using selveLin.Properties;

namespace selveLin
{
   public class frmIlaveDokumanListesi : RadForm
    {
        /// <summary>
        /// Assigned only by the OK handler, so it stays null when the dialog is cancelled or closed
        /// another way.
        /// </summary>
        public DataTable data;
        private Telerik.WinControls.RootRadElement object_8794e52e_00cf_408c_a8f8_bb4adeee2a04;
        private Telerik.WinControls.RootRadElement object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1;
        private GenisletilebilirRadGridView gvListe;
        private RadPanel pnlYeniDokuman;
        private RadButton btnYeniDokuman;
        private System.Windows.Forms.Panel pnlButton;
        public RadButton btnOk;
        private RadSeparator radSeparator1;
        public RadButton btnCancel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because the next two calls use the controls it
        /// creates. The argument holds records separated by '|' with fields separated by '#'; null
        /// would throw at Split.
        /// </summary>
        public frmIlaveDokumanListesi(string ilaveDokuman)
        {
            InitializeComponent();
            EventleriOlustur();
            FormuHazirla(ilaveDokuman);

            this.ThemeName = Ayarlar.SilverTheme;
            pnlYeniDokuman.ThemeName = Ayarlar.SilverTheme;
            gvListe.ThemeName = Ayarlar.SilverTheme;
            // Only direct RadButton children of the top panel are visited here.
            foreach (object item in pnlYeniDokuman.Controls)
            {
                RadButton radButton = item as RadButton;
                if (radButton != null)
                {
                    radButton.ThemeName = Ayarlar.SilverTheme;
                }
            }
        }

        private void EventleriOlustur()
        {
            this.btnYeniDokuman.ButtonElement.ShowBorder = false;
            this.btnOk.ButtonElement.ShowBorder = false;
            this.btnCancel.ButtonElement.ShowBorder = false;
            // The leave colour equals the designer BackColor of all three buttons, so MouseLeave
            // restores their starting look.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);

            this.btnYeniDokuman.MouseMove += (s, e) => { btnYeniDokuman.BackColor = move; btnYeniDokuman.Cursor = Cursors.Hand; };
            this.btnOk.MouseMove += (s, e) => { btnOk.BackColor = move; btnOk.Cursor = Cursors.Hand; };
            this.btnCancel.MouseMove += (s, e) => { btnCancel.BackColor = move; btnCancel.Cursor = Cursors.Hand; };
             
            this.btnYeniDokuman.MouseLeave += (s, e) => { btnYeniDokuman.BackColor = leave; };
            this.btnOk.MouseLeave += (s, e) => { btnOk.BackColor = leave; };
            this.btnCancel.MouseLeave += (s, e) => { btnCancel.BackColor = leave; };

            this.btnYeniDokuman.Click += (s, e) =>
            {
                // Zero ids, a null date and empty strings are passed for a new entry; a row is
                // added only on an OK result.
                frmIlaveDokuman frm = new frmIlaveDokuman(0, 0, null, "", "");
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    DataTable dataTable = gvListe.DataSource as DataTable;
                    DataRow dataRow = dataTable.NewRow();
                    // The new Id is one more than the largest existing Id, so it stays unique
                    // after deletions: Ids 1, 2 and 4 give 5, and an empty grid starts at 1.
                    dataRow["Id"] = gvListe.Rows.Count == 0 ? 1 : gvListe.Rows.Max(x => (int)x.Cells["Id"].Value) + 1;
                    dataRow["BelgeNo"] = frm.belgeNo;
                    dataRow["BelgeTarihi"] = frm.belgeTarihi;
                    dataRow["BelgeTipi"] = frm.belgeTipi;
                    dataRow["BelgeYolu"] = frm.belgeYolu;
                    dataTable.Rows.Add(dataRow);
                }
                frm.Dispose();
                // Re-fitting after each add lets best-fit account for the new row, then reapplies
                // the fixed widths.
                ArrangeColumnWidth();
            };

            // Command cells show only an image; the column name chooses the Edit or Delete icon
            // and tooltip.
            this.gvListe.ViewCellFormatting += new CellFormattingEventHandler((s, e) =>
            {
                if (e.CellElement is GridCommandCellElement)
                {
                    (e.CellElement as GridCommandCellElement).CommandButton.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;

                    if (e.CellElement.ColumnInfo.Name == "EditColumn")
                    {
                        (e.CellElement as GridCommandCellElement).CommandButton.Image = Resources.Edit;
                        (e.CellElement as GridCommandCellElement).CommandButton.ToolTipText = "Düzenlee";
                    }
                    if (e.CellElement.ColumnInfo.Name == "DeleteColumn")
                    {
                        (e.CellElement as GridCommandCellElement).CommandButton.Image = Resources.Delete;
                        (e.CellElement as GridCommandCellElement).CommandButton.ToolTipText = "Sill";
                    }
                }
            });

            this.gvListe.CommandCellClick += new CommandCellClickEventHandler((s, e) =>
            {
                // The target row is identified by the Id of the first selected row, and it is
                // looked up again by that Id below.
                int belgeId = Convert.ToInt32(gvListe.SelectedRows[0].Cells["Id"].Value);

                GridCommandCellElement commandCell = (GridCommandCellElement)s;
                if (commandCell.ColumnInfo.Name == "EditColumn") 
                {
                    // The casts need an int BelgeNo and a non-null BelgeTarihi; a row parsed
                    // without a date holds DBNull, and the DateTime cast throws.
                    frmIlaveDokuman frm = new frmIlaveDokuman(
                        belgeId,
                        (int)gvListe.SelectedRows[0].Cells["BelgeNo"].Value,
                        (DateTime)gvListe.SelectedRows[0].Cells["BelgeTarihi"].Value,
                        gvListe.SelectedRows[0].Cells["BelgeTipi"].Value.ToString(),
                        gvListe.SelectedRows[0].Cells["BelgeYolu"].Value.ToString());

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // The row is found by Id rather than by position, so it still matches
                        // after sorting or filtering.
                        var selected = gvListe.Rows.FirstOrDefault(x => (int)x.Cells["Id"].Value == belgeId);
                        selected.Cells["BelgeNo"].Value = frm.belgeNo;
                        selected.Cells["BelgeTarihi"].Value = frm.belgeTarihi;
                        selected.Cells["BelgeTipi"].Value = frm.belgeTipi;
                        selected.Cells["BelgeYolu"].Value = frm.belgeYolu;
                    }
                    frm.Dispose();
                }
                else if (commandCell.ColumnInfo.Name == "DeleteColumn") 
                {
                    // Only a Yes answer removes the row; the prompt names the document by its
                    // BelgeNo.
                    if(MessageBox.Show(gvListe.SelectedRows[0].Cells["BelgeNo"].Value + " nolu döküman silinecek, emin misiniz?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        var selected = gvListe.Rows.FirstOrDefault(x => (int)x.Cells["Id"].Value == belgeId);
                        gvListe.Rows.Remove(selected);
                    }
                }
                ArrangeColumnWidth();
            });

            // Runs only when RowIndex is -1 and the column is a date column, and sets the active
            // date editor to short format to match the {0:d} display.
            this.gvListe.CellEditorInitialized += new GridViewCellEventHandler((s, e) => 
            {
                if (e.RowIndex == -1 && e.Column.GetType() == typeof(GridViewDateTimeColumn))
                {
                    RadDateTimeEditor dtEditor = gvListe.ActiveEditor as RadDateTimeEditor;

                    if (dtEditor != null)
                    {
                        RadDateTimeEditorElement editorElement = dtEditor.EditorElement as RadDateTimeEditorElement;
                        if (editorElement != null)
                        {
                            // Setting the format of the date string
                            editorElement.Format = DateTimePickerFormat.Short;
                        }
                    }
                }
            });

            this.btnOk.Click += new EventHandler((s, e) =>
            {
                // An empty list is refused; DialogResult is not set, so the dialog stays open.
                if (gvListe.Rows.Count == 0)
                {
                    MessageBox.Show("Döküman girmeniz gerekmektedir!");
                    return;
                }

                // data is set before DialogResult, so it is ready by the time ShowDialog returns
                // OK.
                data = gvListe.DataSource as DataTable;
                this.DialogResult = DialogResult.OK;
            });
        }

        /// <summary>
        /// Parses the input into rows with ascending Ids. For example, "3||4" yields two rows with
        /// Ids 1 and 2 and BelgeNo 3 and 4, because the empty segment is skipped; their other
        /// fields are DBNull.
        /// </summary>
        private void FormuHazirla(string ilaveDokuman)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("BelgeNo", typeof(int));
            dt.Columns.Add("BelgeTarihi", typeof(DateTime));
            dt.Columns.Add("BelgeTipi", typeof(string));
            dt.Columns.Add("BelgeYolu", typeof(string));

            int id = 1;
            foreach (string doc in ilaveDokuman.Split('|'))
            {
                if (!string.IsNullOrEmpty(doc))
                {
                    string[] columnData = doc.Split('#');
                    DataRow dataRow = dt.NewRow();
                    dataRow["Id"] = id;                                           
                    // A string is stored in an int column, and DataRow converts it on assignment,
                    // so non-numeric text throws. The date field on the next line is converted in
                    // the same way.
                    dataRow["BelgeNo"] = columnData.FirstOrDefault();
                    // The cast to object lets ?? mix a string with DBNull, so missing trailing
                    // fields become DBNull.
                    dataRow["BelgeTarihi"] = (object)columnData.Skip(1).FirstOrDefault() ?? DBNull.Value;
                    dataRow["BelgeTipi"] = (object)columnData.Skip(2).FirstOrDefault() ?? DBNull.Value;
                    dataRow["BelgeYolu"] = (object)columnData.Skip(3).FirstOrDefault() ?? DBNull.Value;
                    dt.Rows.Add(dataRow);
                    id++;
                }
            }

            gvListe.DataSource = dt;

            // Id is hidden but stays the key for edit, delete and new-Id calculation.
            gvListe.Columns["Id"].IsVisible = false;
            gvListe.Columns["BelgeNo"].HeaderText = "Belge No";
            gvListe.Columns["BelgeTarihi"].HeaderText = "Belge Tarihi";
            gvListe.Columns["BelgeTarihi"].FormatString = "{0:d}";
            gvListe.Columns["BelgeTipi"].HeaderText = "Belge Tipi";
            gvListe.Columns["BelgeYolu"].HeaderText = "Belge Yolu";

            // Data columns are read-only, so values change only through the edit dialog. This loop
            // runs before the command columns are added.
            foreach (var item in gvListe.Columns)
            {
                item.ReadOnly = true;
            }

            GridViewCommandColumn editColumn = new GridViewCommandColumn();
            editColumn.Name = "EditColumn";
            editColumn.HeaderText = "Düzenle";
            editColumn.ImageAlignment = ContentAlignment.MiddleCenter;
            this.gvListe.Columns.Add(editColumn);

            GridViewCommandColumn deleteColumn = new GridViewCommandColumn();
            deleteColumn.Name = "DeleteColumn";
            deleteColumn.HeaderText = "Sil";
            deleteColumn.ImageAlignment = ContentAlignment.MiddleCenter;
            this.gvListe.Columns.Add(deleteColumn);

            ArrangeColumnWidth();
        }

        /// <summary>
        /// Best-fits every column and then overrides three widths. EditColumn and DeleteColumn must
        /// already exist, so this method can only run after FormuHazirla adds them.
        /// </summary>
        private void ArrangeColumnWidth()
        {
            this.gvListe.MasterTemplate.BestFitColumns();
            this.gvListe.Columns["BelgeYolu"].Width = 250;
            this.gvListe.Columns["EditColumn"].Width = 80;
            this.gvListe.Columns["DeleteColumn"].Width = 80;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnCancel carries DialogResult.Cancel, so it closes the dialog without setting data.
        /// btnOk has no DialogResult and relies on its Click handler instead.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04 = new Telerik.WinControls.RootRadElement();
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1 = new Telerik.WinControls.RootRadElement();
            this.gvListe = new selveLin.Classes.GenisletilebilirRadGridView();
            this.pnlYeniDokuman = new Telerik.WinControls.UI.RadPanel();
            this.btnYeniDokuman = new Telerik.WinControls.UI.RadButton();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            this.radSeparator1 = new Telerik.WinControls.UI.RadSeparator();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlYeniDokuman)).BeginInit();
            this.pnlYeniDokuman.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnYeniDokuman)).BeginInit();
            this.pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // object_8794e52e_00cf_408c_a8f8_bb4adeee2a04
            // 
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04.Name = "object_8794e52e_00cf_408c_a8f8_bb4adeee2a04";
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04.StretchHorizontally = true;
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04.StretchVertically = true;
            // 
            // object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1
            // 
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1.Name = "object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1";
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1.StretchHorizontally = true;
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1.StretchVertically = true;
            // 
            // gvListe
            // 
            this.gvListe.AutoGenerateHierarchy = true;
            this.gvListe.AutoScroll = true;
            this.gvListe.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
            this.gvListe.Cursor = System.Windows.Forms.Cursors.Default;
            this.gvListe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvListe.EnterKeyMode = Telerik.WinControls.UI.RadGridViewEnterKeyMode.EnterMovesToNextRow;
            this.gvListe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gvListe.ForeColor = System.Drawing.Color.Black;
            this.gvListe.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gvListe.Location = new System.Drawing.Point(0, 53);
            // 
            // 
            // 
            this.gvListe.MasterTemplate.AllowAddNewRow = false;
            this.gvListe.MasterTemplate.AllowCellContextMenu = false;
            this.gvListe.MasterTemplate.AllowDeleteRow = false;
            this.gvListe.MasterTemplate.ClipboardCopyMode = Telerik.WinControls.UI.GridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.gvListe.MasterTemplate.EnableFiltering = true;
            this.gvListe.MasterTemplate.EnableGrouping = false;
            this.gvListe.MasterTemplate.MultiSelect = true;
            this.gvListe.MasterTemplate.ShowGroupedColumns = true;
            this.gvListe.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvListe.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gvListe.Name = "gvListe";
            this.gvListe.ShowCellErrors = false;
            this.gvListe.ShowRowErrors = false;
            this.gvListe.Size = new System.Drawing.Size(652, 371);
            this.gvListe.TabIndex = 21;
            this.gvListe.ThemeName = "ControlDefault";
            this.gvListe.UseCompatibleTextRendering = false;
            // 
            // pnlYeniDokuman
            // 
            this.pnlYeniDokuman.Controls.Add(this.btnYeniDokuman);
            this.pnlYeniDokuman.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlYeniDokuman.Location = new System.Drawing.Point(0, 0);
            this.pnlYeniDokuman.Name = "pnlYeniDokuman";
            this.pnlYeniDokuman.Size = new System.Drawing.Size(652, 53);
            this.pnlYeniDokuman.TabIndex = 22;
            this.pnlYeniDokuman.ThemeName = "ControlDefault";
            // 
            // btnYeniDokuman
            // 
            this.btnYeniDokuman.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnYeniDokuman.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnYeniDokuman.ForeColor = System.Drawing.Color.White;
            this.btnYeniDokuman.Image = global::selveLin.Properties.Resources.Add;
            this.btnYeniDokuman.Location = new System.Drawing.Point(12, 14);
            this.btnYeniDokuman.Name = "btnYeniDokuman";
            this.btnYeniDokuman.Size = new System.Drawing.Size(175, 24);
            this.btnYeniDokuman.TabIndex = 0;
            this.btnYeniDokuman.Text = "Döküman Ekle";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnYeniDokuman.GetChildAt(0))).Image = global::selveLin.Properties.Resources.Add;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnYeniDokuman.GetChildAt(0))).Text = "Döküman Ekle";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnYeniDokuman.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(5, 0, 0, 1);
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnOk);
            this.pnlButton.Controls.Add(this.radSeparator1);
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 424);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(652, 34);
            this.pnlButton.TabIndex = 23;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOk.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Location = new System.Drawing.Point(467, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 34);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "Tamam";
            // 
            // radSeparator1
            // 
            this.radSeparator1.Dock = System.Windows.Forms.DockStyle.Right;
            this.radSeparator1.Location = new System.Drawing.Point(557, 0);
            this.radSeparator1.Name = "radSeparator1";
            this.radSeparator1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.radSeparator1.Size = new System.Drawing.Size(5, 34);
            this.radSeparator1.TabIndex = 57;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(562, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 34);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "İptal";
            // 
            // frmIlaveDokumanListesi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(652, 458);
            this.Controls.Add(this.gvListe);
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.pnlYeniDokuman);
            this.KeyPreview = true;
            this.Name = "frmIlaveDokumanListesi";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Döküman Listesi";
            this.ThemeName = "Office2010Silver";
            ((System.ComponentModel.ISupportInitialize)(this.gvListe.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlYeniDokuman)).EndInit();
            this.pnlYeniDokuman.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnYeniDokuman)).EndInit();
            this.pnlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
