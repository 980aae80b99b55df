/*
 * A query-runner window where the user types SQL in a multiline box and runs it against either a
 * product's ERP database or the connector SQL Server database, then shows the result rows in a
 * read-only grid. The constructor builds the controls, attaches hover colouring and fills the
 * product list, in that order. For the ERP path, the selected product supplies the placeholder
 * values, the connection type and the connection string. The connector path always uses SqlClient
 * with the fixed connector connection string. Errors from either path are written to the logger
 * instead of being thrown to the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using selveLin.Classes;
using selveLin.Tools;
using FirebirdSql.Data.FirebirdClient;
using Telerik.WinControls.Data;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using TelerikData;

namespace selveLin.Forms
{
    public class frmSorguCalistir : RadForm
    {
        private RadTextBox txtNote;
        private RadPanel radPanel1;
        private RadButton btnErp;
        private RadButton btnConnector;
        private RadDropDownList drpEdocumentTypes;
        private RadLabel radLabel4;
        private GenisletilebilirRadGridView gvList;
        private SplitContainer scSorguCalistir;
        /// <summary>
        /// Entity context opened with the entity connection string as soon as the form is created.
        /// </summary>
        private Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());
        private System.ComponentModel.IContainer components = null;

        public frmSorguCalistir()
        {
            // The designer must run first, because the controls used by CreateEvents and
            // LoadDropDownList are null until it creates them.
            InitializeComponent();
            CreateEvents();
            LoadDropDownList();

            // Themes are set after InitializeComponent, which assigns "ControlDefault" to the form
            // and grid, so these assignments win.
            ThemeName = Ayarlar.SilverTheme;
            btnErp.ThemeName = Ayarlar.SilverTheme;
            btnConnector.ThemeName = Ayarlar.SilverTheme;
            drpEdocumentTypes.ThemeName = Ayarlar.SilverTheme;
            // DropDownList style blocks free typing, so the selection is always one of the bound
            // rows and SelectedValue is always an Id from the table.
            drpEdocumentTypes.DropDownStyle = RadDropDownStyle.DropDownList;

            gvList.ThemeName = Ayarlar.SilverTheme;
        }

        /// <summary>
        /// Binds the product list from every UrunTipleri value, using the enum's int as Id and its
        /// name as the display text, with a prompt row placed before them.
        /// </summary>
        private void LoadDropDownList()
        {
            drpEdocumentTypes.ValueMember = "Id";
            drpEdocumentTypes.DisplayMember = "Name";
            DataTable dt = (from UrunTipleri i in Enum.GetValues(typeof(UrunTipleri))
                            select new
                            {
                                Id = (int)i,
                                Name = i.ToString()
                            }).CopyToDataTable();
            DataRow dr = dt.NewRow();
            // The prompt row gets Id -1, a value no product is assumed to use.
            dr["Id"] = -1;
            dr["Name"] = "Ürün Seçiniz...";
            // Inserting at position 0 puts the prompt at index 0, which btnErp_Click checks to
            // reject a run with no product selected.
            dt.Rows.InsertAt(dr, 0);
            drpEdocumentTypes.DataSource = dt;
        }

        /// <summary>
        /// Removes the button borders and swaps the two buttons' back colour while the pointer is
        /// over them.
        /// </summary>
        private void CreateEvents()
        {
            btnErp.ButtonElement.ShowBorder = false;
            btnConnector.ButtonElement.ShowBorder = false;

            // Same colour the designer gives both buttons, so MouseLeave restores the starting
            // look.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);

            btnErp.MouseMove += (s, e) =>
            {
                btnErp.BackColor = move;
                btnErp.Cursor = Cursors.Hand;
            };

            btnConnector.MouseMove += (s, e) =>
            {
                btnConnector.BackColor = move;
                btnConnector.Cursor = Cursors.Hand;
            };

            btnErp.MouseLeave += (s, e) =>
            {
                btnErp.BackColor = leave;
            };

            btnConnector.MouseLeave += (s, e) =>
            {
                btnConnector.BackColor = leave;
            };
        }

        /// <summary>
        /// Runs the typed query on the ERP database of the selected product and binds the result to
        /// the grid; blank query text does nothing.
        /// </summary>
        private void btnErp_Click(object sender, EventArgs e)
        {
            if (drpEdocumentTypes.SelectedIndex == 0)
            {
                MessageBox.Show("Sorguyu Erp'de çalıştırabilmek için ürün seçmeniz gerekmektedir!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Declared dynamic so the one variable can hold any of the four connection types,
                // and Open, State and Close are resolved at run time.
                dynamic dbCon = null;
                try
                {
                    if (txtNote.Text.Trim().Length != 0)
                    {
                        // The prompt row was ruled out above, so the value here is a real
                        // product's Id, unboxed to the enum.
                        UrunTipleri selectedUrun = (UrunTipleri)drpEdocumentTypes.SelectedValue;
                        // A product not listed in this chain gets an empty company code, and
                        // likewise an empty period code on the next line.
                        string firmaKodu = selectedUrun == UrunTipleri.eFatura ? Ayarlar.EfaturaFirmaKodu : selectedUrun == UrunTipleri.eArsiv ? Ayarlar.EarsivFirmaKodu : selectedUrun == UrunTipleri.eDefter ? Ayarlar.EdefterFirmaKodu : selectedUrun == UrunTipleri.eIrsaliye ? Ayarlar.EirsaliyeFirmaKodu : selectedUrun == UrunTipleri.eMM ? Ayarlar.EmmFirmaKodu : selectedUrun == UrunTipleri.eSMM ? Ayarlar.EsmmFirmaKodu : "";
                        string donemKodu = selectedUrun == UrunTipleri.eFatura ? Ayarlar.EfaturaDonemKodu : selectedUrun == UrunTipleri.eArsiv ? Ayarlar.EarsivDonemKodu : selectedUrun == UrunTipleri.eDefter ? Ayarlar.EdefterDonemKodu : selectedUrun == UrunTipleri.eIrsaliye ? Ayarlar.EirsaliyeDonemKodu : selectedUrun == UrunTipleri.eMM ? Ayarlar.EmmDonemKodu : selectedUrun == UrunTipleri.eSMM ? Ayarlar.EsmmDonemKodu : "";
                        // Placeholder substitution, for example with eFatura, "... where
                        // f='#FirmaKodu#'" becomes "... where f='" + Ayarlar.EfaturaFirmaKodu +
                        // "'"; Replace is case-sensitive, so "#firmakodu#" is left as written.
                        string query = txtNote.Text.Trim().Replace("#FirmaKodu#", firmaKodu).Replace("#DonemKodu#", donemKodu);

                        DataTable dt = new DataTable();
                        string provider = "";
                        string connectionString = "";
                        switch (selectedUrun)
                        {
                            case UrunTipleri.eFatura:
                                provider = Ayarlar.EfaturaErpBaglantiTipi;
                                connectionString = Ayarlar.ErpEfaturaSQLConnectionString();
                                break;
                            case UrunTipleri.eArsiv:
                                provider = Ayarlar.EarsivErpBaglantiTipi;
                                connectionString = Ayarlar.ErpEarsivSQLConnectionString();
                                break;
                            case UrunTipleri.eDefter:
                                provider = Ayarlar.EdefterErpBaglantiTipi;
                                connectionString = Ayarlar.ErpEdefterSQLConnectionString();
                                break;
                            case UrunTipleri.eIrsaliye:
                                provider = Ayarlar.EirsaliyeErpBaglantiTipi;
                                connectionString = Ayarlar.ErpEirsaliyeSQLConnectionString();
                                break;
                            case UrunTipleri.eMM:
                                provider = Ayarlar.EmmErpBaglantiTipi;
                                connectionString = Ayarlar.ErpEmmSQLConnectionString();
                                break;
                            case UrunTipleri.eSMM:
                                provider = Ayarlar.EsmmErpBaglantiTipi;
                                connectionString = Ayarlar.ErpEsmmSQLConnectionString();
                                break;
                        }

                        // Provider is stored as the enum member's name, so the comparison is by
                        // string; if no branch matches, no connection is opened, dt stays empty
                        // and the grid ends up bound to an empty table.
                        if (provider == BaglantiTipleri.OdbcConnection.ToString())
                        {
                            // Only eFatura, eArsiv and eDefter have a DSN driver; other products
                            // get "", so the ODBC string then starts with ";".
                            string dsnDriver = selectedUrun == UrunTipleri.eFatura ? Ayarlar.EfaturaDsnDriver : selectedUrun == UrunTipleri.eArsiv ? Ayarlar.EarsivDsnDriver : selectedUrun == UrunTipleri.eDefter ? Ayarlar.EdefterDsnDriver : "";
                            dbCon = new OdbcConnection(dsnDriver + ";" + connectionString);
                            dbCon.Open();
                            var connection = dbCon;
                            OdbcDataAdapter da = new OdbcDataAdapter(query, connection);
                            // CommandTimeout is in seconds, so 18000 allows a query to run up to
                            // five hours; the same value is used in every branch.
                            da.SelectCommand.CommandTimeout = 18000;
                            da.Fill(dt);
                        }
                        else if (provider == BaglantiTipleri.FirebirdConnection.ToString())
                        {
                            dbCon = new FbConnection(connectionString);
                            dbCon.Open();
                            var connection = dbCon;
                            FbDataAdapter da = new FbDataAdapter(query, connection);
                            da.SelectCommand.CommandTimeout = 18000;
                            da.Fill(dt);
                        }
                        else if (provider == BaglantiTipleri.OleDbConnection.ToString())
                        {
                            // The OLE DB path always prefixes the sqloledb provider to the stored
                            // connection string.
                            dbCon = new OleDbConnection("Provider=sqloledb;" + connectionString);
                            dbCon.Open();
                            var connection = dbCon;
                            OleDbDataAdapter da = new OleDbDataAdapter(query, connection);
                            da.SelectCommand.CommandTimeout = 18000;
                            da.Fill(dt);
                        }
                        else if (provider == BaglantiTipleri.SqlConnection.ToString())
                        {
                            dbCon = new SqlConnection(connectionString);
                            dbCon.Open();
                            var connection = dbCon;
                            SqlDataAdapter da = new SqlDataAdapter(query, connection);
                            da.SelectCommand.CommandTimeout = 18000;
                            da.Fill(dt);
                        }

                        // Clearing the source first drops the previous result's columns before the
                        // new table's schema is bound, and BestFitColumns then sizes columns to
                        // their contents.
                        gvList.DataSource = null;
                        gvList.DataSource = dt;
                        gvList.BestFitColumns();
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                }

                // Placed after the catch, so it runs whether the query succeeded or threw; dbCon
                // is still null when the query text was blank.
                if (dbCon != null && dbCon.State != ConnectionState.Closed)
                {
                    var connection = dbCon;
                    connection.Close();
                }
                dbCon = null;
            }
        }

        /// <summary>
        /// Runs the typed query as-is on the connector SQL Server database, with no product check
        /// and no placeholder substitution; blank text does nothing.
        /// </summary>
        private void btnConnector_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtNote.Text.Trim().Length != 0)
                {
                    string query = txtNote.Text.Trim();
                    DataTable dt = new DataTable();
                    SqlConnection con = new SqlConnection(Ayarlar.ConnectorSQLConnectionString());
                    con.Open();
                    SqlDataAdapter da = new SqlDataAdapter(query, con);
                    da.SelectCommand.CommandTimeout = 18000;
                    da.Fill(dt);
                    // Reached only after Fill returns, so the connection is closed here on success
                    // before the grid is rebound.
                    if(con != null && con.State != ConnectionState.Closed)
                    {
                        con.Close();
                    }
                    con = null;
                    gvList.DataSource = null;
                    gvList.DataSource = dt;
                    gvList.BestFitColumns();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }

        /// <summary>
        /// Releases designer-created components when disposing, then lets the base form dispose the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a horizontal split with the query box above and the grid below, plus a bottom
        /// panel holding the product list and the two run buttons; it wires the Click handlers and
        /// makes the grid read-only with filtering and multi-select on and row adding and deleting
        /// off.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.txtNote = new Telerik.WinControls.UI.RadTextBox();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.drpEdocumentTypes = new Telerik.WinControls.UI.RadDropDownList();
            this.btnErp = new Telerik.WinControls.UI.RadButton();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.btnConnector = new Telerik.WinControls.UI.RadButton();
            this.scSorguCalistir = new System.Windows.Forms.SplitContainer();
            this.gvList = new selveLin.Classes.GenisletilebilirRadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.txtNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drpEdocumentTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnErp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConnector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scSorguCalistir)).BeginInit();
            this.scSorguCalistir.Panel1.SuspendLayout();
            this.scSorguCalistir.Panel2.SuspendLayout();
            this.scSorguCalistir.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvList.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // txtNote
            // 
            this.txtNote.AcceptsReturn = true;
            this.txtNote.AutoSize = false;
            this.txtNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNote.Location = new System.Drawing.Point(0, 0);
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNote.Size = new System.Drawing.Size(1213, 363);
            this.txtNote.TabIndex = 0;
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.drpEdocumentTypes);
            this.radPanel1.Controls.Add(this.btnErp);
            this.radPanel1.Controls.Add(this.radLabel4);
            this.radPanel1.Controls.Add(this.btnConnector);
            this.radPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.radPanel1.Location = new System.Drawing.Point(0, 733);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new System.Drawing.Size(1213, 50);
            this.radPanel1.TabIndex = 1;
            // 
            // drpEdocumentTypes
            // 
            this.drpEdocumentTypes.Location = new System.Drawing.Point(87, 15);
            this.drpEdocumentTypes.Name = "drpEdocumentTypes";
            this.drpEdocumentTypes.Size = new System.Drawing.Size(149, 24);
            this.drpEdocumentTypes.TabIndex = 62;
            // 
            // btnErp
            // 
            this.btnErp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(88)))));
            this.btnErp.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnErp.ForeColor = System.Drawing.Color.White;
            this.btnErp.Location = new System.Drawing.Point(257, 15);
            this.btnErp.Name = "btnErp";
            this.btnErp.Size = new System.Drawing.Size(169, 24);
            this.btnErp.TabIndex = 0;
            this.btnErp.Text = "Sorguyu Erp'de çalıştır";
            this.btnErp.Click += new System.EventHandler(this.btnErp_Click);
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(7, 17);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(74, 18);
            this.radLabel4.TabIndex = 61;
            this.radLabel4.Text = "Ürün Seçiniz :";
            // 
            // btnConnector
            // 
            this.btnConnector.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(88)))));
            this.btnConnector.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnConnector.ForeColor = System.Drawing.Color.White;
            this.btnConnector.Location = new System.Drawing.Point(447, 15);
            this.btnConnector.Name = "btnConnector";
            this.btnConnector.Size = new System.Drawing.Size(202, 24);
            this.btnConnector.TabIndex = 2;
            this.btnConnector.Text = "Sorguyu Konnektör'de Çalıştır";
            this.btnConnector.Click += new System.EventHandler(this.btnConnector_Click);
            // 
            // scSorguCalistir
            // 
            this.scSorguCalistir.Cursor = System.Windows.Forms.Cursors.NoMoveVert;
            this.scSorguCalistir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scSorguCalistir.Location = new System.Drawing.Point(0, 0);
            this.scSorguCalistir.Name = "scSorguCalistir";
            this.scSorguCalistir.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scSorguCalistir.Panel1
            // 
            this.scSorguCalistir.Panel1.Controls.Add(this.txtNote);
            // 
            // scSorguCalistir.Panel2
            // 
            this.scSorguCalistir.Panel2.Controls.Add(this.gvList);
            this.scSorguCalistir.Size = new System.Drawing.Size(1213, 733);
            this.scSorguCalistir.SplitterDistance = 363;
            this.scSorguCalistir.SplitterWidth = 20;
            this.scSorguCalistir.TabIndex = 38;
            // 
            // gvList
            // 
            this.gvList.AutoGenerateHierarchy = true;
            this.gvList.AutoScroll = true;
            this.gvList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.gvList.Cursor = System.Windows.Forms.Cursors.Default;
            this.gvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvList.EnterKeyMode = Telerik.WinControls.UI.RadGridViewEnterKeyMode.EnterMovesToNextRow;
            this.gvList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gvList.ForeColor = System.Drawing.Color.Black;
            this.gvList.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gvList.Location = new System.Drawing.Point(0, 0);
            // 
            // 
            // 
            this.gvList.MasterTemplate.AllowAddNewRow = false;
            this.gvList.MasterTemplate.AllowCellContextMenu = false;
            this.gvList.MasterTemplate.AllowDeleteRow = false;
            this.gvList.MasterTemplate.EnableFiltering = true;
            this.gvList.MasterTemplate.EnableGrouping = false;
            this.gvList.MasterTemplate.MultiSelect = true;
            this.gvList.MasterTemplate.ShowGroupedColumns = true;
            this.gvList.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvList.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gvList.Name = "gvList";
            this.gvList.ReadOnly = true;
            this.gvList.ShowCellErrors = false;
            this.gvList.ShowRowErrors = false;
            this.gvList.Size = new System.Drawing.Size(1213, 350);
            this.gvList.TabIndex = 37;
            this.gvList.ThemeName = "ControlDefault";
            this.gvList.UseCompatibleTextRendering = false;
            // 
            // frmSorguCalistir
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1213, 783);
            this.Controls.Add(this.scSorguCalistir);
            this.Controls.Add(this.radPanel1);
            this.Name = "frmSorguCalistir";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sorgu Çalıştır";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.txtNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            this.radPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drpEdocumentTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnErp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConnector)).EndInit();
            this.scSorguCalistir.Panel1.ResumeLayout(false);
            this.scSorguCalistir.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scSorguCalistir)).EndInit();
            this.scSorguCalistir.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvList.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
