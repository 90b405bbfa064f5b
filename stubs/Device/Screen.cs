// Stand-in of the phone for running the app's shared code on net10.0 (no phone, no emulator): not a rebuilt platform.
// Shows the top screen as text (shared/DESIGN.md, "The text screen") and remembers what each number stands for.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    /// <summary>What a number on the screen stands for.</summary>
    public sealed class ScreenItem
    {
        public string Kind;            // label, tap, button, entry, editor, search, switch, check, picker, date, time, web, list, group, row
        public View View;              // the element (for a row: the ListView)
        public TapGestureRecognizer Tap;
        public bool Enabled = true;
        public int Group = -1, Index;  // row: group (-1 when the list is not grouped) and index in it
        public Cell Cell;
    }

    public sealed class Screen
    {
        readonly List<ScreenItem> _items = new List<ScreenItem>();
        readonly StringBuilder _text = new StringBuilder();
        string _lastLabel = "";
        Label _tapLabel; // the label whose text names the enclosing tappable view: not shown twice

        /// <summary>Number n (1-based) of the last printed screen, or null.</summary>
        public ScreenItem this[int n] => n >= 1 && n <= _items.Count ? _items[n - 1] : null;

        /// <summary>The page the user sees: an open popup, else the top modal, else the navigation stack's current page.</summary>
        public static Page TopPage(Application app)
        {
            var popups = PopupNavigation.Instance.PopupStack;
            if (popups.Count > 0) return popups[popups.Count - 1];
            var main = app?.MainPage;
            if (main == null) return null;
            var modals = main.Navigation.ModalStack;
            Page page = modals.Count > 0 ? modals[modals.Count - 1] : main;
            while (page is NavigationPage np && np.CurrentPage != null) page = np.CurrentPage;
            return page;
        }

        public string Render(Application app, Dialogs dialogs)
        {
            _items.Clear();
            _text.Clear();
            _lastLabel = "";
            _tapLabel = null;
            var page = TopPage(app);
            if (page == null) _text.Append("== (no page)\n");
            else
            {
                _text.Append($"== {page.GetType().Name} {Q(page.Title)}\n");
                Walk(page, "", true, false);
            }
            foreach (var d in dialogs.Pending) _text.Append(DialogLine(d)).Append('\n');
            return _text.ToString();
        }

        void Walk(Element e, string indent, bool enabled, bool inRow)
        {
            if (e is VisualElement ve)
            {
                if (!ve.IsVisible && !(ve.IsFocused && (ve is Picker || ve is DatePicker || ve is TimePicker))) return; // an open picker shows, hidden or not
                enabled &= ve.IsEnabled;
            }
            if (e is View v && Show(v, indent, enabled, inRow)) return;
            foreach (var child in Children(e)) Walk(child, indent, enabled, inRow);
        }

        // Layout children, page/ContentView/ScrollView/Frame content and ControlTemplate content (BindableLayout items
        // are layout children); ListView rows are realised by ShowList.
        static IEnumerable<Element> Children(Element e) => ((IElementController)e).LogicalChildren;

        /// <summary>Prints v if it is shown; true when its children were dealt with too.</summary>
        bool Show(View v, string indent, bool enabled, bool inRow)
        {
            var tap = v is Button || v is ImageButton ? null
                : v.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            if (tap != null)
            {
                var label = FirstLabel(v);
                _tapLabel = label;
                Add(new ScreenItem { Kind = "tap", View = v, Tap = tap, Enabled = enabled }, indent,
                    Q(label != null ? LabelText(label) : FirstImage(v) is Image image ? ImageName(image.Source) : v.GetType().Name));
                if (v is Label) { _lastLabel = LabelText((Label)v); return true; }
                return false;
            }
            switch (v)
            {
                case Label l:
                    var text = LabelText(l);
                    if (string.IsNullOrEmpty(text)) return true;
                    _lastLabel = text;
                    if (!inRow && l != _tapLabel) Add(New("label", v, enabled), indent, Q(text));
                    return true;
                case Button b: Add(New("button", v, enabled), indent, Q(b.Text)); return true;
                case ImageButton ib: Add(New("button", v, enabled), indent, Q(ImageName(ib.Source))); return true;
                // The phone masks a password entry's characters, but here its text is printed as
                // typed and marked with "(password)".
                case Entry en: Add(New("entry", v, enabled), indent, $"{Q(en.Placeholder)} = {Q(en.Text)}{(en.IsPassword ? " (password)" : "")}"); return true;
                case Editor ed: Add(New("editor", v, enabled), indent, $"{Q(ed.Placeholder)} = {Q(ed.Text)}"); return true;
                case SearchBar sb: Add(New("search", v, enabled), indent, $"{Q(sb.Placeholder)} = {Q(sb.Text)}"); return true;
                case Switch sw: Add(New("switch", v, enabled), indent, $"{Q(_lastLabel)} {(sw.IsToggled ? "on" : "off")}"); return true;
                case CheckBox cb: Add(New("check", v, enabled), indent, $"{Q(_lastLabel)} {(cb.IsChecked ? "on" : "off")}"); return true;
                case Picker p:
                    var selected = p.SelectedIndex >= 0 && p.SelectedIndex < p.Items.Count ? p.Items[p.SelectedIndex] : "";
                    Add(New("picker", v, enabled), indent, $"{Q(p.Title)} = {Q(selected)} ({string.Join("|", p.Items)})");
                    return true;
                // The date always prints as yyyy-MM-dd, and a time as hh:mm. DatePicker.Format and
                // TimePicker.Format are ignored, though they set what the phone's controls
                // display.
                case DatePicker dp: Add(New("date", v, enabled), indent, dp.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)); return true;
                case TimePicker tp: Add(New("time", v, enabled), indent, tp.Time.ToString(@"hh\:mm")); return true;
                // Nothing is loaded or rendered, unlike the phone's WebView. A URL source shows
                // its URL, an HTML source shows only "(html)", and any other source shows empty
                // quotes.
                case WebView wv:
                    Add(New("web", v, enabled), indent, Q(wv.Source is UrlWebViewSource u ? u.Url : wv.Source is HtmlWebViewSource ? "(html)" : ""));
                    return true;
                case ListView lv: ShowList(lv, indent, enabled); return true;
                case RenmeTo.CustomControls.CustomMap m: ShowMap(m, indent, enabled); return true;
                case RenmeTo.CustomControls.MyVideoPlayer vp: Add(New("video", v, enabled), indent, $"{Q(vp.FileSource)} {vp.PlayerAction}"); return true;
                default: return false;
            }
        }

        void ShowList(ListView lv, string indent, bool enabled)
        {
            if (lv.HeaderElement != null) Walk(lv.HeaderElement, indent, enabled, false);
            var cells = ((ITemplatedItemsView<Cell>)lv).TemplatedItems;
            var groups = Enumerable.Range(0, lv.IsGroupingEnabled ? cells.Count : 0).Select(g => cells.GetGroup(g)).ToList();
            Add(New("list", lv, enabled), indent, $"{(lv.IsGroupingEnabled ? groups.Sum(g => g.Count) : cells.Count)} rows");
            if (!lv.IsGroupingEnabled)
                for (int i = 0; i < cells.Count; i++) ShowRow(lv, -1, i, cells[i], indent + "  ", enabled);
            for (int g = 0; g < groups.Count; g++)
            {
                Add(New("group", lv, enabled), indent + "  ", Q(CellText(groups[g].HeaderContent)));
                for (int i = 0; i < groups[g].Count; i++) ShowRow(lv, g, i, groups[g][i], indent + "    ", enabled);
            }
            if (lv.FooterElement != null) Walk(lv.FooterElement, indent, enabled, false);
        }

        /// <summary>The app's map as its renderer would draw it: centre, radius and pins; a pin is tapped, the map moved by typing.</summary>
        void ShowMap(RenmeTo.CustomControls.CustomMap m, string indent, bool enabled)
        {
            var pins = m.CustomPins?.ToList() ?? new List<RenmeTo.Models.Common.CustomPin>();
            Add(New("map", m, enabled), indent, $"{Q(string.Format(CultureInfo.InvariantCulture, "{0},{1}", m.Location.Latitude, m.Location.Longitude))} {m.DistanceMiles} mi {m.MapType} {pins.Count} pins");
            for (int i = 0; i < pins.Count; i++)
                Add(new ScreenItem { Kind = "pin", View = m, Index = i, Enabled = enabled }, indent + "  ", Q(Join(pins[i].Pin?.Label, pins[i].Pin?.Address, pins[i].Price)));
        }

        void ShowRow(ListView lv, int group, int index, Cell cell, string indent, bool enabled)
        {
            Add(new ScreenItem { Kind = "row", View = lv, Group = group, Index = index, Cell = cell, Enabled = enabled && cell.IsEnabled },
                indent, Q(CellText(cell)));
            // buttons and tappable views inside the row get their own numbers, under it
            if (cell is ViewCell vc && vc.View != null) Walk(vc.View, indent + "  ", enabled && cell.IsEnabled, true);
        }

        static string CellText(Cell cell)
        {
            switch (cell)
            {
                case null: return "";
                case TextCell tc: return Join(tc.Text, tc.Detail);
                case SwitchCell sc: return Join(sc.Text, sc.On ? "on" : "off");
                case EntryCell ec: return Join(ec.Label, ec.Text);
                case ViewCell vc: return vc.View == null ? "" : Join(Descendants(vc.View).OfType<Label>().Select(LabelText).ToArray());
                default: return "";
            }
        }

        static string Join(params string[] parts) => string.Join(" | ", parts.Where(s => !string.IsNullOrEmpty(s)));

        static Label FirstLabel(Element e) => Descendants(e).OfType<Label>().FirstOrDefault(l => !string.IsNullOrEmpty(LabelText(l)));
        static Image FirstImage(Element e) => // also FFImageLoading's CachedImage, an Image
            Descendants(e).OfType<Image>().FirstOrDefault(i => i.Source != null);

        static IEnumerable<Element> Descendants(Element e)
        {
            if (e is VisualElement ve && !ve.IsVisible) yield break;
            yield return e;
            foreach (var child in Children(e))
                foreach (var d in Descendants(child)) yield return d;
        }

        static string LabelText(Label l) => l.Text ?? l.FormattedText?.ToString() ?? "";

        static string ImageName(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource f: return Path.GetFileName(f.File);
                case UriImageSource u when u.Uri != null: return Path.GetFileName(u.Uri.AbsolutePath);
                default: return source?.GetType().Name ?? "";
            }
        }

        static ScreenItem New(string kind, View v, bool enabled) => new ScreenItem { Kind = kind, View = v, Enabled = enabled };

        void Add(ScreenItem item, string indent, string rest)
        {
            _items.Add(item);
            var disabled = item.Enabled || item.Kind == "label" ? "" : " (disabled)";
            _text.Append($"[{_items.Count}] {indent}{item.Kind} {rest}{disabled}\n");
        }

        static string DialogLine(object dialog)
        {
            switch (dialog)
            {
                case AlertArguments a: return $"! alert {Q(a.Title)} {Q(a.Message)}{Buttons(a.Accept, a.Cancel)}";
                case ActionSheetArguments s:
                    return $"! sheet {Q(s.Title)}{Buttons((s.Buttons ?? Enumerable.Empty<string>()).Append(s.Destruction).Append(s.Cancel).ToArray())}";
                case PromptArguments p: return $"! prompt {Q(p.Title)} {Q(p.Message)}{Buttons(p.Accept, p.Cancel)}";
                default: return "! " + dialog;
            }
        }

        static string Buttons(params string[] buttons) => string.Concat(buttons.Where(b => b != null).Select(b => $" [{b}]"));

        /// <summary>Quoted text on one line.</summary>
        static string Q(string s) => "\"" + (s ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "").Replace("\n", "\\n") + "\"";
    }
}
