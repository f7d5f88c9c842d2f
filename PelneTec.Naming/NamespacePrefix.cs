/*
 * Flags any namespace whose name does not begin with Nexus.WorldBuilder, reporting one problem
 * built from the rule's Default resolution.
 */
using System;
using Microsoft.FxCop.Sdk;
using Microsoft.FxCop.Sdk.Introspection;
using Microsoft.Cci;

namespace PelneTec.Naming
{
	[CLSCompliant(false)]
	public sealed class NamespacePrefix : BaseNexusNamingRule
	{
		public NamespacePrefix()
			: base("NamespacePrefix")
		{
		}

		public override ProblemCollection Check(string namespaceName, TypeNodeList types)
		{
			if (!namespaceName.StartsWith("Nexus.WorldBuilder"))
			{
				// namespaceName fills the Default resolution's message placeholder.
				Resolution resolution = GetNamedResolution("Default",namespaceName);
				Problems.Add(new Problem (resolution));
			}
			return Problems ;
		}
	}
}
