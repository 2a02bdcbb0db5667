// Stand-in for the Composite UI Application Block (CAB), written for this module: commands.
using System;

namespace Microsoft.Practices.CompositeUI.Commands
{
    public class Command
    {
        /// <summary>
        /// Nothing here raises ExecuteAction, unlike CAB.
        /// </summary>
        public event EventHandler ExecuteAction;
    }

    /// <summary>Attaches an (object sender, EventArgs e) method to the named command of the root work item.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class CommandHandlerAttribute : Attribute
    {
        public CommandHandlerAttribute(string commandName)
        {
            CommandName = commandName;
        }

        public string CommandName { get; private set; }
    }
}
