using System;
using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// Reads a member by name on an object (late binding).
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class LateBinder
	{
		internal static object Invoke(object instance, Type type, string memberName, object[] arguments, string[] argumentNames, Type[] typeArguments, bool[] copyBack)
		{
			return NewLateBinding.LateGet(instance, type, memberName, arguments, argumentNames, typeArguments, copyBack);
		}
	}
}
