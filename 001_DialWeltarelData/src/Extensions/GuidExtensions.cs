/*
 * Treats a Guid as set when its text form has any character other than '0' or '-'.
 */
using System;
using System.Linq;

namespace Dial.Weltarel.Data.Extensions
{
    public static class GuidExtensions
    {
        public static bool IsSet(this Guid guid)
        {
            return !guid.ToString().ToList().All(c => c == '-' || c == '0');
        }
    }
}
