/*
 * Defines an internal attribute that accepts one string and keeps nothing from it.
 */
using System;

namespace A
{
    class AssemblyInfoAttribute:Attribute
    {
        /// <summary>
        /// The string is ignored, so applied attributes expose no readable value.
        /// </summary>
        public AssemblyInfoAttribute(String str) { }
    }
}
