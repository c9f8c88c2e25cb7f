/*
 * Lets an object announce focus requests through an event that carries the property name.
 */
using System;

namespace Wpf.Core
{
    public interface IRequestFocus
    {
        event EventHandler<FocusRequestedEventArgs> FocusRequested;
    }
}
