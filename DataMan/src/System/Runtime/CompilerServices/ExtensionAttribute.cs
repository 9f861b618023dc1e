/*
 * Supplies the attribute the C# compiler puts on extension methods, for frameworks that lack it.
 */
#region Using Directives

using System;

#endregion

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ExtensionAttribute : Attribute
    {
    }
}
