/*
 * Runs a command's handlers with event arguments the caller chooses, by reading the command's
 * non-public ExecuteAction delegate through reflection.
 */
using System;
using System.Reflection;
using Microsoft.Practices.CompositeUI.Commands;

namespace Qualerex.CompositeUI.Common
{
    public static class CustomCommandHelper
    {
        /// <summary>
        /// The field is looked up once, when the type is first used, and is then reused for every
        /// call.
        /// </summary>
        private static readonly FieldInfo executeActionField = typeof(Command).GetField("ExecuteAction", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Runs the command's handlers with these arguments (Command.Execute passes EventArgs.Empty only).
        /// </summary>
        public static void Execute(Command command, EventArgs args)
        {
            EventHandler handler = executeActionField.GetValue(command) as EventHandler;
            // A command with no handlers gives null here, and then nothing runs.
            if (handler != null)
            {
                handler(command, args);
            }
        }
    }
}
