// Stand-in for the maker's Autodesk.Extensions utility library: builds a type from the container.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Extensions
{
    public static class ServiceProviderExtensions
    {
        /// <summary>
        /// Builds T whether or not it is registered, resolving its constructor arguments from the
        /// provider.
        /// </summary>
        public static T Create<T>(this IServiceProvider provider)
        {
            return ActivatorUtilities.CreateInstance<T>(provider);
        }
    }
}
