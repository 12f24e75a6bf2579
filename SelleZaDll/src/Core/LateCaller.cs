using System;
using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// Sets a member by name on an object (late binding).
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class LateCaller
	{
		internal static void Invoke(object instance, Type type, string memberName, object[] arguments, string[] argumentNames, Type[] typeArguments)
		{
			NewLateBinding.LateSet(instance, type, memberName, arguments, argumentNames, typeArguments);
		}
	}
}
