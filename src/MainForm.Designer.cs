namespace AgendaSetup
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.BtnInstalla = new System.Windows.Forms.Button();
            this.lblMessaggio = new System.Windows.Forms.Label();
            this.BtnChiudi = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // BtnInstalla
            // 
            this.BtnInstalla.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BtnInstalla.Image = ((System.Drawing.Image)(resources.GetObject("BtnInstalla.Image")));
            this.BtnInstalla.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnInstalla.Location = new System.Drawing.Point(179, 207);
            this.BtnInstalla.Name = "BtnInstalla";
            this.BtnInstalla.Size = new System.Drawing.Size(106, 34);
            this.BtnInstalla.TabIndex = 0;
            this.BtnInstalla.Text = "INSTALLA";
            this.BtnInstalla.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnInstalla.UseVisualStyleBackColor = true;
            this.BtnInstalla.Click += new System.EventHandler(this.BtnInstalla_Click);
            // 
            // lblMessaggio
            // 
            this.lblMessaggio.AutoEllipsis = true;
            this.lblMessaggio.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMessaggio.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessaggio.Location = new System.Drawing.Point(0, 0);
            this.lblMessaggio.Name = "lblMessaggio";
            this.lblMessaggio.Padding = new System.Windows.Forms.Padding(5);
            this.lblMessaggio.Size = new System.Drawing.Size(330, 193);
            this.lblMessaggio.TabIndex = 1;
            this.lblMessaggio.Text = resources.GetString("lblMessaggio.Text");
            // 
            // BtnChiudi
            // 
            this.BtnChiudi.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BtnChiudi.Image = ((System.Drawing.Image)(resources.GetObject("BtnChiudi.Image")));
            this.BtnChiudi.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnChiudi.Location = new System.Drawing.Point(63, 207);
            this.BtnChiudi.Name = "BtnChiudi";
            this.BtnChiudi.Size = new System.Drawing.Size(87, 34);
            this.BtnChiudi.TabIndex = 2;
            this.BtnChiudi.Text = "CHIUDI";
            this.BtnChiudi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnChiudi.UseVisualStyleBackColor = true;
            this.BtnChiudi.Click += new System.EventHandler(this.BtnChiudi_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(330, 242);
            this.Controls.Add(this.lblMessaggio);
            this.Controls.Add(this.BtnInstalla);
            this.Controls.Add(this.BtnChiudi);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(346, 254);
            this.Name = "MainForm";
            this.Text = "Setup di Agenda Legale Elettronica";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button BtnInstalla;
        private System.Windows.Forms.Label lblMessaggio;
        private System.Windows.Forms.Button BtnChiudi;
    }
}
