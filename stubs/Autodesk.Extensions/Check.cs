// Stand-in for the maker's Autodesk.Extensions utility library: argument checks, callable as
// Check.IsNotNull(x, name) or as the extension x.IsNotNull(name).
using System;
using System.Runtime.CompilerServices;

namespace Autodesk.Extensions
{
    public static class Check
    {
        public static void IsNotNull(this object? value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }

        public static void IsNotNullOrWhitespace(this string? value, string name)
        {
            IsNotNull(value, name);
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new ArgumentException("Value must not be empty or whitespace", name);
            }
        }

        public static void CheckNotNull(this object? value, [CallerArgumentExpression(nameof(value))] string name = "")
        {
            IsNotNull(value, name);
        }
    }
}
