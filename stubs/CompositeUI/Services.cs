// Stand-in for the Composite UI Application Block (CAB), written for this module: the services of a work item.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.CompositeUI.Services
{
    public class ServiceCollection
    {
        private readonly WorkItem workItem;
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        internal ServiceCollection(WorkItem workItem)
        {
            this.workItem = workItem;
        }

        public void Add<TService>(TService serviceInstance)
        {
            services.Add(typeof(TService), serviceInstance);
        }

        public TService Get<TService>()
        {
            return (TService)Get(typeof(TService));
        }

        /// <summary>The service registered for the type here or in a parent work item, else null.</summary>
        public object Get(Type serviceType)
        {
            object service;
            if (services.TryGetValue(serviceType, out service))
            {
                return service;
            }
            return workItem.Parent == null ? null : workItem.Parent.Services.Get(serviceType);
        }
    }
}
