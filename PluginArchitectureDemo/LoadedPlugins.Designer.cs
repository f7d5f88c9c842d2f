namespace PluginArchitectureDemo {
    partial class LoadedPlugins {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code


        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadedPlugins));
            this.PluginTree = new System.Windows.Forms.TreeView();
            this.InterfaceIcons = new System.Windows.Forms.ImageList(this.components);
            this.InformationGroup = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.DescriptionField = new System.Windows.Forms.TextBox();
            this.ComponentField = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.UnloadButton = new System.Windows.Forms.Button();
            this.InformationGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // PluginTree
            // 
            this.PluginTree.ImageIndex = 0;
            this.PluginTree.ImageList = this.InterfaceIcons;
            this.PluginTree.Location = new System.Drawing.Point(12, 12);
            this.PluginTree.Name = "PluginTree";
            this.PluginTree.SelectedImageIndex = 0;
            this.PluginTree.Size = new System.Drawing.Size(287, 259);
            this.PluginTree.TabIndex = 0;
            this.PluginTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.PluginTree_AfterSelect);
            // 
            // InterfaceIcons
            // 
            this.InterfaceIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("InterfaceIcons.ImageStream")));
            this.InterfaceIcons.Images.SetKeyName(0, "Plugin.ico");
            this.InterfaceIcons.Images.SetKeyName(1, "PluginLibrary.ico");
            // 
            // InformationGroup
            // 
            this.InformationGroup.Controls.Add(this.label3);
            this.InformationGroup.Controls.Add(this.DescriptionField);
            this.InformationGroup.Controls.Add(this.ComponentField);
            this.InformationGroup.Controls.Add(this.label1);
            this.InformationGroup.Location = new System.Drawing.Point(306, 12);
            this.InformationGroup.Name = "InformationGroup";
            this.InformationGroup.Size = new System.Drawing.Size(287, 230);
            this.InformationGroup.TabIndex = 1;
            this.InformationGroup.TabStop = false;
            this.InformationGroup.Text = "Plugin Information";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 23);
            this.label3.TabIndex = 3;
            this.label3.Text = "Description:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DescriptionField
            // 
            this.DescriptionField.Location = new System.Drawing.Point(7, 90);
            this.DescriptionField.Multiline = true;
            this.DescriptionField.Name = "DescriptionField";
            this.DescriptionField.ReadOnly = true;
            this.DescriptionField.Size = new System.Drawing.Size(274, 134);
            this.DescriptionField.TabIndex = 2;
            // 
            // ComponentField
            // 
            this.ComponentField.Location = new System.Drawing.Point(75, 25);
            this.ComponentField.Name = "ComponentField";
            this.ComponentField.Size = new System.Drawing.Size(206, 23);
            this.ComponentField.TabIndex = 1;
            this.ComponentField.Text = "--";
            this.ComponentField.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Component:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(518, 248);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // UnloadButton
            // 
            this.UnloadButton.Enabled = false;
            this.UnloadButton.Location = new System.Drawing.Point(306, 248);
            this.UnloadButton.Name = "UnloadButton";
            this.UnloadButton.Size = new System.Drawing.Size(103, 23);
            this.UnloadButton.TabIndex = 3;
            this.UnloadButton.Text = "Unload Library";
            this.UnloadButton.Click += new System.EventHandler(this.UnloadButton_Click);
            // 
            // LoadedPlugins
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(605, 284);
            this.Controls.Add(this.UnloadButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.InformationGroup);
            this.Controls.Add(this.PluginTree);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadedPlugins";
            this.Text = "Loaded Plugins";
            this.InformationGroup.ResumeLayout(false);
            this.InformationGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView PluginTree;
        private System.Windows.Forms.GroupBox InformationGroup;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.ImageList InterfaceIcons;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox DescriptionField;
        private System.Windows.Forms.Label ComponentField;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button UnloadButton;


    }
}
