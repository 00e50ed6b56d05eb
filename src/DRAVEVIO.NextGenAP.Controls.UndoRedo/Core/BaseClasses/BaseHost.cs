/*
 * A WPF ItemsControl that gives every host instance its own Guid.
 */
using System;
using System.Windows.Controls;

namespace Dravevio.NextGenAP.Core.BaseClasses
{
    public class BaseHost : ItemsControl
    {
        public Guid Id { get; } = Guid.NewGuid();
    }
}
