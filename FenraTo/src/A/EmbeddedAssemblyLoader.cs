using System;
using System.Reflection;
using System.Security.Cryptography;
namespace A
{
    class EmbeddedAssemblyLoader
    {
        static readonly Assembly ResourceAssembly;
        /// <summary>
        /// Both handlers are attached before Assembly.Load below, because that name exists only as
        /// a manifest resource and is loaded through OnAssemblyResolve.
        /// </summary>
        static EmbeddedAssemblyLoader()
        {
            AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(OnResourceResolve);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);
            Assembly executing = Assembly.GetExecutingAssembly();
            string resourceName = GetResourceName(executing);
            ResourceAssembly = Assembly.Load(resourceName);
        }
        internal static void Initialize()
        {
        }
        static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            var executing = Assembly.GetExecutingAssembly();
            string resourceName = GetResourceName(executing);
            Assembly result;
            // Only names that begin with this assembly's simple name plus '&' are handled. Any
            // other request returns null and falls through to other handlers.
            if (args.Name.StartsWith(resourceName))
            {
                System.IO.Stream stream = executing.GetManifestResourceStream(resourceName);
                byte[] data = LK.IZ(97, stream);
                result = Assembly.Load(data);
            }
            else
            {
                result = null;
            }
            return result;
        }
        static string GetResourceName(Assembly assembly)
        {
            string name = assembly.FullName;
            int index = name.IndexOf(',');
            if (index >= 0)
                name = name.Substring(0, index);
            return name + '&';
        }
        static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
        {
            // While the static constructor is still loading ResourceAssembly, this returns null
            // for every resource request.
            if (EmbeddedAssemblyLoader.ResourceAssembly != null)
            {
                foreach (string resource in EmbeddedAssemblyLoader.ResourceAssembly.GetManifestResourceNames())
                    if (resource == args.Name)
                        return EmbeddedAssemblyLoader.ResourceAssembly;
                return null;
            }
            return EmbeddedAssemblyLoader.ResourceAssembly;
        }
    }
}
