// Replaces the protection runtime's type-token resolver (TypeTokenResolver.TokenResolver): turns a
// metadata type token of the calling assembly into its runtime type handle.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace TypeTokenResolver
{
    public static class TokenResolver
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RuntimeTypeHandle e53w34m968awCm9P85taUZe(int token)
        {
            Module module = Assembly.GetCallingAssembly().ManifestModule;
            return module.ResolveType(token).TypeHandle;
        }
    }
}
