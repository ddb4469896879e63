/*
 * A WinForms user control that edits the search settings for one object type. It holds a grid of
 * query attributes with their search-mode conditions, an "all conditions" checkbox, and a list of
 * attributes to show in results. SetToUI fills these from a settings object, turning each mode
 * integer into names joined by commas, and GetFromUI reads them back, summing the parsed names
 * into one integer per attribute. Each grid edit copies the current rows into a fresh DataTable
 * and rebinds it, and DataBindingComplete then refills the Edit and Delete button text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DesktopClient
{
	public class UCSubSearchSettings : UserControl
    {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tbllopnlUserSearchSetting;
		private System.Windows.Forms.GroupBox gbxUserSearchQS;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.DataGridView dgvAttribute;
		private System.Windows.Forms.Button btnAddNewAttrfrQS;
		private System.Windows.Forms.GroupBox gbxSearchSR;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnAddNewAttrfrSRS;
		private System.Windows.Forms.ListBox lstbxUAttr;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.DataGridViewButtonColumn Edit;
		private System.Windows.Forms.DataGridViewButtonColumn Delete;
		private System.Windows.Forms.DataGridViewTextBoxColumn Attribute;
		private System.Windows.Forms.DataGridViewTextBoxColumn Conditions;
		private System.Windows.Forms.CheckBox cbSatisfyQuery;

        /// <summary>
        /// Passed to every FormAddNewAttribute dialog this control opens, and copied into the
        /// GetFromUI result.
        /// </summary>
        public CommonLib.ObjectType _objectType;

        public UCSubSearchSettings() {
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tbllopnlUserSearchSetting = new System.Windows.Forms.TableLayoutPanel();
			this.gbxUserSearchQS = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.dgvAttribute = new System.Windows.Forms.DataGridView();
			this.Edit = new System.Windows.Forms.DataGridViewButtonColumn();
			this.Delete = new System.Windows.Forms.DataGridViewButtonColumn();
			this.Attribute = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Conditions = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnAddNewAttrfrQS = new System.Windows.Forms.Button();
			this.gbxSearchSR = new System.Windows.Forms.GroupBox();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnAddNewAttrfrSRS = new System.Windows.Forms.Button();
			this.lstbxUAttr = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cbSatisfyQuery = new System.Windows.Forms.CheckBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
			this.tbllopnlUserSearchSetting.SuspendLayout();
			this.gbxUserSearchQS.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.dgvAttribute ) ).BeginInit();
			this.gbxSearchSR.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbllopnlUserSearchSetting
			// 
			this.tbllopnlUserSearchSetting.ColumnCount = 1;
			this.tbllopnlUserSearchSetting.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.tbllopnlUserSearchSetting.Controls.Add( this.gbxUserSearchQS, 0, 0 );
			this.tbllopnlUserSearchSetting.Controls.Add( this.gbxSearchSR, 0, 2 );
			this.tbllopnlUserSearchSetting.Controls.Add( this.cbSatisfyQuery, 0, 1 );
			this.tbllopnlUserSearchSetting.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbllopnlUserSearchSetting.Location = new System.Drawing.Point( 0, 0 );
			this.tbllopnlUserSearchSetting.Name = "tbllopnlUserSearchSetting";
			this.tbllopnlUserSearchSetting.RowCount = 3;
			this.tbllopnlUserSearchSetting.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 50F ) );
			this.tbllopnlUserSearchSetting.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 27F ) );
			this.tbllopnlUserSearchSetting.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 50F ) );
			this.tbllopnlUserSearchSetting.Size = new System.Drawing.Size( 436, 331 );
			this.tbllopnlUserSearchSetting.TabIndex = 1;
			// 
			// gbxUserSearchQS
			// 
			this.gbxUserSearchQS.Controls.Add( this.tableLayoutPanel1 );
			this.gbxUserSearchQS.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbxUserSearchQS.Location = new System.Drawing.Point( 3, 3 );
			this.gbxUserSearchQS.Name = "gbxUserSearchQS";
			this.gbxUserSearchQS.Size = new System.Drawing.Size( 430, 146 );
			this.gbxUserSearchQS.TabIndex = 0;
			this.gbxUserSearchQS.TabStop = false;
			this.gbxUserSearchQS.Text = "Query Setting";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.tableLayoutPanel1.Controls.Add( this.dgvAttribute, 0, 1 );
			this.tableLayoutPanel1.Controls.Add( this.btnAddNewAttrfrQS, 0, 0 );
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point( 3, 16 );
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 30F ) );
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.tableLayoutPanel1.Size = new System.Drawing.Size( 424, 127 );
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// dgvAttribute
			// 
			this.dgvAttribute.AllowUserToAddRows = false;
			this.dgvAttribute.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.dgvAttribute.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvAttribute.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
			this.Edit,
			this.Delete,
			this.Attribute,
			this.Conditions} );
			this.dgvAttribute.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvAttribute.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.dgvAttribute.Location = new System.Drawing.Point( 3, 33 );
			this.dgvAttribute.Name = "dgvAttribute";
			this.dgvAttribute.RowHeadersVisible = false;
			this.dgvAttribute.Size = new System.Drawing.Size( 418, 91 );
			this.dgvAttribute.TabIndex = 1;
			this.dgvAttribute.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler( this.dgvAttribute_CellClick );
			this.dgvAttribute.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler( this.dgvAttribute_DataBindingComplete );
			// 
			// Edit
			// 
			this.Edit.HeaderText = "Edit";
			this.Edit.Name = "Edit";
			// 
			// Delete
			// 
			this.Delete.HeaderText = "Delete";
			this.Delete.Name = "Delete";
			// 
			// Attribute
			// 
			this.Attribute.DataPropertyName = "Attribute";
			this.Attribute.HeaderText = "Attribute";
			this.Attribute.Name = "Attribute";
			// 
			// Conditions
			// 
			this.Conditions.DataPropertyName = "Conditions";
			this.Conditions.HeaderText = "Conditions";
			this.Conditions.Name = "Conditions";
			// 
			// btnAddNewAttrfrQS
			// 
			this.btnAddNewAttrfrQS.Location = new System.Drawing.Point( 3, 3 );
			this.btnAddNewAttrfrQS.Name = "btnAddNewAttrfrQS";
			this.btnAddNewAttrfrQS.Size = new System.Drawing.Size( 140, 23 );
			this.btnAddNewAttrfrQS.TabIndex = 0;
			this.btnAddNewAttrfrQS.Text = "Add New Attribute...";
			this.btnAddNewAttrfrQS.UseVisualStyleBackColor = true;
			this.btnAddNewAttrfrQS.Click += new System.EventHandler( this.btnAddNewAttrfrQS_Click );
			// 
			// gbxSearchSR
			// 
			this.gbxSearchSR.Controls.Add( this.btnRemove );
			this.gbxSearchSR.Controls.Add( this.btnAddNewAttrfrSRS );
			this.gbxSearchSR.Controls.Add( this.lstbxUAttr );
			this.gbxSearchSR.Controls.Add( this.label2 );
			this.gbxSearchSR.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbxSearchSR.Location = new System.Drawing.Point( 3, 182 );
			this.gbxSearchSR.Name = "gbxSearchSR";
			this.gbxSearchSR.Size = new System.Drawing.Size( 430, 146 );
			this.gbxSearchSR.TabIndex = 1;
			this.gbxSearchSR.TabStop = false;
			this.gbxSearchSR.Text = "Search Result Setting";
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point( 298, 73 );
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size( 113, 23 );
			this.btnRemove.TabIndex = 3;
			this.btnRemove.Text = "Remove";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler( this.btnRemove_Click );
			// 
			// btnAddNewAttrfrSRS
			// 
			this.btnAddNewAttrfrSRS.Location = new System.Drawing.Point( 298, 44 );
			this.btnAddNewAttrfrSRS.Name = "btnAddNewAttrfrSRS";
			this.btnAddNewAttrfrSRS.Size = new System.Drawing.Size( 113, 23 );
			this.btnAddNewAttrfrSRS.TabIndex = 2;
			this.btnAddNewAttrfrSRS.Text = "Add New Attribute...";
			this.btnAddNewAttrfrSRS.UseVisualStyleBackColor = true;
			this.btnAddNewAttrfrSRS.Click += new System.EventHandler( this.btnAddNewAttrfrSRS_Click );
			// 
			// lstbxUAttr
			// 
			this.lstbxUAttr.FormattingEnabled = true;
			this.lstbxUAttr.Location = new System.Drawing.Point( 10, 44 );
			this.lstbxUAttr.Name = "lstbxUAttr";
			this.lstbxUAttr.Size = new System.Drawing.Size( 282, 95 );
			this.lstbxUAttr.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point( 7, 17 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 190, 13 );
			this.label2.TabIndex = 0;
			this.label2.Text = "Configure the attributes to be displayed";
			// 
			// cbSatisfyQuery
			// 
			this.cbSatisfyQuery.AutoSize = true;
			this.cbSatisfyQuery.Location = new System.Drawing.Point( 3, 155 );
			this.cbSatisfyQuery.Name = "cbSatisfyQuery";
			this.cbSatisfyQuery.Size = new System.Drawing.Size( 169, 17 );
			this.cbSatisfyQuery.TabIndex = 2;
			this.cbSatisfyQuery.Text = "Satisfy all the above questions";
			this.cbSatisfyQuery.UseVisualStyleBackColor = true;
			// 
			// UCSubSearchSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add( this.tbllopnlUserSearchSetting );
			this.Name = "UCSubSearchSettings";
			this.Size = new System.Drawing.Size( 436, 331 );
			this.tbllopnlUserSearchSetting.ResumeLayout( false );
			this.tbllopnlUserSearchSetting.PerformLayout();
			this.gbxUserSearchQS.ResumeLayout( false );
			this.tableLayoutPanel1.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.dgvAttribute ) ).EndInit();
			this.gbxSearchSR.ResumeLayout( false );
			this.gbxSearchSR.PerformLayout();
			this.ResumeLayout( false );
		}

		/// <summary>
		/// On OK, appends the dialog's attribute to a copy of the grid rows, with the checked items
		/// joined by ", ", and rebinds the grid to that copy.
		/// </summary>
		private void btnAddNewAttrfrQS_Click( object sender, EventArgs e )
		{
			FormAddNewAttribute dlg = new FormAddNewAttribute(true, _objectType);
            FormBase.ShowChildDialog(this.ParentForm, dlg);
            if (dlg.DialogResult == DialogResult.OK)
            {
                DataTable src = GetSourceFromGrid();
                CommonLib.AttributeInfo info = dlg.GetFromUI();
                src.Rows.Add(info.Attribute, string.Join(", ", info.CheckedItems.ToArray()));
                dgvAttribute.DataSource = src;
            }
        }

		/// <summary>
		/// The button columns have no DataPropertyName, so a rebind leaves them blank. This puts
		/// the label back on every row.
		/// </summary>
		private void dgvAttribute_DataBindingComplete( object sender, DataGridViewBindingCompleteEventArgs e )
		{
			foreach ( DataGridViewRow r in dgvAttribute.Rows )
			{
				r.Cells[ "Edit" ].Value = "Edit";
				r.Cells[ "Delete" ].Value = "Delete";
			}
		}

		//单元格的事件处理
		private void dgvAttribute_CellClick( object sender, DataGridViewCellEventArgs e )
		{
			DataTable src;
			FormAddNewAttribute dlg;
			CommonLib.AttributeInfo info;
			// A click on the column header row arrives with RowIndex -1.
			if ( e.RowIndex < 0 )
				return;
			// Case 0 is the Edit column and case 1 the Delete column, following the AddRange order
			// in InitializeComponent.
			switch ( e.ColumnIndex )
			{
                //编辑某个属性时需要显示已有信息
			    case 0:
				    dlg = new FormAddNewAttribute( true, _objectType);
				    info = new CommonLib.AttributeInfo();
				    info.Attribute = dgvAttribute.Rows[ e.RowIndex ].Cells[ "Attribute" ].Value.ToString();
				    // Splitting on both ',' and ' ' turns "A, B" into "A", "", "B", and that array
				    // goes to the dialog unchanged.
				    info.CheckedItems = dgvAttribute.Rows[ e.RowIndex ].Cells[ "Conditions" ].Value.ToString().Split( new char[] { ',', ' ' } ).ToList();
				    dlg.SetToUI( info );
				    FormBase.ShowChildDialog( this.ParentForm as UCMainSearchSettings, dlg );
				    if ( dlg.DialogResult != DialogResult.OK ) break;
				    src = GetSourceFromGrid();
				    info = dlg.GetFromUI();
				    // The row is replaced by index. This works because GetSourceFromGrid copies
				    // the rows in grid order.
				    src.Rows[ e.RowIndex ].ItemArray = new object[] { info.Attribute, string.Join( ", ", info.CheckedItems.ToArray() ) };
				    dgvAttribute.DataSource = src;
				    break;
			    case 1:
				    dgvAttribute.Rows.RemoveAt( e.RowIndex );
				    break;
			}
		}

		/// <summary>
		/// Copies the Attribute and Conditions cells of each grid row, in order, into a new
		/// two-column table. An empty grid gives a table with just the columns.
		/// </summary>
		private DataTable GetSourceFromGrid()
		{
			DataTable src = new DataTable();
			src.Columns.Add( "Attribute" );
			src.Columns.Add( "Conditions" );
			if ( dgvAttribute.Rows.Count > 0 )
			{
				foreach ( DataGridViewRow r in dgvAttribute.Rows )
				{
					src.Rows.Add( r.Cells[ "Attribute" ].Value, r.Cells[ "Conditions" ].Value);
				}
			}
			return src;
		}

		public void SetToUI(CommonLib.ObjTypeSearchSetting setting)
		{
			var src = new DataTable();
			src.Columns.Add("Attribute");
			src.Columns.Add("Conditions");
			foreach (var item in setting.propertyWidSearchMode)
			{
				// The names are joined with "," and no space; GetModeValue adds them back into the
				// same integer.
				src.Rows.Add(item.Key, string.Join(",",CommonLib.ObjTypeSearchSetting.GetStringModesFromInt(item.Value)));
			}
			dgvAttribute.DataSource = src;

			// Items are appended to whatever the list already holds.
			foreach (var item in setting.propColList.Keys)
			{
				lstbxUAttr.Items.Add(item);
			}
            cbSatisfyQuery.Checked = setting.isNeedAnd;
		}

		public CommonLib.ObjTypeSearchSetting GetFromUI()
		{
			var res = new CommonLib.ObjTypeSearchSetting();
            res.propColList = GetAttrs();
			res.propertyWidSearchMode = GetAttrWithMode();
            res.objType = _objectType;
			res.isNeedAnd = cbSatisfyQuery.Checked;
			return res;
		}

		/// <summary>
		/// If two rows share an attribute, the later row's mode wins. An empty Conditions cell
		/// gives 0.
		/// </summary>
		private Dictionary<string, int> GetAttrWithMode()
		{
			var res = new Dictionary<string, int>();
			foreach (DataGridViewRow r in dgvAttribute.Rows)
			{
				res[r.Cells["Attribute"].Value.ToString()] = GetModeValue(r.Cells["Conditions"].Value.ToString());
			}
			return res;
		}

		/// <summary>
		/// Adds up the SearchMode values named in a comma-separated list, e.g. "A,B" with A = 1 and
		/// B = 4 gives 5. Enum.Parse ignores case and surrounding spaces, so entries joined with ",
		/// " still parse. Empty entries are skipped, so an empty list gives 0.
		/// </summary>
		private int GetModeValue(string modes)
		{
			int modeValue = 0;
            var modeNames = modes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var i = 0;
            while(true)
            {
                if (i >= modeNames.Length)
                    break;
                var item = modeNames[i++];
                // Enum.Parse throws on a name that is not a SearchMode member.
                var mode = (CommonLib.SearchMode)Enum.Parse(typeof(CommonLib.SearchMode), item, true);
                modeValue += (int)mode;
            }
            return modeValue;
		}

		/// <summary>
		/// Each key and value is the item's text, so duplicate list entries collapse into one key.
		/// </summary>
		private Dictionary<string, string> GetAttrs()
		{
			var res = new Dictionary<string, string>();
			foreach (var item in lstbxUAttr.Items)
			{
                res[item.ToString()] = item.ToString();
			}
			return res;
		}

		private void btnAddNewAttrfrSRS_Click( object sender, EventArgs e )
		{
			FormAddNewAttribute dlg = new FormAddNewAttribute( false, _objectType );
			FormBase.ShowChildDialog( this.ParentForm, dlg );
			if ( dlg.DialogResult != DialogResult.OK ) return;
			// An empty attribute name is ignored and nothing is added.
			if ( string.IsNullOrEmpty( dlg.GetFromUI().Attribute ) ) return;
			lstbxUAttr.Items.Add( dlg.GetFromUI().Attribute );
		}

		private void btnRemove_Click( object sender, EventArgs e )
		{
			// With nothing selected, SelectedItem is null and Remove leaves the list unchanged.
			lstbxUAttr.Items.Remove( lstbxUAttr.SelectedItem );
		}
	}
}
