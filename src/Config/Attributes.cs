/*
 * These attributes only store values: a Type on a class, a Type on an interface, and singleton
 * flags on a class. None of them contains logic, so their effect depends entirely on whatever code
 * reads them.
 */
using System;

namespace CyreLin.Config
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ImplementsInjectionInterfaceAttribute : Attribute
    {
        public ImplementsInjectionInterfaceAttribute(Type typeImplemented)
        {
            TypeImplemented = typeImplemented;
        }

        public Type TypeImplemented { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Interface)]
    public class InjectByDefaultUsingAttribute : Attribute
    {
        public InjectByDefaultUsingAttribute(Type typeToForwardTo)
        {
            TypeToForwardTo = typeToForwardTo;
        }

        public Type TypeToForwardTo { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class InjectedSingletonAttribute : Attribute
    {
        /// <summary>
        /// With no arguments, IsSingleton defaults to true, so a bare [InjectedSingleton] marks the
        /// class as a singleton.
        /// </summary>
        public InjectedSingletonAttribute()
        {
            IsSingleton = true;
        }

        public InjectedSingletonAttribute(bool isSingleton)
        {
            IsSingleton = isSingleton;
        }

        public bool IsSingleton { get; private set; }
        /// <summary>
        /// AutoInstantiate can only be set through a named argument and stays false unless set.
        /// </summary>
        public bool AutoInstantiate { get; set; }
    }
}
