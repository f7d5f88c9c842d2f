// Does the FxCop host's part for the NamespacePrefix rule: checks each namespace name that it is
// given, each check starting with empty Problems, and prints each problem's resolution text.
using System;
using Microsoft.Cci;
using Microsoft.FxCop.Sdk;
using PelneTec.Naming;

namespace NamespaceCheck
{
    static class Program
    {
        static void Main(string[] namespaceNames)
        {
            NamespacePrefix rule = new NamespacePrefix();
            foreach (string namespaceName in namespaceNames)
            {
                rule.Problems.Clear();
                foreach (Problem problem in rule.Check(namespaceName, new TypeNodeList()))
                    Console.WriteLine(problem.Resolution.Text);
            }
        }
    }
}
