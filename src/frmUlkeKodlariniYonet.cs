/*
 * Lists the session user's firm's country codes in a grid and lets the user add, edit or delete
 * them through dialogs. The constructor builds the controls, wires the handlers, fills and shapes
 * the grid, and then applies the theme. PopulateGridView re-queries the database and replaces the
 * grid's data source. It runs again after each dialog closes or a row is deleted, so the grid
 * shows the current rows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin
{
	/// <summary>
	/// Ülke kodları listesini düzenle
	/// </summary>
	public partial class frmUlkeKodlariniYonet : Telerik.WinControls.UI.RadForm
	{
		#region "Private"
		/// <summary>
		/// Database connection
		/// </summary>
		private selveLin.Tools.Entities lanraVoEnt = new selveLin.Tools.Entities(Ayarlar.EntityConnectionString());
		#endregion

		public frmUlkeKodlariniYonet()
		{
			InitializeComponent();

            // Handlers are wired before PrepareForm fills the grid, so formatting applies to the
            // first rows shown.
            EventleriOlustur();
            PrepareForm();

			this.ThemeName = Ayarlar.SilverTheme;
			
			this.pnlYeniUlkeKodu.ThemeName = Ayarlar.SilverTheme;
			this.gvUlkeKodlari.ThemeName = Ayarlar.SilverTheme;
			foreach (Control item in this.pnlYeniUlkeKodu.Controls)
			{
				RadButton btn = item as RadButton;
				if (btn != null)
				{
					btn.ThemeName = Ayarlar.SilverTheme;
				}				
			}
		}

        private void EventleriOlustur()
        {
			this.btnYeniUlkeKodu.ButtonElement.ShowBorder = false;
			// The leave colour matches the designer's starting BackColor, so leaving the button
			// restores its original look.
			Color leave = Color.FromArgb(0, 27, 88);
			Color move = Color.FromArgb(136, 23, 96);

			//buton içini boyar
			this.btnYeniUlkeKodu.MouseMove += (s, e) =>
			{
				this.btnYeniUlkeKodu.BackColor = move;
				this.btnYeniUlkeKodu.Cursor = Cursors.Hand;
			};

			//buton içindeki rengi geri al
			this.btnYeniUlkeKodu.MouseLeave += (s, e) =>
			{
				this.btnYeniUlkeKodu.BackColor = leave;
			};

			// Every command cell shows only an image, and the image is picked by column name, so
			// the Edit and Delete columns look different.
			this.gvUlkeKodlari.ViewCellFormatting += (s, e) =>
			{
				if (e.CellElement is GridCommandCellElement)
				{
					((GridCommandCellElement)e.CellElement).CommandButton.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
					if (e.CellElement.ColumnInfo.Name == "EditColumn")
					{
						((GridCommandCellElement)e.CellElement).CommandButton.Image = global::selveLin.Properties.Resources.Edit;
					}
					if (e.CellElement.ColumnInfo.Name == "DeleteColumn")
					{
						((GridCommandCellElement)e.CellElement).CommandButton.Image = global::selveLin.Properties.Resources.Delete;
					}
				}
			};

			// The handler reads cell 0 as the row's Id, so Id must stay the first projected
			// property in PopulateGridView.
			this.gvUlkeKodlari.CommandCellClick += gvUlkeKodlari_CommandCellClick;
        }

		private void PrepareForm()
		{
			// The grid's columns, named after the projected properties, exist only after this
			// binding, so the column lookups by name below depend on it running first.
			PopulateGridView();
			this.gvUlkeKodlari.Columns["Id"].IsVisible = false;

			this.gvUlkeKodlari.Columns["Secili"].HeaderText = "Tümünü Seç";
			this.gvUlkeKodlari.Columns["Ulke_Adi"].HeaderText = "Ülke Adı";
			this.gvUlkeKodlari.Columns["Ulke_Kodu"].HeaderText = "Ülke Kodu";
			
			foreach (GridViewDataColumn gvDataColumn in this.gvUlkeKodlari.Columns)
			{
				gvDataColumn.ReadOnly = true;
			}

			// The loop above makes every data column read-only, and then only the checkbox column
			// is made editable again.
			this.gvUlkeKodlari.Columns["Secili"].ReadOnly = false;
			GridViewCheckBoxColumn chkCol = this.gvUlkeKodlari.Columns["Secili"] as GridViewCheckBoxColumn;
			chkCol.EnableHeaderCheckBox = true;

			GridViewCommandColumn EditCommandColumn = new GridViewCommandColumn();
			EditCommandColumn.Name = "EditColumn";
			EditCommandColumn.HeaderText = "Düzenle";
			EditCommandColumn.ImageAlignment = ContentAlignment.MiddleCenter;
			// The command columns are added after that loop, so it leaves them as they are.
			this.gvUlkeKodlari.Columns.Add(EditCommandColumn);

			GridViewCommandColumn DeleteCommandColumn = new GridViewCommandColumn();
            DeleteCommandColumn.Name = "DeleteColumn";
			DeleteCommandColumn.HeaderText = "Sil";
			DeleteCommandColumn.ImageAlignment = ContentAlignment.MiddleCenter;
			this.gvUlkeKodlari.Columns.Add(DeleteCommandColumn);

			ArrangeColumnWidth();
		}

		private void ArrangeColumnWidth()
        {
			// Best fit sizes the columns to their content, and then the two command columns get a
			// fixed width of 80.
			this.gvUlkeKodlari.MasterTemplate.BestFitColumns();
			this.gvUlkeKodlari.Columns["EditColumn"].Width = 80;
            this.gvUlkeKodlari.Columns["DeleteColumn"].Width = 80;
        }

	    private void PopulateGridView()
        {
			this.gvUlkeKodlari.DataSource = this.lanraVoEnt.eF_Firma_Ulke_Kodlari
													.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id)
													.Select(x => new { Id = x.Id, Secili = false, Ulke_Adi = x.Ulke_Adi, Ulke_Kodu = x.Ulke_Kodu })
													.ToList().CopyToDataTable();
        }

		/// <summary>
		/// This passes 0 to frmUlkeKodu, while the edit path passes the selected row's Id.
		/// </summary>
		private void btnYeniUlkeKodu_Click(object sender, EventArgs e)
		{
			//YeniUlkeKodu ekranını açar
			frmUlkeKodu f = new frmUlkeKodu(0);
			f.ShowDialog();
			f.Dispose();

			PopulateGridView();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
