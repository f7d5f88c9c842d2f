// Stand-in for the Visual J# code provider, which no machine here can have: it compiles nothing
// and answers with one compiler error, so PluginFactory's own error path runs.
using System;
using System.CodeDom.Compiler;

namespace Microsoft.VJSharp
{
    public class VJSharpCodeProvider : CodeDomProvider
    {
        public override CompilerResults CompileAssemblyFromFile(CompilerParameters options, params string[] fileNames)
        {
            CompilerResults results = new CompilerResults(options.TempFiles);
            results.Errors.Add(new CompilerError(fileNames[0], 0, 0, "VJS0001", "The J# compiler is not available."));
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
