/*
 * Fills a modal dialog with a tree of plugin libraries, each with one child node per entry from
 * its QueryPluginInformation, and lets the user unload a selected library. Every node's Tag holds
 * the object it stands for, and the selection and unload handlers branch on that Tag's type.
 * Unloading changes the tree, the caller's list and then the catalogue, in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Plugin.Manager;

namespace PluginArchitectureDemo
{
    public partial class LoadedPlugins : Form {
        /// <summary>
        /// Held by reference, so removing an entry here also changes the list the caller passed in,
        /// which MainForm takes from catalogue.Plugins.
        /// </summary>
        List<PluginLibrary> plugins;
        PluginCatalogue catalogue;
        public LoadedPlugins(List<PluginLibrary> plugins, PluginCatalogue catalogue) {
            InitializeComponent();

            this.plugins = plugins;
            this.catalogue = catalogue;

            foreach (PluginLibrary pluginLibrary in plugins) {
                TreeNode libraryNode;
                TreeNode interfaceNode;
                libraryNode = new TreeNode(pluginLibrary.Name);
                libraryNode.Tag = pluginLibrary;
                libraryNode.ImageIndex = 0;
                libraryNode.SelectedImageIndex = 0;
                foreach (PluginInfo interfaceLibrary in pluginLibrary.QueryPluginInformation()) {
                    interfaceNode = new TreeNode(interfaceLibrary.Component);
                    interfaceNode.Tag = interfaceLibrary;
                    interfaceNode.ImageIndex = 1;
                    interfaceNode.SelectedImageIndex = 1;
                    libraryNode.Nodes.Add(interfaceNode);
                }
                PluginTree.Nodes.Add(libraryNode);
            }
        }

        private void PluginTree_AfterSelect(object sender, TreeViewEventArgs e) {
            // Resetting first means a node whose Tag is neither type leaves the panel cleared and
            // unloading disabled.
            UnloadButton.Enabled = false;
            ComponentField.Text = "--";
            DescriptionField.Text = String.Empty;
            InformationGroup.Enabled = false;
            
            if ((PluginTree.SelectedNode != null)&&(PluginTree.SelectedNode.Tag != null)&&(PluginTree.SelectedNode.Tag is PluginInfo)) {
                PluginInfo pi = (PluginInfo)PluginTree.SelectedNode.Tag;
                ComponentField.Text = pi.Component;
                DescriptionField.Text = pi.Description;
                InformationGroup.Enabled = true;
            } else if ((PluginTree.SelectedNode != null) && (PluginTree.SelectedNode.Tag != null) && (PluginTree.SelectedNode.Tag is PluginLibrary)) {
                UnloadButton.Enabled = true;
            }

        }

        private void UnloadButton_Click(object sender, EventArgs e) {
            if ((PluginTree.SelectedNode != null) && (PluginTree.SelectedNode.Tag != null) && (PluginTree.SelectedNode.Tag is PluginLibrary)) {
                PluginLibrary p = (PluginLibrary)PluginTree.SelectedNode.Tag;
                p.Unload();
                PluginTree.Nodes.Remove(PluginTree.SelectedNode);
                plugins.Remove(p);
                // Called last so that anything it triggers sees the library already gone from the
                // list.
                catalogue.FireUnloadEvent();
            }
        }

        private void OKButton_Click(object sender, EventArgs e) {
            // Setting DialogResult closes a dialog opened with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }
    }
}
