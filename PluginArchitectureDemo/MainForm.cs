using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Windows.Forms;

using Plugin.Manager;
using Plugin.ExampleInterfaces;

namespace PluginArchitectureDemo
{
    public partial class MainForm : Form {
        #region Private Fields
        /// <summary>
        /// Resolved once, beside the executable, so the plugin folder does not depend on the
        /// current working directory.
        /// </summary>
        string pluginDirectory = Application.StartupPath + @"\Plugins";
        PluginCatalogue catalogue;
        /// <summary>
        /// Both lists start empty and are filled only by DetermineCallers, so until the catalogue
        /// raises ReloadedPlugins or UnloadedPlugins every plugin button does nothing.
        /// </summary>
        List<PluginLibrary> helloWorldPlugins = new List<PluginLibrary>();
        List<PluginLibrary> calculatorPlugins = new List<PluginLibrary>();
        #endregion

        #region Constructor
        public MainForm() {
            InitializeComponent();
        }
#endregion 

#region Private Methods

        #region Main Form Events
        private void MainForm_Load(object sender, EventArgs e) {
            // The handlers are attached before InitializePluginRuntime so that a reload raised
            // during initialization still fills the target lists.
            catalogue = new PluginCatalogue(pluginDirectory);
            catalogue.ReloadedPlugins += new EventHandler(catalogue_ReloadedPlugins);
            catalogue.UnloadedPlugins += new EventHandler(catalogue_UnloadedPlugins);
            catalogue.InitializePluginRuntime();
        }

        void catalogue_UnloadedPlugins(object sender, EventArgs e) {
            DetermineCallers();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
            catalogue.ReleasePluginRuntime();
        }
        void catalogue_ReloadedPlugins(object sender, EventArgs e) {
            DetermineCallers();
        }
        #endregion Main Form Events

        #region Custom Methods
        /// <summary>
        /// Performs a targetting determine against those loaded plugins that inherit from a specific class type.
        /// </summary>
        private void DetermineCallers() {
            // The lists are replaced, not edited, so each click handler works on whichever list is
            // current when it starts.
            helloWorldPlugins = catalogue.DeterminePluginTargets(typeof(IHelloWorldPlugin));
            calculatorPlugins = catalogue.DeterminePluginTargets(typeof(ICalculatorPlugin));

        }
        #endregion Custom Methods

        #region Menu Events
        /// <summary>
        /// Displays a list of all of the loaded plugins in the LoadedPlugins form.
        /// </summary>
        private void loadedPluginsToolStripMenuItem_Click(object sender, EventArgs e) {
            // The dialog removes unloaded libraries from the list it is given and then calls
            // FireUnloadEvent on this catalogue.
            new LoadedPlugins(catalogue.Plugins, catalogue).ShowDialog();
        }
        private void showLoadedAssembliesToolStripMenuItem_Click(object sender, EventArgs e) {
            StringBuilder loadedAssemblies = new StringBuilder();
            // Only assemblies in the current AppDomain are listed, one name per line; assemblies
            // in any other domain do not appear.
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()) {
                loadedAssemblies.AppendLine(assembly.GetName().Name);
            }
            MessageBox.Show(this, loadedAssemblies.ToString(), "Loaded Assemblies in CurrentDomain");
        }

        #endregion Menu Events

        #region Hello World Plugin Tab Events

        /// <summary>
        /// Loop through the names of each plugin library and execute the 
        /// SimpleHelloWorld function wtih a string as a parameter. 
        /// </summary>
        private void SimpleMessageButton_Click(object sender, EventArgs e) {
            foreach (PluginLibrary library in helloWorldPlugins) {
                // Every library targeted for IHelloWorldPlugin gets the same text; an empty list
                // means no call at all.
                library.ExecuteMethodNoReturn(typeof(IHelloWorldPlugin), "SimpleHelloWorld", SimpleMessage.Text);
            }
        }

        /// <summary>
        /// Loop through the names of each plugin library and execute the 
        /// SimpleHelloWorldWithReturn function with a string as a parameter.
        /// </summary>
        private void SimpleResultButton_Click(object sender, EventArgs e) {
            foreach (PluginLibrary library in helloWorldPlugins) {
                object[] returnResults = library.ExecuteMethodWithReturn(typeof(IHelloWorldPlugin), "SimpleHelloWorldWithReturn", SimpleMessage.Text);
                // Each library returns an array of results; null entries are skipped and every
                // other entry gets its own message box.
                foreach (object result in returnResults) {
                    if (result != null) {
                            MessageBox.Show(result.ToString()); }
                }
            }
        }

        /// <summary>
        /// Loop through the names of each plugin library and execute the 
        /// ProxyHelloWorld function with a string as a parameter.
        /// </summary>
        private void ProxiedMessageButton_Click(object sender, EventArgs e) {
            foreach (PluginLibrary library in helloWorldPlugins) {
                object[] returnResults = library.ExecuteMethodWithReturn(typeof(IHelloWorldPlugin), "ProxyHelloWorld", SimpleMessage.Text);
                foreach (object result in returnResults) {
                    // Results that are not SimpleResultObject are ignored without any message.
                    if ((result != null)&&(result is SimpleResultObject)) {
                        SimpleResultObject returnObject = (SimpleResultObject)result;
                        MessageBox.Show(returnObject.Message);
                    }
                }
            }
        }

        #endregion

        #region Calculator Plugin Tab Events

        /// <summary>
        /// Loop through the names of each plugin library and execute the 
        /// Operation function with the values from the Left and Right 
        /// NumericUpDown controls to calculate the addition of those two values.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e) {
            foreach (PluginLibrary library in calculatorPlugins) {
                // NumericUpDown values are decimal and are cast to double for the call. The list
                // was filtered by ICalculatorPlugin, but the call names the narrower addition
                // interface. Each library overwrites ResultField, so the last non-null result
                // wins: if two libraries return 5 and 6, the field shows 6.
                object[] returnResults = library.ExecuteMethodWithReturn(typeof(ICalculatorPluginAddition), 
                                                                         "Operation", 
                                                                         (double)LeftSideValue.Value,
                                                                         (double)RightSideValue.Value);
                foreach (object result in returnResults) {
                    if (result != null) { ResultField.Text = result.ToString(); }
                }
            }
        }

        /// <summary>
        /// Loop through the names of each plugin library and execute the 
        /// Operation function with the values from the Left and Right 
        /// NumericUpDown controls to subtract the right value from the left value.
        /// </summary>
        private void SubtractButton_Click(object sender, EventArgs e) {
            foreach (PluginLibrary library in calculatorPlugins) {
                // Left minus right; as with Add, the last non-null result across libraries stays
                // in ResultField.
                object[] returnResults = library.ExecuteMethodWithReturn(typeof(ICalculatorPluginSubtraction), 
                                                                         "Operation",
                                                                         (double)LeftSideValue.Value,
                                                                         (double)RightSideValue.Value);
                foreach (object result in returnResults) {
                    if (result != null) { ResultField.Text = result.ToString(); }
                }
            }

        }
        /// <summary>
        /// Loop through the names of each plugin library and execute the 
        /// Operation function with the values from the Left and Right 
        /// NumericUpDown controls to multiply those two values.
        /// </summary>
        private void MultiplyButton_Click(object sender, EventArgs e) {
            foreach (PluginLibrary library in calculatorPlugins) {
                // As with Add, each library's non-null result replaces the previous one in
                // ResultField.
                object[] returnResults = library.ExecuteMethodWithReturn(typeof(ICalculatorPluginMultiplication), 
                                                                         "Operation",
                                                                         (double)LeftSideValue.Value, 
                                                                         (double)RightSideValue.Value);
                foreach (object result in returnResults) {
                    if (result != null) { ResultField.Text = result.ToString(); }
                }
            }

        }

        /// <summary>
        /// Loop through the names of each plugin library and execute the 
        /// Operation function with the values from the Left and Right 
        /// NumericUpDown controls to divide the left value by the right value.
        /// </summary>
        private void DivideButton_Click(object sender, EventArgs e) {
            foreach (PluginLibrary library in calculatorPlugins) {
                // Neither control sets a range, so both start at 0 and Divide passes a zero
                // divisor unless Right is changed; the result for that case comes from the plugin.
                object[] returnResults = library.ExecuteMethodWithReturn(typeof(ICalculatorPluginDivision), 
                                                                         "Operation",
                                                                         (double)LeftSideValue.Value, 
                                                                         (double)RightSideValue.Value);
                foreach (object result in returnResults) {
                    if (result != null) { ResultField.Text = result.ToString(); }
                }
            }


        }
        #endregion

#endregion Private Methods

    }
}
