using System.Windows.Forms;

namespace SDRSharp.Plugin.SelbeTec
{
    partial class ControlPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.shortcutsCheckBox = new System.Windows.Forms.CheckBox();
            this.infobarCheckBox = new System.Windows.Forms.CheckBox();
            this.refreshInfoTimer = new System.Windows.Forms.Timer(this.components);
            this.PRIBELOR = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // shortcutsCheckBox
            // 
            this.shortcutsCheckBox.AutoSize = true;
            this.shortcutsCheckBox.Location = new System.Drawing.Point(11, 32);
            this.shortcutsCheckBox.Name = "shortcutsCheckBox";
            this.shortcutsCheckBox.Size = new System.Drawing.Size(98, 19);
            this.shortcutsCheckBox.TabIndex = 0;
            this.shortcutsCheckBox.Text = "Enable Shortcuts";
            this.shortcutsCheckBox.UseVisualStyleBackColor = true;
            // 
            // infobarCheckBox
            // 
            this.infobarCheckBox.AutoSize = true;
            this.infobarCheckBox.Location = new System.Drawing.Point(11, 57);
            this.infobarCheckBox.Name = "infobarCheckBox";
            this.infobarCheckBox.Size = new System.Drawing.Size(102, 19);
            this.infobarCheckBox.TabIndex = 1;
            this.infobarCheckBox.Text = "Enable InfoBar";
            this.infobarCheckBox.UseVisualStyleBackColor = true;
            this.infobarCheckBox.CheckedChanged += new System.EventHandler(this.infobarCheckBox_CheckedChanged);
            // 
            // refreshInfoTimer
            // 
            this.refreshInfoTimer.Interval = 10;
            this.refreshInfoTimer.Tick += new System.EventHandler(this.refreshInfoTimer_Tick);
            // 
            // PRIBELOR
            // 
            this.PRIBELOR.AutoSize = true;
            this.PRIBELOR.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.PRIBELOR.Location = new System.Drawing.Point(11, 0);
            this.PRIBELOR.Name = "PRIBELOR";
            this.PRIBELOR.Size = new System.Drawing.Size(165, 21);
            this.PRIBELOR.TabIndex = 3;
            this.PRIBELOR.Text = "PRIBELOR InfoBar and Shortcuts";
            this.PRIBELOR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PRIBELOR.Click += new System.EventHandler(this.PRIBELOR_Click);
            // 
            // ControlPanel
            // 
            this.Controls.Add(this.PRIBELOR);
            this.Controls.Add(this.infobarCheckBox);
            this.Controls.Add(this.shortcutsCheckBox);
            this.Name = "ControlPanel";
            this.Size = new System.Drawing.Size(186, 325);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CheckBox shortcutsCheckBox;
        private CheckBox infobarCheckBox;
        private Timer refreshInfoTimer;
        private Label PRIBELOR;

        private System.Collections.Generic.List<Button> _modeButtons = new System.Collections.Generic.List<Button>();
        private SDRSharp.Common.ISharpControl _control;
        private Label infomode;
        private Label infobw;
        private Label infosnr;
        private Label infofloor;
        private Label infosignal;
    }
}
