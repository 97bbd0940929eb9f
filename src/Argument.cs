/*
 * Guard helper that throws ArgumentNullException carrying the given parameter name when the passed
 * value is null.
 */
using System;

namespace Client
{
    internal class Argument
    {
        public static void VerifyNotNull(string argumentName, object argument)
        {
            if (argument == null)
            {
                throw new ArgumentNullException(argumentName);
            }
        }
    }
}
