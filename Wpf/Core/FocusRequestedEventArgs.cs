/*
 * Event data for a focus request, holding a property name set at construction that outside code
 * cannot change.
 */
using System;

namespace Wpf.Core
{
    public class FocusRequestedEventArgs : EventArgs
    {
        public string PropertyName { get; private set; }

        public FocusRequestedEventArgs(string propertyName)
        {
            PropertyName = propertyName;
        }
    }
}
