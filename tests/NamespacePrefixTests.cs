/*
 * Runs the NamespacePrefix rule on single namespace names. It expects one problem, whose
 * resolution quotes the name, when the name does not begin with Nexus.WorldBuilder, and no
 * problems otherwise.
 */
using System.Linq;
using Microsoft.Cci;
using PelneTec.Naming;
using Xunit;

namespace Plugin.Tests
{
    public class NamespacePrefixTests
    {
        /// <summary>
        /// The lower-case third case expects a report, so these tests require a case-sensitive
        /// prefix match.
        /// </summary>
        [Theory]
        [InlineData("Acme.Tools", true)]
        [InlineData("Nexus.WorldBuilder.Terrain", false)]
        [InlineData("nexus.worldbuilder.Terrain", true)]
        public void NamespaceOutsideNexusWorldBuilderIsReportedByName(string namespaceName, bool reported)
        {
            string[] expected = reported ? new[] { "Rename namespace '" + namespaceName + "' so that it begins with 'Nexus.WorldBuilder'." } : new string[0];
            // A new rule is built for each case, so no problems from an earlier Check are counted.
            Assert.Equal(expected, new NamespacePrefix().Check(namespaceName, new TypeNodeList()).Select(problem => problem.Resolution.Text));
        }
    }
}
