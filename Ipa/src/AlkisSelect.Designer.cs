namespace Ipa
{
    partial class AlkisSelect
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Räumt alle verwendeten Ressourcen auf.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.pnlHead = new System.Windows.Forms.Panel();
            this.laAttr = new System.Windows.Forms.Label();
            this.laObj = new System.Windows.Forms.Label();
            this.paControl = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.gbxDesc = new System.Windows.Forms.GroupBox();
            this.tbxDesc = new System.Windows.Forms.TextBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.lvSelect = new System.Windows.Forms.ListView();
            this.coCode = new System.Windows.Forms.ColumnHeader();
            this.coDesc = new System.Windows.Forms.ColumnHeader();
            this.pnlHead.SuspendLayout();
            this.paControl.SuspendLayout();
            this.gbxDesc.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHead
            // 
            this.pnlHead.Controls.Add(this.laAttr);
            this.pnlHead.Controls.Add(this.laObj);
            this.pnlHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHead.Location = new System.Drawing.Point(0, 0);
            this.pnlHead.Name = "pnlHead";
            this.pnlHead.Size = new System.Drawing.Size(334, 40);
            this.pnlHead.TabIndex = 4;
            // 
            // laAttr
            // 
            this.laAttr.AutoSize = true;
            this.laAttr.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laAttr.Location = new System.Drawing.Point(5, 22);
            this.laAttr.Name = "laAttr";
            this.laAttr.Size = new System.Drawing.Size(48, 13);
            this.laAttr.TabIndex = 1;
            this.laAttr.Text = "Attribut:";
            // 
            // laObj
            // 
            this.laObj.AutoSize = true;
            this.laObj.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laObj.Location = new System.Drawing.Point(5, 5);
            this.laObj.Name = "laObj";
            this.laObj.Size = new System.Drawing.Size(43, 13);
            this.laObj.TabIndex = 0;
            this.laObj.Text = "Objekt:";
            // 
            // paControl
            // 
            this.paControl.Controls.Add(this.btnCancel);
            this.paControl.Controls.Add(this.btnOk);
            this.paControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.paControl.Location = new System.Drawing.Point(0, 428);
            this.paControl.Name = "paControl";
            this.paControl.Size = new System.Drawing.Size(334, 28);
            this.paControl.TabIndex = 7;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(183, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 20);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(42, 4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(70, 20);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // gbxDesc
            // 
            this.gbxDesc.Controls.Add(this.tbxDesc);
            this.gbxDesc.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbxDesc.Location = new System.Drawing.Point(0, 348);
            this.gbxDesc.Name = "gbxDesc";
            this.gbxDesc.Size = new System.Drawing.Size(334, 80);
            this.gbxDesc.TabIndex = 8;
            this.gbxDesc.TabStop = false;
            this.gbxDesc.Text = "Bezeichnung";
            // 
            // tbxDesc
            // 
            this.tbxDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxDesc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxDesc.Location = new System.Drawing.Point(3, 17);
            this.tbxDesc.Multiline = true;
            this.tbxDesc.Name = "tbxDesc";
            this.tbxDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxDesc.Size = new System.Drawing.Size(328, 60);
            this.tbxDesc.TabIndex = 1;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.LightSkyBlue;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 345);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(334, 3);
            this.splitter1.TabIndex = 9;
            this.splitter1.TabStop = false;
            // 
            // lvSelect
            // 
            this.lvSelect.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.coCode,
            this.coDesc});
            this.lvSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSelect.FullRowSelect = true;
            this.lvSelect.HideSelection = false;
            this.lvSelect.Location = new System.Drawing.Point(0, 40);
            this.lvSelect.MultiSelect = false;
            this.lvSelect.Name = "lvSelect";
            this.lvSelect.ShowGroups = false;
            this.lvSelect.Size = new System.Drawing.Size(334, 305);
            this.lvSelect.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvSelect.TabIndex = 0;
            this.lvSelect.UseCompatibleStateImageBehavior = false;
            this.lvSelect.View = System.Windows.Forms.View.Details;
            this.lvSelect.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvSelect_MouseDoubleClick);
            this.lvSelect.SelectedIndexChanged += new System.EventHandler(this.lvSelect_SelectedIndexChanged);
            // 
            // coCode
            // 
            this.coCode.Text = "Kodierung";
            this.coCode.Width = 70;
            // 
            // coDesc
            // 
            this.coDesc.Text = "Bezeichnung";
            this.coDesc.Width = 2000;
            // 
            // AlkisSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 456);
            this.Controls.Add(this.lvSelect);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.gbxDesc);
            this.Controls.Add(this.paControl);
            this.Controls.Add(this.pnlHead);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AlkisSelect";
            this.Text = "Selektion";
            this.Shown += new System.EventHandler(this.AlkisSelect_Shown);
            this.pnlHead.ResumeLayout(false);
            this.pnlHead.PerformLayout();
            this.paControl.ResumeLayout(false);
            this.gbxDesc.ResumeLayout(false);
            this.gbxDesc.PerformLayout();
            this.ResumeLayout(false);
        }

		private System.Windows.Forms.Panel pnlHead;
		private System.Windows.Forms.Label laAttr;
		private System.Windows.Forms.Label laObj;
		private System.Windows.Forms.Panel paControl;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.GroupBox gbxDesc;
		private System.Windows.Forms.TextBox tbxDesc;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ListView lvSelect;
        private System.Windows.Forms.ColumnHeader coCode;
        private System.Windows.Forms.ColumnHeader coDesc;
    }
}
