// Stand-in of the phone for running the app's shared code on net10.0 (no phone, no emulator): not a rebuilt platform.
// The user's side: reads typed commands (shared/DESIGN.md, "The text screen"), does them, prints the screen.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Phone
{
    public sealed class Commands
    {
        const string Usage = "commands: tap N | type N text | pick N item | answer TEXT | back | push JSON | wait S | show | quit";

        /// <summary>Where `push JSON` goes: set by the app part (AppStart) to hand the push notification to the app.</summary>
        public static Action<string> PushListener { get; set; }

        readonly Application _app;
        readonly HeadlessPlatform _platform;
        readonly TextWriter _out;
        readonly Screen _screen = new Screen();

        public Commands(Application app, HeadlessPlatform platform, TextWriter output)
        {
            _app = app;
            _platform = platform;
            _out = output;
        }

        /// <summary>Shows the screen, then does each line of input until `quit` or its end.</summary>
        public void Run(TextReader input, bool echo)
        {
            Settle();
            Show();
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (echo) _out.WriteLine("> " + line);
                var space = line.IndexOf(' ');
                var verb = space < 0 ? line : line.Substring(0, space);
                var rest = space < 0 ? "" : line.Substring(space + 1).Trim();
                if (verb == "quit") return;
                try { Do(verb, rest); }
                catch (Exception e) { Error(e); }
                Settle();
                Show();
            }
        }

        void Do(string verb, string rest)
        {
            switch (verb)
            {
                case "tap": Tap(Number(rest, out _)); break;
                case "type": Type(Number(rest, out var text), text); break;
                case "pick": Pick(Number(rest, out var item), item); break;
                case "answer":
                    try { _platform.Dialogs.Answer(rest); }
                    catch (InvalidOperationException e) { throw new UsageException(e.Message); } // no such dialog or button
                    break;
                case "back": Back(); break;
                case "push":
                    if (PushListener == null) _out.WriteLine("push: no listener");
                    else PushListener(rest);
                    break;
                case "wait":
                    if (!double.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) throw new UsageException("wait S (seconds)");
                    var end = _platform.Loop.Now + TimeSpan.FromSeconds(seconds);
                    Pump(() => _platform.Loop.RunFor(end - _platform.Loop.Now));
                    break;
                case "show": break;
                default: throw new UsageException(Usage);
            }
        }

        ScreenItem Number(string args, out string rest)
        {
            var space = args.IndexOf(' ');
            rest = space < 0 ? "" : args.Substring(space + 1);
            if (!int.TryParse(space < 0 ? args : args.Substring(0, space), out var n)) throw new UsageException(Usage);
            var item = _screen[n] ?? throw new UsageException($"no [{n}] on the screen");
            if (!item.Enabled) throw new UsageException($"[{n}] is disabled");
            return item;
        }

        void Tap(ScreenItem item)
        {
            switch (item.View)
            {
                case View v when item.Kind == "tap": item.Tap.SendTapped(v); break;
                case RenmeTo.CustomControls.CustomMap m when item.Kind == "pin": m.ClickPin(m.CustomPins[item.Index].Id); break;
                // Pressed, Released and Clicked are raised back to back in one call, with no time
                // between them. On a phone, press and release come from separate touches.
                case IButtonController b: b.SendPressed(); b.SendReleased(); b.SendClicked(); break;
                case ListView lv when item.Kind == "row":
                    if (item.Group < 0) lv.NotifyRowTapped(item.Index, item.Cell);
                    else lv.NotifyRowTapped(item.Group, item.Index, item.Cell);
                    break;
                case Switch sw: sw.IsToggled = !sw.IsToggled; break;
                case CheckBox cb: cb.IsChecked = !cb.IsChecked; break;
                case InputView _: throw new UsageException($"this {item.Kind} is filled with: type N text");
                case Picker _: case DatePicker _: case TimePicker _: throw new UsageException($"this {item.Kind} is set with: pick N item");
                default: throw new UsageException($"this {item.Kind} can't be tapped");
            }
        }

        static void Type(ScreenItem item, string text)
        {
            if (item.View is RenmeTo.CustomControls.CustomMap map) { MoveMap(map, text); return; }
            if (!(item.View is InputView input)) throw new UsageException($"this {item.Kind} takes no typing");
            Focus(input, true); // as the keyboard would: focus, type, leave
            // The whole text is set in one assignment, so TextChanged fires once with the final
            // value. On a phone's keyboard, the entry's text changes with each keystroke, giving
            // one TextChanged per character.
            input.Text = text;
            Focus(input, false);
        }

        /// <summary>The user's pan ("lat,lon") or zoom ("miles" shown around the centre) of the app's map.</summary>
        static void MoveMap(RenmeTo.CustomControls.CustomMap map, string text)
        {
            var parts = text.Split(',');
            var numbers = parts.Select(x => double.TryParse(x.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : double.NaN).ToArray();
            if (numbers.Any(double.IsNaN) || numbers.Length > 2) throw new UsageException("type N lat,lon (pan) or type N miles (zoom)");
            var controller = (IElementController)map; // as the map's renderer does: the page's bindings stay
            if (numbers.Length == 2) controller.SetValueFromRenderer(RenmeTo.CustomControls.CustomMap.LocationProperty, new Xamarin.Forms.Maps.Position(numbers[0], numbers[1]));
            else controller.SetValueFromRenderer(RenmeTo.CustomControls.CustomMap.DistanceMilesProperty, (int)numbers[0]);
        }

        static void Focus(VisualElement e, bool focused) =>
            ((IVisualElementController)e).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, focused);

        static void Pick(ScreenItem item, string value)
        {
            switch (item.View)
            {
                case Picker p:
                    var index = p.Items.IndexOf(value);
                    if (index < 0) throw new UsageException($"no item \"{value}\"; items: {string.Join("|", p.Items)}");
                    p.SelectedIndex = index;
                    if (p.IsFocused) Focus(p, false); // picking closes an open picker's list
                    break;
                case DatePicker d:
                    if (!DateTime.TryParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                        throw new UsageException("pick N yyyy-MM-dd");
                    d.Date = date;
                    Focus(d, false); // its dialog closes
                    break;
                case TimePicker t:
                    if (!TimeSpan.TryParseExact(value, @"h\:mm", CultureInfo.InvariantCulture, out var time)) throw new UsageException("pick N HH:mm");
                    t.Time = time;
                    Focus(t, false);
                    break;
                default: throw new UsageException($"this {item.Kind} has nothing to pick");
            }
        }

        /// <summary>The phone's back button, as Android's Forms activity and Rg.Plugins.Popup handle it.</summary>
        void Back()
        {
            var popups = PopupNavigation.Instance.PopupStack;
            if (popups.Count > 0)
            {
                if (!popups[popups.Count - 1].SendBackButtonPressed()) PopupNavigation.Instance.PopAsync();
                return;
            }
            var main = _app.MainPage;
            var modals = main?.Navigation.ModalStack;
            var top = modals?.Count > 0 ? modals[modals.Count - 1] : main;
            // NavigationPage asks its current page first, then pops; a modal page pops itself (Page.OnBackButtonPressed).
            if (top != null && !top.SendBackButtonPressed()) _out.WriteLine("back: nothing to go back to (the phone would leave the app)");
        }

        /// <summary>Pumps until the loop is idle; async work still running (an HTTP call) gets up to 15 s, unless a dialog waits.</summary>
        void Settle()
        {
            var loop = _platform.Loop;
            var until = loop.Now + TimeSpan.FromSeconds(15);
            do Pump(() => loop.RunUntilIdle(timeout: TimeSpan.FromSeconds(15)));
            while (loop.PendingAsyncVoid > 0 && _platform.Dialogs.Pending.Count == 0 && loop.Now < until);
        }

        /// <summary>Runs the loop, printing errors thrown by the app's code, until the pumping ends normally.</summary>
        void Pump(Action pump)
        {
            for (int i = 0; i < 100; i++)
                try { pump(); return; }
                catch (TimeoutException e) { _out.WriteLine("! busy: " + e.Message); return; }
                catch (Exception e) { Error(e); }
        }

        void Show() => _out.Write(_screen.Render(_app, _platform.Dialogs));

        void Error(Exception e)
        {
            if (e is UsageException) { _out.WriteLine(e.Message); return; }
            while ((e is TargetInvocationException || e is AggregateException a && a.InnerExceptions.Count == 1) && e.InnerException != null)
                e = e.InnerException;
            _out.WriteLine($"! error: {e.GetType().FullName}: {e.Message}");
            var at = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            if (at != null) _out.WriteLine("!   " + at);
        }

        sealed class UsageException : Exception { public UsageException(string message) : base(message) { } }
    }
}
