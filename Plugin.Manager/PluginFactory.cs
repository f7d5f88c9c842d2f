using System;
using System.IO;
using System.Reflection;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Plugin.Manager
{
    internal class PluginFactory
    {
        #region Compilation

        /// <summary>
        /// A collection of compiler errors indicating the reason for a failed compilation.
        /// </summary>
        public CompilerErrorCollection CompileErrors
        {
            get { return compileErrors; }
        }

        /// <summary>
        /// Compiles in memory the specified plug-in source file and returns its compiled in-memory assembly.
        /// </summary>
        /// <param name="fileName">the name of the file to compile</param>
        /// <returns>an <see cref="Assembly"/> object that represents the compiled plug-in source file</returns>
        public Assembly CompilePluginSource(string fileName)
        {
            // Wraps the single file in a one-element list so all overloads go through the list
            // overload with a null reference list.
            return CompilePluginSource(new List<string>(new string[] { fileName }), null);
        }

        /// <summary>
        /// Compiles in memory the specified plug-in source file and returns its compiled in-memory assembly.
        /// </summary>
        /// <param name="fileNames">a list of files to compile</param>
        /// <returns>an <see cref="Assembly"/> object that represents the compiled plug-in source file</returns>
        public Assembly CompilePluginSource(List<string> fileNames)
        {
            return CompilePluginSource(fileNames, null);
        }

        /// <summary>
        /// Compiles in memory the specified plug-in source file using the provided references.
        /// </summary>
        /// <param name="fileName">the name of the file to compile</param>
        /// <param name="references">any additional assembly-based compilation references</param>
        /// <returns>an <see cref="Assembly"/> object that represents the compiled plug-in source file</returns>
        public Assembly CompilePluginSource(string fileName, List<string> references)
        {
            return CompilePluginSource(new List<string>(new string[] { fileName }), references);
        }

        /// <summary>
        /// Compiles in memory the specified plug-in source file using the provided references.
        /// </summary>
        /// <param name="fileNames">a list of files to compile</param>
        /// <param name="references">any additional assembly-based compilation references</param>
        /// <returns>an <see cref="Assembly"/> object that represents the compiled plug-in source file</returns>
        public Assembly CompilePluginSource(List<string> fileNames, List<string> references)
        {
            // The language is taken from the file extension and all files must share it; an empty
            // list leaves it null and falls to the invalid-extension error.
            string language = null;

            foreach (string fileName in fileNames)
            {
                // Lower-cased, so ".CS" matches the case labels below.
                string fileLanguage = Path.GetExtension(fileName).ToLowerInvariant();

                if (language == null)
                    language = fileLanguage;    // First language
                else if (language != fileLanguage)
                    throw new ArgumentException("All source code files must be written in the same language!");
            }

            // Create a compiler for the language
            CodeDomProvider compiler = null;
            switch (language)
            {
                case ".cs":
                    compiler = new Microsoft.CSharp.CSharpCodeProvider();
                    break;
                case ".vb":
                    compiler = new Microsoft.VisualBasic.VBCodeProvider();
                    break;
                case ".js":
                    compiler = new Microsoft.JScript.JScriptCodeProvider();
                    break;
                default:
                    throw new InvalidOperationException("Invalid source code file extension!");
            }

            // Setup our options
            CompilerParameters options = new CompilerParameters();
            // Builds a library held in memory only, without debug information, so nothing is
            // written to the plugin folder.
            options.CompilerOptions = "/target:library /optimize";
            options.GenerateExecutable = false;
            options.GenerateInMemory = true;
            options.IncludeDebugInformation = false;

            // References
            options.ReferencedAssemblies.Add("mscorlib.dll");
            options.ReferencedAssemblies.Add("System.dll");

            // These are resolved by simple file name, so the host's API assemblies must be found
            // on the compiler's reference path.
            options.ReferencedAssemblies.Add("Plugin.API.dll");
            options.ReferencedAssemblies.Add("Plugin.ExampleInterfaces.dll");

            // .Net Framework 2.0 references
            options.ReferencedAssemblies.Add("System.Configuration.Install.dll");
            options.ReferencedAssemblies.Add("System.Data.dll");
            options.ReferencedAssemblies.Add("System.Design.dll");
            options.ReferencedAssemblies.Add("System.DirectoryServices.dll");
            options.ReferencedAssemblies.Add("System.Drawing.Design.dll");
            options.ReferencedAssemblies.Add("System.Drawing.dll");
            options.ReferencedAssemblies.Add("System.EnterpriseServices.dll");
            options.ReferencedAssemblies.Add("System.Management.dll");
            options.ReferencedAssemblies.Add("System.Runtime.Remoting.dll");
            options.ReferencedAssemblies.Add("System.Runtime.Serialization.Formatters.Soap.dll");
            options.ReferencedAssemblies.Add("System.Security.dll");
            options.ReferencedAssemblies.Add("System.ServiceProcess.dll");
            options.ReferencedAssemblies.Add("System.Web.dll");
            options.ReferencedAssemblies.Add("System.Web.RegularExpressions.dll");
            options.ReferencedAssemblies.Add("System.Web.Services.dll");
            options.ReferencedAssemblies.Add("System.Windows.Forms.dll");
            options.ReferencedAssemblies.Add("System.Xml.dll");
            options.ReferencedAssemblies.Add("Accessibility.dll");

            // VSA reference for compiling JScript.NET                        
            options.ReferencedAssemblies.Add("Microsoft.Vsa.dll");            

            // Any additional references
            if (references != null)
            {
                foreach (string reference in references)
                {
                    // Skips references already in the list, so callers can pass any of the
                    // defaults without duplicating them.
                    if (!options.ReferencedAssemblies.Contains(reference))
                        options.ReferencedAssemblies.Add(reference);
                }
            }

            // Compile the code
            CompilerResults results = compiler.CompileAssemblyFromFile(options, fileNames.ToArray());

            // Set compile errors
            compileErrors = results.Errors;

            // Any entry in Errors counts as failure, including warnings, since
            // CompilerErrorCollection holds both; the details stay in CompileErrors.
            if (compileErrors.Count > 0)
                throw new Exception("Error(s) occurred while compiling source file(s).");

            return results.CompiledAssembly;
        }

        /// <summary>
        /// <see cref="CompileErrors"/>
        /// </summary>
        private CompilerErrorCollection compileErrors = new CompilerErrorCollection();

        #endregion
    }
}
