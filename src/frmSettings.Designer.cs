namespace AccessPROcloud
{
    partial class frmSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkLoadPhotos = new System.Windows.Forms.CheckBox();
            this.chkAddTemp = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtRlocation = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkLoadPhotos
            // 
            this.chkLoadPhotos.AutoSize = true;
            this.chkLoadPhotos.Location = new System.Drawing.Point(27, 24);
            this.chkLoadPhotos.Name = "chkLoadPhotos";
            this.chkLoadPhotos.Size = new System.Drawing.Size(84, 17);
            this.chkLoadPhotos.TabIndex = 0;
            this.chkLoadPhotos.Text = "load photos";
            this.chkLoadPhotos.UseVisualStyleBackColor = true;
            // 
            // chkAddTemp
            // 
            this.chkAddTemp.AutoSize = true;
            this.chkAddTemp.Location = new System.Drawing.Point(27, 50);
            this.chkAddTemp.Name = "chkAddTemp";
            this.chkAddTemp.Size = new System.Drawing.Size(72, 17);
            this.chkAddTemp.TabIndex = 1;
            this.chkAddTemp.Text = "add temp";
            this.chkAddTemp.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 82);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "location";
            // 
            // txtRlocation
            // 
            this.txtRlocation.Location = new System.Drawing.Point(76, 79);
            this.txtRlocation.Name = "txtRlocation";
            this.txtRlocation.Size = new System.Drawing.Size(180, 20);
            this.txtRlocation.TabIndex = 3;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(181, 115);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 161);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtRlocation);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkAddTemp);
            this.Controls.Add(this.chkLoadPhotos);
            this.Name = "frmSettings";
            this.Text = "Settings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkLoadPhotos;
        private System.Windows.Forms.CheckBox chkAddTemp;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtRlocation;
        private System.Windows.Forms.Button btnSave;
    }
}
