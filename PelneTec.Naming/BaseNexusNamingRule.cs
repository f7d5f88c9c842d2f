/*
 * Gives FxCop introspection rules a common base that binds each rule name to the
 * PelneTec.Naming.NamingRules resource in this assembly.
 */
using System;
using Microsoft.FxCop.Sdk.Introspection;
using Microsoft.Cci;
using Microsoft.FxCop.Sdk ;

namespace PelneTec.Naming
{
	[CLSCompliant(false)]
	public abstract class BaseNexusNamingRule : BaseIntrospectionRule
	{
		protected BaseNexusNamingRule(string name) : base(name,"PelneTec.Naming.NamingRules", typeof(BaseNexusNamingRule).Assembly)
		{      
		}
	}
}
