/*
 * Reformats an Entry's text as whole-dollar en-US currency on every edit. Attaching subscribes the
 * text-change handler and detaching removes it. Each assignment to Text inside the handler raises
 * the event again, and already formatted text such as "$1,235" passes through the same steps
 * unchanged.
 */
using Xamarin.Forms;
using System;

namespace RenmeTo.CustomControls
{
    public class PriceFormatterBehavior : Behavior<Entry>
    {
        public PriceFormatterBehavior()
        {

        }
        protected override void OnAttachedTo(Entry bindable)
        {
            bindable.TextChanged += onTextChanged;
            base.OnAttachedTo(bindable);
        }
        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= onTextChanged;
            base.OnDetachingFrom(bindable);
        }
        void onTextChanged(object sender, TextChangedEventArgs args)
        {
            try
            {
                var entry = (Entry)sender;
                var EntryData = entry.Text;

                if (EntryData == null)
                {
                    entry.Text = string.Empty;
                    return;
                }

                if (EntryData.StartsWith("$"))
                {
                    // TrimStart drops every leading '$', so "$$5" becomes "5".
                    EntryData = EntryData.TrimStart('$');
                }

                if (EntryData.Length > 0)
                {
                    var regex = new System.Text.RegularExpressions.Regex(@"^[0-9.,]*$");
                    if (!regex.IsMatch(EntryData))
                    {
                        // Any character other than a digit, '.' or ',' restores the previous text.
                        entry.Text = args.OldTextValue;
                        return;
                    }
                    // Uses the same culture as the formatting below; a lone "."
                    // or ",," throws, and the catch leaves the text unchanged.
                    double amount = System.Convert.ToDouble(EntryData, new System.Globalization.CultureInfo("en-US"));
                    // "C0" rounds to whole units, so "12.7" becomes "$13" and "1234" becomes
                    // "$1,234".
                    entry.Text = amount.ToString("C0",new System.Globalization.CultureInfo("en-US"));
                }
                else
                {
                    // Text that held only '$' signs ends up empty.
                    entry.Text = string.Empty;
                    return;
                }
            }
            catch (Exception){ }
        }
    }
}
