using System;
using System.ComponentModel;

namespace Legislator.BackstageViewControls.Controllers
{
    /// <summary>
    /// Keeps a controller's item-click events by name, so a backstage item named like an event
    /// raises that event when it is clicked.
    /// </summary>
    public abstract class ItemClickControllerBase
    {
        private readonly EventHandlerList itemClickEvents = new EventHandlerList();

        protected void AddItemClick(string name, Delegate handler)
        {
            itemClickEvents.AddHandler(name, handler);
        }

        protected void RemoveItemClick(string name, Delegate handler)
        {
            itemClickEvents.RemoveHandler(name, handler);
        }

        /// <summary>
        /// Raises the EventHandler event of that name, as a click on the item of that name does.
        /// </summary>
        public void RaiseItemClick(string name)
        {
            (itemClickEvents[name] as EventHandler)?.Invoke(this, EventArgs.Empty);
        }

        protected void Raise<TEventArgs>(string name, TEventArgs e) where TEventArgs : EventArgs
        {
            (itemClickEvents[name] as EventHandler<TEventArgs>)?.Invoke(this, e);
        }

        protected Delegate GetItemClick(string name)
        {
            return itemClickEvents[name];
        }
    }
}
