using System;

namespace PelleVo
{
    class CommandLineArguments
    {
        public string[] arguments;

        public CommandLineArguments(string[] args)
        {
            arguments = args;
        }

        /// <summary>
        /// Check if a specific argument was passed in.
        /// </summary>
        /// <param name="argument"></param>
        /// <returns></returns>
        public bool FindArgument(string argument)
        {
            // Only the stored arguments are lowered, so the argument searched for must already be
            // lower case to match.
            return Array.Find(arguments, arg => arg.ToLower().Equals(argument)) != null;
        }
    }
}
