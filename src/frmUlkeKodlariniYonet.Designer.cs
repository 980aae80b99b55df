using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;
using Telerik.WinControls.Primitives;
using selveLin.Classes;

namespace selveLin
{
	partial class frmUlkeKodlariniYonet
	{
		//Required designer variable.
		private System.ComponentModel.IContainer components = null;

		private Telerik.WinControls.RootRadElement object_8794e52e_00cf_408c_a8f8_bb4adeee2a04;
		private Telerik.WinControls.RootRadElement object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1;
		private Telerik.WinControls.UI.RadGridView gvUlkeKodlari;
		private Telerik.WinControls.UI.RadPanel pnlYeniUlkeKodu;
		private Telerik.WinControls.UI.RadButton btnYeniUlkeKodu;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Telerik.WinControls.UI.TableViewDefinition tableViewDefinition4 = new Telerik.WinControls.UI.TableViewDefinition();
			this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04 = new Telerik.WinControls.RootRadElement();
			this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1 = new Telerik.WinControls.RootRadElement();
			this.gvUlkeKodlari = new Telerik.WinControls.UI.RadGridView();
			this.pnlYeniUlkeKodu = new Telerik.WinControls.UI.RadPanel();
            this.btnYeniUlkeKodu = new Telerik.WinControls.UI.RadButton();
			((System.ComponentModel.ISupportInitialize)(this.gvUlkeKodlari)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvUlkeKodlari.MasterTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlYeniUlkeKodu)).BeginInit();
			this.pnlYeniUlkeKodu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnYeniUlkeKodu)).BeginInit();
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
			// gvUlkeKodlari
			// 
			this.gvUlkeKodlari.AutoGenerateHierarchy = true;
			this.gvUlkeKodlari.AutoScroll = true;
			this.gvUlkeKodlari.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
			this.gvUlkeKodlari.Cursor = System.Windows.Forms.Cursors.Default;
			this.gvUlkeKodlari.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gvUlkeKodlari.EnterKeyMode = Telerik.WinControls.UI.RadGridViewEnterKeyMode.EnterMovesToNextRow;
			this.gvUlkeKodlari.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.gvUlkeKodlari.ForeColor = System.Drawing.Color.Black;
			this.gvUlkeKodlari.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.gvUlkeKodlari.Location = new System.Drawing.Point(0, 53);
			// 
			// gvUlkeKodlari
			// 
			this.gvUlkeKodlari.MasterTemplate.AllowAddNewRow = false;
			this.gvUlkeKodlari.MasterTemplate.AllowCellContextMenu = false;
			this.gvUlkeKodlari.MasterTemplate.AllowDeleteRow = false;
			this.gvUlkeKodlari.MasterTemplate.ClipboardCopyMode = Telerik.WinControls.UI.GridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
			this.gvUlkeKodlari.MasterTemplate.EnableFiltering = true;
			this.gvUlkeKodlari.MasterTemplate.EnableGrouping = false;
			this.gvUlkeKodlari.MasterTemplate.MultiSelect = true;
			this.gvUlkeKodlari.MasterTemplate.ShowGroupedColumns = true;
			this.gvUlkeKodlari.MasterTemplate.ShowRowHeaderColumn = false;
			this.gvUlkeKodlari.MasterTemplate.ViewDefinition = tableViewDefinition4;
			this.gvUlkeKodlari.Name = "gvUlkeKodlari";
			this.gvUlkeKodlari.ShowCellErrors = false;
			this.gvUlkeKodlari.ShowItemToolTips = false;
			this.gvUlkeKodlari.ShowRowErrors = false;
			this.gvUlkeKodlari.Size = new System.Drawing.Size(1433, 726);
			this.gvUlkeKodlari.TabIndex = 21;
			this.gvUlkeKodlari.ThemeName = "ControlDefault";
			this.gvUlkeKodlari.UseCompatibleTextRendering = false;
			// 
			// pnlYeniUlkeKodu
			// 
			this.pnlYeniUlkeKodu.Controls.Add(this.btnYeniUlkeKodu);
			this.pnlYeniUlkeKodu.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlYeniUlkeKodu.Location = new System.Drawing.Point(0, 0);
			this.pnlYeniUlkeKodu.Name = "pnlYeniUlkeKodu";
			this.pnlYeniUlkeKodu.Size = new System.Drawing.Size(1433, 53);
			this.pnlYeniUlkeKodu.TabIndex = 22;
			this.pnlYeniUlkeKodu.ThemeName = "ControlDefault";
			// 
			// btnYeniUlkeKodu
			// 
            this.btnYeniUlkeKodu.BackColor = System.Drawing.Color.FromArgb(0,27,88);
			this.btnYeniUlkeKodu.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.btnYeniUlkeKodu.ForeColor = Color.White;
			this.btnYeniUlkeKodu.Image = global::selveLin.Properties.Resources.Add;
			this.btnYeniUlkeKodu.Location = new System.Drawing.Point(12, 14);
			this.btnYeniUlkeKodu.Name = "btnYeniUlkeKodu";
			this.btnYeniUlkeKodu.Size = new System.Drawing.Size(175, 24);
			this.btnYeniUlkeKodu.TabIndex = 0;
			this.btnYeniUlkeKodu.Text = "Yeni Ülke Kodu";
			this.btnYeniUlkeKodu.Click += new System.EventHandler(this.btnYeniUlkeKodu_Click);
			((Telerik.WinControls.UI.RadButtonElement)(this.btnYeniUlkeKodu.GetChildAt(0))).Image = global::selveLin.Properties.Resources.Add;
			((Telerik.WinControls.UI.RadButtonElement)(this.btnYeniUlkeKodu.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(5, 0, 0, 1);
			((Telerik.WinControls.UI.RadButtonElement)(this.btnYeniUlkeKodu.GetChildAt(0))).Text = "Yeni Ülke Kodu";
			//
			// frmUlkeKodlariniYonet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(1433, 779);
			this.Controls.Add(this.gvUlkeKodlari);
			this.Controls.Add(this.pnlYeniUlkeKodu);
			this.KeyPreview = true;
			this.Name = "frmUlkeKodlariniYonet";
			this.RootElement.ApplyShapeToControl = true;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Ülke Kodları Listesi";
			this.ThemeName = "Office2010Silver";
			((System.ComponentModel.ISupportInitialize)(this.gvUlkeKodlari.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvUlkeKodlari)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlYeniUlkeKodu)).EndInit();
			this.pnlYeniUlkeKodu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnYeniUlkeKodu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		private void gvUlkeKodlari_CommandCellClick(object s, GridViewCellEventArgs e)
		{
			int ulkeKodId = Convert.ToInt32(e.Row.Cells[0].Value);

			GridCommandCellElement cell = (GridCommandCellElement)s;
			if (cell.ColumnInfo.Name == "EditColumn")
			{
				frmUlkeKodu frmUlkeKoduD = new frmUlkeKodu(ulkeKodId);
				frmUlkeKoduD.ShowDialog();
				frmUlkeKoduD.Dispose();

				PopulateGridView();
			}
			else if(cell.ColumnInfo.Name == "DeleteColumn")
			{
				if (MessageBox.Show(e.Row.Cells["Ulke_Adi"].Value + " ülkesi silinecek, emin misiniz?", Classes.Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
					selveLin.Tools.eF_Firma_Ulke_Kodlari ulkeKod = lanraVoEnt.eF_Firma_Ulke_Kodlari.FirstOrDefault(x => x.Id == ulkeKodId);
					if (ulkeKod != null)
					{
                        try
                        {
							lanraVoEnt.eF_Firma_Ulke_Kodlari.Remove(ulkeKod);

							lanraVoEnt.SaveChanges();
                        }
                        catch (Exception ex)
                        {
							Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
							lanraVoEnt.Entry(ulkeKod).State = System.Data.Entity.EntityState.Unchanged;
						}
					}

					PopulateGridView();
                }			
			}

			ArrangeColumnWidth();

		}
		#endregion
	}
}
