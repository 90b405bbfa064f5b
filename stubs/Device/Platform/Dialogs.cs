// Stand-in of the phone for running the app's shared code on net10.0 (no phone, no emulator): not a rebuilt platform.
// Adapted from shared/reference/headless-forms.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    /// <summary>
    /// Alerts, action sheets and prompts that a phone would show. Page.DisplayAlert and friends send them through
    /// MessagingCenter (only once the page is platform-enabled); they wait until answered with SetResult.
    /// </summary>
    public sealed class Dialogs
    {
        readonly List<object> _pending = new List<object>();

        /// <summary>Open dialogs, oldest first: AlertArguments, ActionSheetArguments or PromptArguments.</summary>
        public IReadOnlyList<object> Pending => _pending;

        internal void Subscribe()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (p, a) => _pending.Add(a));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (p, a) => _pending.Add(a));
            MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (p, a) => _pending.Add(a));
        }

        internal void Unsubscribe()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
            MessagingCenter.Unsubscribe<Page, PromptArguments>(this, Page.PromptSignalName);
        }

        /// <summary>Presses the button with this text on the oldest open dialog (for a prompt: types the text and accepts,
        /// or cancels with the Cancel text). Continuations run on the next pump.</summary>
        public void Answer(string button)
        {
            if (_pending.Count == 0) throw new InvalidOperationException("no dialog is open");
            switch (_pending[0])
            {
                case AlertArguments a:
                    if (button == a.Accept) a.SetResult(true);
                    else if (button == a.Cancel) a.SetResult(false);
                    else throw NoButton(button, a.Accept, a.Cancel);
                    break;
                case ActionSheetArguments s:
                    if (button != s.Cancel && button != s.Destruction && !(s.Buttons ?? Enumerable.Empty<string>()).Contains(button))
                        throw NoButton(button, (s.Buttons ?? Enumerable.Empty<string>()).Append(s.Destruction).Append(s.Cancel).ToArray());
                    s.SetResult(button);
                    break;
                case PromptArguments p:
                    p.SetResult(button == p.Cancel ? null : button);
                    break;
            }
            _pending.RemoveAt(0);
        }

        static Exception NoButton(string text, params string[] buttons) => new InvalidOperationException(
            $"the dialog has no button \"{text}\"; it has " + string.Join(" ", buttons.Where(b => b != null).Select(b => $"[{b}]")));
    }
}
