/*
 * Tracks which command's data is current by holding it on an AsyncCallContextStack. Current
 * returns the top item, or null when nothing has been pushed. PushCurrentCommandData returns the
 * IDisposable from the stack's Push. The add-in registers this class as a singleton.
 */
using Autodesk.Extensions.Context;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    [ExcludeFromCodeCoverage]
    internal class RevitCurrentCommandContext : IRevitCurrentCommandContext
    {
        private readonly AsyncCallContextStack<IRevitCurrentCommandData> _currentCommandDataStack;

        public RevitCurrentCommandContext()
        {
            _currentCommandDataStack = new AsyncCallContextStack<IRevitCurrentCommandData>();
        }

        public IRevitCurrentCommandData Current
        {
            get
            {
                // An empty stack gives null here, and the scoped IRevitCurrentCommandData
                // registration turns that null into an error.
                if (!_currentCommandDataStack.TryGetTopContextualItem(out var result))
                {
                    return null;
                }
                else
                {
                    return result;
                }
            }
        }

        public IDisposable PushCurrentCommandData(IRevitCurrentCommandData input)
        {
            return _currentCommandDataStack.Push(input);
        }
    }
}
