using System.Reflection;
using System.Resources;
using BriroRex.BLL.Authentication;

[assembly: AssemblyCulture("")]
[assembly: NeutralResourcesLanguageAttribute("en-IN")]
[assembly: AssemblyInfo("Authentication_BLL")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.3999.1")]
