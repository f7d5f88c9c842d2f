namespace PluginArchitectureDemo {
    partial class MainForm {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code


        private void InitializeComponent() {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.pluginsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadedPluginsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showLoadedAssembliesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ProxiedMessageButton = new System.Windows.Forms.Button();
            this.SimpleResultButton = new System.Windows.Forms.Button();
            this.SimpleMessageButton = new System.Windows.Forms.Button();
            this.SimpleMessage = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ResultField = new System.Windows.Forms.Label();
            this.ResultLabel = new System.Windows.Forms.Label();
            this.DivideButton = new System.Windows.Forms.Button();
            this.MultiplyButton = new System.Windows.Forms.Button();
            this.SubtractButton = new System.Windows.Forms.Button();
            this.AddButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.RightSideValue = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.LeftSideValue = new System.Windows.Forms.NumericUpDown();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RightSideValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftSideValue)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pluginsToolStripMenuItem,
            this.debugToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(444, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // pluginsToolStripMenuItem
            // 
            this.pluginsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadedPluginsToolStripMenuItem});
            this.pluginsToolStripMenuItem.Name = "pluginsToolStripMenuItem";
            this.pluginsToolStripMenuItem.Text = "Plugins";
            // 
            // loadedPluginsToolStripMenuItem
            // 
            this.loadedPluginsToolStripMenuItem.Name = "loadedPluginsToolStripMenuItem";
            this.loadedPluginsToolStripMenuItem.Text = "Loaded Plugins";
            this.loadedPluginsToolStripMenuItem.Click += new System.EventHandler(this.loadedPluginsToolStripMenuItem_Click);
            // 
            // debugToolStripMenuItem
            // 
            this.debugToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showLoadedAssembliesToolStripMenuItem});
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            this.debugToolStripMenuItem.Text = "Debug";
            // 
            // showLoadedAssembliesToolStripMenuItem
            // 
            this.showLoadedAssembliesToolStripMenuItem.Name = "showLoadedAssembliesToolStripMenuItem";
            this.showLoadedAssembliesToolStripMenuItem.Text = "Show Loaded Assemblies";
            this.showLoadedAssembliesToolStripMenuItem.Click += new System.EventHandler(this.showLoadedAssembliesToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ProxiedMessageButton);
            this.groupBox1.Controls.Add(this.SimpleResultButton);
            this.groupBox1.Controls.Add(this.SimpleMessageButton);
            this.groupBox1.Controls.Add(this.SimpleMessage);
            this.groupBox1.Location = new System.Drawing.Point(12, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(207, 206);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "HelloWorld Plugin Example";
            // 
            // ProxiedMessageButton
            // 
            this.ProxiedMessageButton.Location = new System.Drawing.Point(7, 81);
            this.ProxiedMessageButton.Name = "ProxiedMessageButton";
            this.ProxiedMessageButton.Size = new System.Drawing.Size(194, 23);
            this.ProxiedMessageButton.TabIndex = 7;
            this.ProxiedMessageButton.Text = "Proxied Message Result";
            this.ProxiedMessageButton.Click += new System.EventHandler(this.ProxiedMessageButton_Click);
            // 
            // SimpleResultButton
            // 
            this.SimpleResultButton.Location = new System.Drawing.Point(89, 52);
            this.SimpleResultButton.Name = "SimpleResultButton";
            this.SimpleResultButton.Size = new System.Drawing.Size(112, 23);
            this.SimpleResultButton.TabIndex = 6;
            this.SimpleResultButton.Text = "Simple With Result";
            this.SimpleResultButton.Click += new System.EventHandler(this.SimpleResultButton_Click);
            // 
            // SimpleMessageButton
            // 
            this.SimpleMessageButton.Location = new System.Drawing.Point(7, 52);
            this.SimpleMessageButton.Name = "SimpleMessageButton";
            this.SimpleMessageButton.Size = new System.Drawing.Size(75, 23);
            this.SimpleMessageButton.TabIndex = 6;
            this.SimpleMessageButton.Text = "Simple";
            this.SimpleMessageButton.Click += new System.EventHandler(this.SimpleMessageButton_Click);
            // 
            // SimpleMessage
            // 
            this.SimpleMessage.Location = new System.Drawing.Point(7, 26);
            this.SimpleMessage.Name = "SimpleMessage";
            this.SimpleMessage.Size = new System.Drawing.Size(194, 20);
            this.SimpleMessage.TabIndex = 6;
            this.SimpleMessage.Text = "This is a hello world test!";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ResultField);
            this.groupBox2.Controls.Add(this.ResultLabel);
            this.groupBox2.Controls.Add(this.DivideButton);
            this.groupBox2.Controls.Add(this.MultiplyButton);
            this.groupBox2.Controls.Add(this.SubtractButton);
            this.groupBox2.Controls.Add(this.AddButton);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.RightSideValue);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.LeftSideValue);
            this.groupBox2.Location = new System.Drawing.Point(225, 27);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(207, 206);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Calculator Plugin Example";
            // 
            // ResultField
            // 
            this.ResultField.Location = new System.Drawing.Point(85, 167);
            this.ResultField.Name = "ResultField";
            this.ResultField.Size = new System.Drawing.Size(105, 23);
            this.ResultField.TabIndex = 15;
            this.ResultField.Text = "0";
            this.ResultField.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ResultLabel
            // 
            this.ResultLabel.Location = new System.Drawing.Point(10, 167);
            this.ResultLabel.Name = "ResultLabel";
            this.ResultLabel.Size = new System.Drawing.Size(69, 23);
            this.ResultLabel.TabIndex = 14;
            this.ResultLabel.Text = "Result:";
            this.ResultLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DivideButton
            // 
            this.DivideButton.Location = new System.Drawing.Point(109, 125);
            this.DivideButton.Name = "DivideButton";
            this.DivideButton.Size = new System.Drawing.Size(88, 23);
            this.DivideButton.TabIndex = 13;
            this.DivideButton.Text = "Divide";
            this.DivideButton.Click += new System.EventHandler(this.DivideButton_Click);
            // 
            // MultiplyButton
            // 
            this.MultiplyButton.Location = new System.Drawing.Point(11, 125);
            this.MultiplyButton.Name = "MultiplyButton";
            this.MultiplyButton.Size = new System.Drawing.Size(88, 23);
            this.MultiplyButton.TabIndex = 12;
            this.MultiplyButton.Text = "Multiply";
            this.MultiplyButton.Click += new System.EventHandler(this.MultiplyButton_Click);
            // 
            // SubtractButton
            // 
            this.SubtractButton.Location = new System.Drawing.Point(109, 96);
            this.SubtractButton.Name = "SubtractButton";
            this.SubtractButton.Size = new System.Drawing.Size(88, 23);
            this.SubtractButton.TabIndex = 11;
            this.SubtractButton.Text = "Subtract";
            this.SubtractButton.Click += new System.EventHandler(this.SubtractButton_Click);
            // 
            // AddButton
            // 
            this.AddButton.Location = new System.Drawing.Point(11, 96);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(88, 23);
            this.AddButton.TabIndex = 10;
            this.AddButton.Text = "Add";
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 23);
            this.label2.TabIndex = 9;
            this.label2.Text = "Right:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // RightSideValue
            // 
            this.RightSideValue.Location = new System.Drawing.Point(73, 55);
            this.RightSideValue.Name = "RightSideValue";
            this.RightSideValue.Size = new System.Drawing.Size(117, 20);
            this.RightSideValue.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 23);
            this.label1.TabIndex = 7;
            this.label1.Text = "Left:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LeftSideValue
            // 
            this.LeftSideValue.Location = new System.Drawing.Point(73, 29);
            this.LeftSideValue.Name = "LeftSideValue";
            this.LeftSideValue.Size = new System.Drawing.Size(117, 20);
            this.LeftSideValue.TabIndex = 6;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 244);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "Plugin Architecture Demo";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RightSideValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftSideValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem pluginsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadedPluginsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showLoadedAssembliesToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label ResultLabel;
        private System.Windows.Forms.Button DivideButton;
        private System.Windows.Forms.Button MultiplyButton;
        private System.Windows.Forms.Button SubtractButton;
        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown RightSideValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown LeftSideValue;
        private System.Windows.Forms.Label ResultField;
        private System.Windows.Forms.Button SimpleMessageButton;
        private System.Windows.Forms.TextBox SimpleMessage;
        private System.Windows.Forms.Button SimpleResultButton;
        private System.Windows.Forms.Button ProxiedMessageButton;
    }
}
