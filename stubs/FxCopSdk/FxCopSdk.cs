// Stand-in for the FxCop SDK, a host program that no registry here serves: only the members that
// the PelneTec naming rule and its example host call. A rule's resolutions are read from the rules
// XML that it names, in FxCop's rules format.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.Cci;

namespace Microsoft.Cci
{
    public class TypeNodeList
    {
    }
}

namespace Microsoft.FxCop.Sdk
{
    public class Resolution
    {
        public Resolution(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }

    public class Problem
    {
        public Problem(Resolution resolution)
        {
            Resolution = resolution;
        }

        public Resolution Resolution { get; private set; }
    }

    public class ProblemCollection : Collection<Problem>
    {
    }
}

namespace Microsoft.FxCop.Sdk.Introspection
{
    public abstract class BaseIntrospectionRule
    {
        private readonly XElement rule;

        protected BaseIntrospectionRule(string name, string resourceName, Assembly resourceAssembly)
        {
            using (Stream rules = resourceAssembly.GetManifestResourceStream(resourceName + ".xml"))
            {
                rule = XDocument.Load(rules).Root.Elements("Rule").Single(r => (string)r.Attribute("TypeName") == name);
            }
            Problems = new ProblemCollection();
        }

        public ProblemCollection Problems { get; private set; }

        public virtual ProblemCollection Check(string namespaceName, TypeNodeList types)
        {
            return null;
        }

        protected Resolution GetNamedResolution(string name, params object[] arguments)
        {
            XElement resolution = rule.Elements("Resolution").Single(r => (string)r.Attribute("Name") == name);
            return new Resolution(string.Format(resolution.Value, arguments));
        }
    }
}
