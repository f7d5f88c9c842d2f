// Stand-in for the JScript .NET code provider (Microsoft.JScript), which Mono lacks: it compiles nothing
// and answers with one compiler error, so PluginFactory's own error path runs.
using System;
using System.CodeDom.Compiler;

namespace Microsoft.JScript
{
    public class JScriptCodeProvider : CodeDomProvider
    {
        public override CompilerResults CompileAssemblyFromFile(CompilerParameters options, params string[] fileNames)
        {
            CompilerResults results = new CompilerResults(options.TempFiles);
            results.Errors.Add(new CompilerError(fileNames[0], 0, 0, "JS0001", "The JScript .NET compiler is not available."));
            return results;
        }

        [Obsolete]
        public override ICodeGenerator CreateGenerator()
        {
            throw new NotSupportedException();
        }

        [Obsolete]
        public override ICodeCompiler CreateCompiler()
        {
            throw new NotSupportedException();
        }
    }
}
