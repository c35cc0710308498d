/*
 * Creates a dependency-injection scope from the given provider, builds one object from that
 * scope's services, and ties the lifetimes of the scope, the object and the extra disposables
 * together. Disposing releases the object if asked to, then the scope, then each extra disposable
 * in array order. After that, reading the object throws.
 */
using Microsoft.Extensions.DependencyInjection;
using Autodesk.Extensions;
using System;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf
{
    public class ScopedObjectImpl<T> : IScopedObject<T>
    {
        private readonly IDisposable[] _args;
        private readonly bool _disposeObject;
        private readonly T _heldObject;
        private bool _disposed;

        public ScopedObjectImpl(IServiceProvider provider, Func<IServiceProvider, T> objectGeneratorFunc, bool disposeObject, params IDisposable[] args)
        {
            Check.IsNotNull(provider, nameof(provider));
            // The scope must exist before the generator runs, because the object is resolved from
            // the scope's services.
            Scope = provider.CreateScope();
            try
            {
                _heldObject = objectGeneratorFunc(Scope.ServiceProvider);
            }
            catch
            {
                // The caller gets no object to dispose, so the scope and the disposables end here.
                Scope.Dispose();
                foreach (var disposable in args)
                {
                    disposable.Dispose();
                }
                throw;
            }
            _args = args;
            _disposeObject = disposeObject;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public T Object
        {
            get
            {
                if (_disposed)
                {
                    throw new ObjectDisposedException(nameof(ScopedObjectImpl<T>), "Cannot access a disposed object");
                }
                return _heldObject;
            }
        }

        private IServiceScope Scope { get; }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing || _disposed)
            {
                return;
            }

            // This flag is set before anything is released, so a second Dispose call returns early
            // and nothing is released twice.
            _disposed = true;

            // If disposeObject is false, or the held object does not implement IDisposable, the
            // object stays alive for whoever owns it.
            if (_disposeObject)
            {
                (_heldObject as IDisposable)?.Dispose();
            }
            Scope.Dispose();
            foreach (var disposable in _args)
            {
                disposable.Dispose();
            }
        }
    }
}
