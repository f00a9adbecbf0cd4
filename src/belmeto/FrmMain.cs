/*
 * Main window that puts the software name and database version in its title and lists MCU names
 * from Global. The constructor reads Global once, so Global must be filled before the form is
 * created.
 */
using System.Windows.Forms;

namespace belmeto
{
    /// <summary>
    /// 主窗体：标题显示软件名称和数据库版本，列出所选烧写器种类的 MCU。
    /// </summary>
    public class FrmMain : Form
    {
        private System.ComponentModel.IContainer components;

        private ListBox lstMcuName;

        public FrmMain()
        {
            this.InitializeComponent();
            this.StartPosition = FormStartPosition.CenterScreen;

            // This runs after InitializeComponent, so it replaces the title set there.
            this.Text = string.Format("{0}  数据库版本：{1}", Global.SoftwareName, Global.DatabaseVersion);
            // The list is copied here only once; later changes to Global.McuNameList do not show
            // in the form.
            lstMcuName.Items.AddRange(Global.McuNameList.ToArray());
        }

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
            this.lstMcuName = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lstMcuName
            // 
            this.lstMcuName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstMcuName.FormattingEnabled = true;
            this.lstMcuName.ItemHeight = 12;
            this.lstMcuName.Name = "lstMcuName";
            this.lstMcuName.TabIndex = 0;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.lstMcuName);
            this.Name = "FrmMain";
            this.Text = "TALDAREN Writer";
            this.ResumeLayout(false);

        }
    }
}
