/*
 * Declares an internal attribute whose constructor accepts one string but never stores it.
 */
using System;

namespace BriroRex.BLL.Authentication
{
    internal class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
