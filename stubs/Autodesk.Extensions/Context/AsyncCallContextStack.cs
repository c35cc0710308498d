// Stand-in for the maker's Autodesk.Extensions utility library: a stack that follows the async
// call context, so each flow of execution sees the items it pushed itself.
using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace Autodesk.Extensions.Context
{
    public class AsyncCallContextStack<T>
    {
        private readonly AsyncLocal<ImmutableStack<T>?> _stack = new();

        /// <summary>
        /// Pushes the item; disposing the result pops it again.
        /// </summary>
        public IDisposable Push(T item)
        {
            var previous = _stack.Value ?? ImmutableStack<T>.Empty;
            _stack.Value = previous.Push(item);
            return new Popper(() => _stack.Value = previous);
        }

        public bool TryGetTopContextualItem([MaybeNullWhen(false)] out T item)
        {
            var stack = _stack.Value;
            if (stack == null || stack.IsEmpty)
            {
                item = default;
                return false;
            }

            item = stack.Peek();
            return true;
        }

        private sealed class Popper(Action pop) : IDisposable
        {
            private Action? _pop = pop;

            public void Dispose()
            {
                _pop?.Invoke();
                _pop = null;
            }
        }
    }
}
