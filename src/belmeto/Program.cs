/*
 * Starts a single-instance Windows Forms application. A mutex named after the assembly GUID blocks
 * a second copy, then system info and the XML config are loaded. A startup dialog then sets the
 * writer type before the main form runs. Its OK result is the only path to FrmMain, and
 * Global.GetMcuNameList runs just before that form is created. Exceptions left unhandled on the UI
 * thread or on other threads are passed to Logger.
 */
using System;
using System.Windows.Forms;

using System.Threading;
using System.Reflection;
using System.Runtime.InteropServices;

namespace belmeto
{
    /// <summary>
    /// 应用程序的主入口点。
    /// </summary>
    static class Program
	{
        /// <summary>
        /// Held in a static field so the owned mutex stays referenced until StartUp releases it.
        /// </summary>
        private static Mutex _mutex;

        private static FrmMain ApplicationForm;

        /// <summary>
        /// Windows Forms dialogs and controls need the main thread to be a single-threaded
        /// apartment.
        /// </summary>
        [STAThread]
        static void Main()
		{
            //处理未捕获的异常 异常捕获
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            //处理非UI线程异常
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            StartUp();
        }

        /// <summary>
        /// 窗体程序未捕获异常处理
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Logger.Instance.WriteException(e.Exception, null);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception, and in that case the as-cast passes null
            // to the logger.
            Logger.Instance.WriteException(e.ExceptionObject as Exception, null);
        } 

		#region "StartUp"

		private static void StartUp()
		{
            bool createdNew;
            // If the assembly carries no GuidAttribute, the cast yields null and reading Value
            // throws here.
            string guid = ((GuidAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(GuidAttribute))).Value;
            // The mutex is named by the assembly's GUID attribute, so every copy of this build
            // shares it. createdNew is true only for the process that created it and now owns it.
            _mutex = new Mutex(true, guid, out createdNew);

            // A second instance never owns the mutex, so it only shows the notice and returns.
            if (!createdNew)
            {
                MessageBox.Show("程序已经运行，不能再次打开！",
                                "Writer",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);     
                return ;
            }

            // If the system info file fails to load, startup stops before the config or any form
            // is touched.
            try
            {
                Global.ReadSystemInfoFile();
            }
            catch (Exception)
            {
                MessageBox.Show("软件内部错误！",
                                "Writer",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }

            XMLDataProcessor.Instance.ReadXml(".\\data\\config.xml");

            Global.GetDatabaseVersion();
            StartUpBuffer BufferForm = new StartUpBuffer();
            // Any result other than OK skips the main form and goes straight to releasing the
            // mutex.
            if (BufferForm.ShowDialog() == DialogResult.OK)
            {
                Global.GetMcuNameList();
                ApplicationForm = new FrmMain();               
                Application.Run(ApplicationForm);    
            }
            // This runs after the main form's message loop ends or after the dialog closes without
            // OK.
            _mutex.ReleaseMutex();
		}
		#endregion
	} 
    public class StartUpBuffer : Form
    {
        private System.ComponentModel.IContainer components;

        private Label label1;
        private ComboBox cmbWriterType;
        private Button btnStartup;
        public StartUpBuffer()
        {
            this.InitializeComponent();
            this.StartPosition = FormStartPosition.CenterScreen;

            this.Text = string.Format("{0} Startup", Global.SoftwareName); 
            this.AcceptButton = btnStartup;
            cmbWriterType.Items.Add(Global.WriterTypes[0]);

            // Moving the selection from -1 to 0 fires SelectedIndexChanged, so
            // Global.TarWriterType is set even if the user never touches the list.
            cmbWriterType.SelectedIndex = 0;
        }

        private void cmbWriterType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list index is cast straight to the enum, so item 0 maps to the WriterType whose
            // value is 0.
            Global.TarWriterType = (WriterType)cmbWriterType.SelectedIndex;
        }

        private void btnStartup_Click(object sender, EventArgs e)
        {
            // Setting DialogResult to OK is what makes StartUp go on to the main form.
            this.DialogResult = DialogResult.OK;
            this.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartUpBuffer));
            this.label1 = new System.Windows.Forms.Label();
            this.cmbWriterType = new System.Windows.Forms.ComboBox();
            this.btnStartup = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "选择的烧写器种类：";
            // 
            // cmbWriterType
            // 
            this.cmbWriterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWriterType.FormattingEnabled = true;
            this.cmbWriterType.Location = new System.Drawing.Point(19, 45);
            this.cmbWriterType.Name = "cmbWriterType";
            this.cmbWriterType.Size = new System.Drawing.Size(230, 20);
            this.cmbWriterType.TabIndex = 2;
            this.cmbWriterType.SelectedIndexChanged += new System.EventHandler(this.cmbWriterType_SelectedIndexChanged);
            // 
            // btnStartup
            // 
            this.btnStartup.Font = new System.Drawing.Font("宋体", 9F);
            this.btnStartup.Location = new System.Drawing.Point(174, 86);
            this.btnStartup.Name = "btnStartup";
            this.btnStartup.Size = new System.Drawing.Size(75, 31);
            this.btnStartup.TabIndex = 3;
            this.btnStartup.Text = "启动";
            this.btnStartup.UseVisualStyleBackColor = true;
            this.btnStartup.Click += new System.EventHandler(this.btnStartup_Click);
            // 
            // StartUpBuffer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(271, 154);
            this.Controls.Add(this.btnStartup);
            this.Controls.Add(this.cmbWriterType);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StartUpBuffer";
            this.ShowIcon = false;
            this.Text = "TALDAREN Writer Startup";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

}
