namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    partial class clsUcl_PagesChanged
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(clsUcl_PagesChanged));
            this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnToNext = new System.Windows.Forms.Button();
            this.m_btnToLast = new System.Windows.Forms.Button();
            this.m_lblNum = new System.Windows.Forms.Label();
            this.m_tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tlpMain
            // 
            this.m_tlpMain.BackColor = System.Drawing.Color.Transparent;
            this.m_tlpMain.ColumnCount = 3;
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.125F));
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43.75F));
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.125F));
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMain.Controls.Add(this.m_btnToNext, 2, 0);
            this.m_tlpMain.Controls.Add(this.m_btnToLast, 0, 0);
            this.m_tlpMain.Controls.Add(this.m_lblNum, 1, 0);
            this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpMain.Location = new System.Drawing.Point(0, 0);
            this.m_tlpMain.Name = "m_tlpMain";
            this.m_tlpMain.RowCount = 1;
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMain.Size = new System.Drawing.Size(98, 35);
            this.m_tlpMain.TabIndex = 0;
            // 
            // m_btnToNext
            // 
            this.m_btnToNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnToNext.BackgroundImage")));
            this.m_btnToNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_btnToNext.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnToNext.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_btnToNext.FlatAppearance.BorderSize = 0;
            this.m_btnToNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnToNext.Location = new System.Drawing.Point(72, 3);
            this.m_btnToNext.Name = "m_btnToNext";
            this.m_btnToNext.Size = new System.Drawing.Size(23, 29);
            this.m_btnToNext.TabIndex = 3;
            this.m_btnToNext.UseVisualStyleBackColor = true;
            this.m_btnToNext.Click += new System.EventHandler(this.m_btnToNext_Click);
            // 
            // m_btnToLast
            // 
            this.m_btnToLast.BackColor = System.Drawing.Color.Transparent;
            this.m_btnToLast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnToLast.BackgroundImage")));
            this.m_btnToLast.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_btnToLast.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnToLast.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_btnToLast.FlatAppearance.BorderSize = 0;
            this.m_btnToLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnToLast.Location = new System.Drawing.Point(3, 3);
            this.m_btnToLast.Name = "m_btnToLast";
            this.m_btnToLast.Size = new System.Drawing.Size(21, 29);
            this.m_btnToLast.TabIndex = 1;
            this.m_btnToLast.UseVisualStyleBackColor = false;
            this.m_btnToLast.Click += new System.EventHandler(this.m_btnToLast_Click);
            // 
            // m_lblNum
            // 
            this.m_lblNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblNum.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_lblNum.Location = new System.Drawing.Point(30, 3);
            this.m_lblNum.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblNum.Name = "m_lblNum";
            this.m_lblNum.Size = new System.Drawing.Size(36, 29);
            this.m_lblNum.TabIndex = 2;
            this.m_lblNum.Text = "1";
            this.m_lblNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // clsUcl_PagesChanged
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 23F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_tlpMain);
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "clsUcl_PagesChanged";
            this.Size = new System.Drawing.Size(98, 35);
            this.m_tlpMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_tlpMain;
        private System.Windows.Forms.Button m_btnToNext;
        private System.Windows.Forms.Button m_btnToLast;
        private System.Windows.Forms.Label m_lblNum;
    }
}
