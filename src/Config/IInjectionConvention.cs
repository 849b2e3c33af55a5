/*
 * Per-type convention hook, given the type registry and a list it may add types to.
 */
using System;
using System.Collections.Generic;

namespace CyreLin.Config
{
    public interface IInjectionConvention
    {
        void ProcessType(Type type, IInjectionTypeRegistry registry, IList<Type> typesToInstantiate);
    }
}
