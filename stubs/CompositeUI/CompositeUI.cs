// Stand-in for the Composite UI Application Block (CAB), written for this module: work items, their build-up,
// controllers and module start.
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI
{
    public class WorkItem
    {
        public WorkItem()
        {
            Items = new ManagedObjectCollection(this);
            Services = new ServiceCollection(this);
            State = new State();
            Workspaces = new WorkspaceCollection(this);
            Commands = new CommandCollection(this);
            WorkItems = new WorkItemCollection(this);
        }

        public WorkItem Parent { get; internal set; }

        public WorkItem RootWorkItem
        {
            get { return Parent == null ? this : Parent.RootWorkItem; }
        }

        public ManagedObjectCollection Items { get; private set; }
        public ServiceCollection Services { get; private set; }
        public State State { get; private set; }
        public WorkspaceCollection Workspaces { get; private set; }
        public CommandCollection Commands { get; private set; }
        public WorkItemCollection WorkItems { get; private set; }

        /// <summary>Fills the [Dependency], [CreateNew] and [ServiceDependency] properties and attaches the [CommandHandler] methods.</summary>
        internal void BuildUp(object item)
        {
            foreach (PropertyInfo property in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = property.PropertyType;
                if (Attribute.IsDefined(property, typeof(DependencyAttribute)))
                {
                    property.SetValue(item, type.IsInstanceOfType(this) ? this : Services.Get(type), null);
                }
                else if (Attribute.IsDefined(property, typeof(CreateNewAttribute)))
                {
                    object created = Activator.CreateInstance(type);
                    BuildUp(created);
                    property.SetValue(item, created, null);
                }
                else if (Attribute.IsDefined(property, typeof(ServiceDependencyAttribute)))
                {
                    object service = Services.Get(type);
                    if (service == null)
                    {
                        // A missing service throws InvalidOperationException in this stub, while
                        // CAB itself raises its ServiceMissingException.
                        throw new InvalidOperationException("No service of type " + type.FullName + " is registered.");
                    }
                    property.SetValue(item, service, null);
                }
            }
            AttachCommandHandlers(item, true);
        }

        internal void AttachCommandHandlers(object item, bool bAttach)
        {
            foreach (MethodInfo method in item.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                foreach (CommandHandlerAttribute attribute in method.GetCustomAttributes(typeof(CommandHandlerAttribute), true))
                {
                    EventHandler handler = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), item, method);
                    if (bAttach)
                    {
                        Commands[attribute.CommandName].ExecuteAction += handler;
                    }
                    else
                    {
                        Commands[attribute.CommandName].ExecuteAction -= handler;
                    }
                }
            }
        }
    }

    /// <summary>The objects of a work item by id; adding builds an object up, removing detaches its command handlers.</summary>
    public class ManagedObjectCollection
    {
        private readonly WorkItem workItem;
        private readonly Dictionary<string, object> items = new Dictionary<string, object>();

        internal ManagedObjectCollection(WorkItem workItem)
        {
            this.workItem = workItem;
        }

        private void Add(object item, string id)
        {
            items.Add(id ?? Guid.NewGuid().ToString(), item);
            workItem.BuildUp(item);
        }

        public T AddNew<T>(string id) where T : new()
        {
            T item = new T();
            Add(item, id);
            return item;
        }

        public T AddNew<T>() where T : new()
        {
            return AddNew<T>(null);
        }

        /// <summary>The item of this id when it is a T, else null.</summary>
        public T Get<T>(string id) where T : class
        {
            object item;
            items.TryGetValue(id, out item);
            return item as T;
        }

        public void Remove(object item)
        {
            foreach (KeyValuePair<string, object> pair in items)
            {
                if (ReferenceEquals(pair.Value, item))
                {
                    items.Remove(pair.Key);
                    workItem.AttachCommandHandlers(item, false);
                    return;
                }
            }
        }
    }

    public class State
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>The value stored under the key, null when unset.</summary>
        public object this[string key]
        {
            get
            {
                object value;
                values.TryGetValue(key, out value);
                return value;
            }
            set { values[key] = value; }
        }
    }

    public class WorkspaceCollection
    {
        private readonly WorkItem workItem;
        private readonly Dictionary<string, IWorkspace> workspaces = new Dictionary<string, IWorkspace>();

        internal WorkspaceCollection(WorkItem workItem)
        {
            this.workItem = workItem;
        }

        public void Add(IWorkspace workspace, string name)
        {
            workspaces.Add(name, workspace);
        }

        /// <summary>The workspace of this name here or in a parent work item, else null.</summary>
        public IWorkspace this[string name]
        {
            get
            {
                IWorkspace workspace;
                if (workspaces.TryGetValue(name, out workspace))
                {
                    return workspace;
                }
                return workItem.Parent == null ? null : workItem.Parent.Workspaces[name];
            }
        }
    }

    /// <summary>One command per name for the whole tree of work items (kept by the root), created on first use.</summary>
    public class CommandCollection
    {
        private readonly WorkItem workItem;
        private readonly Dictionary<string, Command> commands = new Dictionary<string, Command>();

        internal CommandCollection(WorkItem workItem)
        {
            this.workItem = workItem;
        }

        public Command this[string name]
        {
            get
            {
                if (workItem.Parent != null)
                {
                    return workItem.RootWorkItem.Commands[name];
                }
                Command command;
                if (!commands.TryGetValue(name, out command))
                {
                    command = new Command();
                    commands.Add(name, command);
                }
                return command;
            }
        }
    }

    public class WorkItemCollection
    {
        private readonly WorkItem workItem;

        internal WorkItemCollection(WorkItem workItem)
        {
            this.workItem = workItem;
        }

        /// <summary>Creates a child work item of this one and builds it up.</summary>
        public T AddNew<T>() where T : WorkItem, new()
        {
            // The child is only given its parent and built up. This stub keeps no list of
            // children, unlike CAB, whose WorkItems collection holds each child under an id for
            // later lookup.
            T child = new T();
            child.Parent = workItem;
            workItem.BuildUp(child);
            return child;
        }
    }

    /// <summary>Base of the controllers: gets its work item at build-up.</summary>
    public class Controller
    {
        [Dependency]
        public WorkItem WorkItem { protected get; set; }
    }

    /// <summary>The module's start, called by the host.</summary>
    public abstract class ModuleInit
    {
        public virtual void Load()
        {
        }
    }

    /// <summary>The property gets the service registered for its type (looked up to the root work item).</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ServiceDependencyAttribute : Attribute
    {
    }
}
