/*
 * Gives static access to one Autofac container for the whole app. SetResolver must be called
 * exactly once before any Resolve or RegisterViewModel call. Reading the container earlier throws
 * a NullReferenceException, and setting it a second time throws an InvalidOperationException.
 */
using System;
using Autofac;

namespace NorviBex
{
    public static class Resolver
    {
        static IContainer instance;
        static IContainer Instance
        {
            get
            {
                if (!IsSet)
                {
                    throw new NullReferenceException("Resolver has not been set. Please set it by calling Resolver.SetResolver(resolver) method.");
                }
                return instance;
            }
            set
            {
                if (IsSet)
                {
                    throw new InvalidOperationException("Resolver can only be set once.");
                }
                instance = value;
            }
        }

        public static void RegisterViewModel<TViewModel>()
        {
            // Adds a registration to the existing container instead of building a new one; each
            // call registers the type again.
            var builder = new ContainerBuilder();
            builder.RegisterType<TViewModel>();
            builder.Update(Instance);
        }

        public static bool IsSet
        {
            get
            {
                // Reads the field directly, so checking IsSet never throws.
                return instance != null;
            }
        }

        public static void SetResolver(IContainer resolver)
        {
            Instance = resolver;
        }

        public static T Resolve<T>() where T : class
        {
            return Instance.Resolve<T>();
        }

        public static object Resolve(Type type)
        {
            return Instance.Resolve(type);
        }
    }
}
