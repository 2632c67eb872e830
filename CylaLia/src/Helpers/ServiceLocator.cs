/*
 * Provides one lazily created registry that maps contract types to lazily built services. Register
 * stores a factory per contract and replaces any earlier one. Get builds the instance on first
 * request, returns that same instance afterwards, and returns null for an unregistered type.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.Helpers
{
    public sealed class ServiceLocator
    {
        public static ServiceLocator Instance { get { return instance.Value; } }

        readonly Dictionary<Type, Lazy<object>> registeredServices = new Dictionary<Type, Lazy<object>>();

        static readonly Lazy<ServiceLocator> instance = new Lazy<ServiceLocator>(() => new ServiceLocator());

        public void Register<TContract, TService>() where TService : new()
        {
            // The new() constraint requires TService to have a public parameterless constructor.
            registeredServices[typeof(TContract)] = new Lazy<object>(() => Activator.CreateInstance(typeof(TService)));
        }

        public T Get<T>() where T : class
        {
            if (registeredServices.TryGetValue(typeof(T), out var found))
            {
                // TService is not constrained to implement TContract, so this cast throws if the
                // registered service does not implement T.
                return (T)found.Value;
            }
            return default(T);
        }
    }
}
