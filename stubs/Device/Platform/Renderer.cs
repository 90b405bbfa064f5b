// Stand-in of the phone for running the app's shared code on net10.0 (no phone, no emulator): not a rebuilt platform.
// Adapted from shared/reference/headless-forms; also shows Rg.Plugins.Popup popups.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    /// <summary>
    /// Does the few things a native renderer does for the shared code: marks elements platform-enabled
    /// (Page.DisplayAlert/ActionSheet/Prompt are deferred until then) and sends Appearing/Disappearing
    /// (Xamarin.Forms core never sends them itself: not for MainPage, not on PushAsync/PopAsync/modals).
    /// Popups (Rg.Plugins.Popup) lie over the page beneath, which stays shown, as on the phone.
    /// </summary>
    public sealed class HeadlessRenderer
    {
        readonly Application _app;
        readonly HashSet<NavigationPage> _hooked = new HashSet<NavigationPage>();
        Page _shownMain;

        HeadlessRenderer(Application app)
        {
            Current = this;
            _app = app;
            app.DescendantAdded += (s, e) => Enable(e.Element);
            app.PropertyChanging += OnAppPropertyChanging;
            app.PropertyChanged += OnAppPropertyChanged;
            app.ModalPushed += (s, e) => { Visible(beneath: true)?.SendDisappearing(); Enable(e.Modal); e.Modal.SendAppearing(); };
            app.ModalPopped += (s, e) => { e.Modal.SendDisappearing(); Visible()?.SendAppearing(); };
            PopupNavigation.Instance.Pushed -= OnPopupPushed; // once per process, whatever the number of Attach calls
            PopupNavigation.Instance.Popped -= OnPopupPopped;
            PopupNavigation.Instance.Pushed += OnPopupPushed;
            PopupNavigation.Instance.Popped += OnPopupPopped;
            if (app.MainPage != null) ShowMain(app.MainPage);
        }

        static void OnPopupPushed(object sender, PopupNavigationEventArgs e) { Enable(e.Page); e.Page.SendAppearing(); }
        static void OnPopupPopped(object sender, PopupNavigationEventArgs e) => e.Page.SendDisappearing();

        /// <summary>Marks an element and everything under it (including realised ListView cells) as having a platform.</summary>
        public static void Enable(Element root)
        {
            if (root is VisualElement ve && !ve.IsPlatformEnabled)
            {
                ve.IsPlatformEnabled = true;
                if (ve is Picker || ve is DatePicker || ve is TimePicker) ve.FocusChangeRequested += OpenPicker;
            }
            if (root is NavigationPage np) Current?.Hook(np);
            foreach (var child in Children(root)) Enable(child);
        }

        static HeadlessRenderer Current;

        /// <summary>
        /// Focusing a picker opens its list, as Android's picker dialog opens even for a hidden picker: the
        /// screen shows a focused picker to pick from, and picking closes it.
        /// </summary>
        static void OpenPicker(object sender, VisualElement.FocusRequestArgs e)
        {
            ((IVisualElementController)sender).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, e.Focus);
            e.Result = true;
        }

        static IEnumerable<Element> Children(Element e)
        {
            IEnumerable<Element> logical = ((IElementController)e).LogicalChildren;
            if (e is ITemplatedItemsView<Cell> items) logical = logical.Concat(items.TemplatedItems);
            if (e is ViewCell vc && vc.View != null) logical = logical.Append(vc.View);
            return logical;
        }

        /// <summary>Like a platform's LoadApplication(app): call once, after `new App()`.</summary>
        public static HeadlessRenderer Attach(Application app) => new HeadlessRenderer(app);

        void Hook(NavigationPage np)
        {
            if (!_hooked.Add(np)) return;
            // Pushed/Popped fire after the stack changed: hide the previous top, show the new one.
            np.Pushed += (s, e) =>
            {
                if (!IsShown(np)) return;
                var pages = np.Navigation.NavigationStack;
                if (pages.Count > 1) pages[pages.Count - 2].SendDisappearing();
                Enable(e.Page);
                e.Page.SendAppearing();
            };
            np.Popped += (s, e) => { if (IsShown(np)) { e.Page.SendDisappearing(); np.CurrentPage?.SendAppearing(); } };
            np.PoppedToRoot += (s, e) =>
            {
                if (!IsShown(np)) return;
                foreach (var popped in (e as PoppedToRootEventArgs)?.PoppedPages ?? Enumerable.Empty<Page>())
                    popped.SendDisappearing(); // no-op for pages that were not showing
                np.CurrentPage?.SendAppearing();
            };
        }

        bool IsShown(Page p)
        {
            for (Element e = p; e != null; e = e.Parent) if (e == _shownMain || e == Visible()) return true;
            return false;
        }

        Page Visible(bool beneath = false)
        {
            var modals = _app.MainPage?.Navigation.ModalStack ?? new List<Page>();
            int index = modals.Count - (beneath ? 2 : 1);
            return index >= 0 ? modals[index] : _app.MainPage;
        }

        void ShowMain(Page page)
        {
            Enable(page);
            _shownMain = page;
            page.SendAppearing(); // NavigationPage/TabbedPage/FlyoutPage forward to their current page
        }

        void OnAppPropertyChanging(object sender, Xamarin.Forms.PropertyChangingEventArgs e)
        {
            if (e.PropertyName == nameof(Application.MainPage)) _app.MainPage?.SendDisappearing();
        }

        void OnAppPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Application.MainPage) && _app.MainPage != null) ShowMain(_app.MainPage);
        }
    }
}
