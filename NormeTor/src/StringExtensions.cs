/*
 * Extension returns false for null, empty or whitespace-only text, true otherwise.
 */
using System;

namespace NormeTor
{
    public static class StringExtensions
    {
        public static Boolean IsNotEmpty(this String value)
        {
            return !String.IsNullOrWhiteSpace(value);
        }
    }
}
