// Stand-in for the Rg.Plugins.Popup library (not served by any registry here): only the members this app calls.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    // A plain in-memory stack of open popups. The device stand-in listens to Pushed and Popped to
    // send Appearing/Disappearing and to mark the page platform-enabled.
    public class PopupNavigation
    {
        public static PopupNavigation Instance { get; } = new PopupNavigation();

        readonly List<PopupPage> stack = new List<PopupPage>();

        public event EventHandler<PopupNavigationEventArgs> Pushed;
        public event EventHandler<PopupNavigationEventArgs> Popped;

        // Bottom first, top last.
        public IReadOnlyList<PopupPage> PopupStack => stack.AsReadOnly();

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            stack.Add(page);
            // Parented to the application, so DynamicResource and the app's styles reach it.
            if (page.Parent == null && Application.Current != null)
                page.Parent = Application.Current;
            Pushed?.Invoke(this, new PopupNavigationEventArgs(page));
            return Task.CompletedTask;
        }

        // Closes the top popup; with none open it does nothing.
        public Task PopAsync(bool animate = true)
        {
            if (stack.Count > 0)
                PopTop();
            return Task.CompletedTask;
        }

        public Task PopAllAsync(bool animate = true)
        {
            while (stack.Count > 0)
                PopTop();
            return Task.CompletedTask;
        }

        void PopTop()
        {
            var page = stack[stack.Count - 1];
            stack.RemoveAt(stack.Count - 1);
            Popped?.Invoke(this, new PopupNavigationEventArgs(page));
            if (page.Parent != null && page.Parent == Application.Current)
                page.Parent = null;
        }
    }

    public class PopupNavigationEventArgs : EventArgs
    {
        public PopupNavigationEventArgs(PopupPage page)
        {
            Page = page;
        }

        public PopupPage Page { get; }
    }
}
