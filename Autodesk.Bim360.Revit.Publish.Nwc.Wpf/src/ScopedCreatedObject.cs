/*
 * Wraps an object of type T produced by the provider's Create extension and hands its lifetime and
 * disposal to ScopedObjectImpl.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf
{
    /// <inheritdoc cref="IScopedObject{T}" />
    public sealed class ScopedCreatedObject<T> : IScopedObject<T>
    {
        private readonly ScopedObjectImpl<T> _impl;
        
        public ScopedCreatedObject(IServiceProvider provider, params IDisposable[] args)
        {
            // Passes true as the flag, where ScopedRequiredObject passes false, along with the
            // extra disposables.
            _impl = new ScopedObjectImpl<T>(provider, serviceProvider => serviceProvider.Create<T>(), 
                true, args);
        }

        public T Object => _impl.Object;

        public void Dispose()
        {
            _impl.Dispose();
        }
    }
}
