// Stand-in for the Composite UI Application Block (CAB), written for this module: smart parts and workspaces.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Microsoft.Practices.CompositeUI.SmartParts
{
    public interface ISmartPartInfo
    {
        string Title { get; set; }
        string Description { get; set; }
    }

    public interface ISmartPartInfoProvider
    {
        ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType);
    }

    public interface IWorkspace
    {
        event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;
        void Show(object smartPart);
        void Close(object smartPart);
    }

    public class SmartPartInfoProvider : Component, ISmartPartInfoProvider
    {
        private readonly List<ISmartPartInfo> items = new List<ISmartPartInfo>();

        public List<ISmartPartInfo> Items
        {
            get { return items; }
        }

        /// <summary>The first item of the given type, else null.</summary>
        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            return items.Find(smartPartInfoType.IsInstanceOfType);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SmartPartAttribute : Attribute
    {
    }

    public class WorkspaceCancelEventArgs : CancelEventArgs
    {
        public WorkspaceCancelEventArgs(object smartPart)
        {
            SmartPart = smartPart;
        }

        public object SmartPart { get; private set; }
    }
}
