// Headless stand-in for the phone's screen on this machine: prints what a user would see on the page on
// top (an alert over the Rg popup stack over the modal stack over the navigation stack) as an indented
// text tree, numbers what a user can act on, and acts on those numbers the way a finger would (tap, type,
// pick, toggle, back). It also raises Page.Appearing/Disappearing as Android's renderers do, and shows
// DisplayAlert/DisplayActionSheet/DisplayPromptAsync as dialogs. Everything here runs on the UI loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace MoDel.Headless
{
    /// <summary>Something on the screen a user can act on, with its number from the last print.</summary>
    public sealed class Target
    {
        internal Action TapAction, ToggleAction;
        internal Action<string> TypeAction, PickAction;
        internal readonly List<string> Texts = new List<string>(); // texts shown right inside it (rows, tappable frames)

        public int Number { get; internal set; }
        /// <summary>button, entry, editor, link, tap, row, tab, toolbar, picker, switch, checkbox, menu, … or a rule's kind.</summary>
        public string Kind { get; internal set; }
        public string Text { get; internal set; }
        public Element Element { get; internal set; }
        /// <summary>For list rows: the item the row shows.</summary>
        public object Item { get; internal set; }
        public bool Enabled { get; internal set; } = true;
        public override string ToString() => $"[{Number}] {Kind} {Text}";
    }

    /// <summary>An open alert, action sheet or prompt.</summary>
    public sealed class Dialog
    {
        internal readonly List<(string Text, Action Act)> Buttons = new List<(string, Action)>();
        internal Action Cancel;
        public string Kind { get; internal set; }
        public string Title { get; internal set; }
        public string Message { get; internal set; }
        /// <summary>For prompts: what is typed so far.</summary>
        public string Input { get; internal set; }
        public PromptArguments Prompt { get; internal set; }
        public Page Page { get; internal set; }
        public IReadOnlyList<string> ButtonTexts => Buttons.Select(b => b.Text).ToList();
    }

    public sealed class Screen
    {
        sealed class Rule
        {
            public Type Type;
            public Func<Element, string> Describe;
            public Action<Element> Tap;
            public Action<Element, string> Type_;
            public bool Number, Children;
        }

        sealed class ItemViews
        {
            public readonly List<(object Item, View View, bool Used)> Rows = new List<(object, View, bool)>();
        }

        readonly HeadlessHost _host;
        readonly List<Dialog> _dialogs = new List<Dialog>();
        readonly List<Rule> _rules = new List<Rule>();
        readonly ConditionalWeakTable<ItemsView, ItemViews> _itemViews = new ConditionalWeakTable<ItemsView, ItemViews>();
        List<Page> _visible = new List<Page>();
        List<Target> _targets = new List<Target>();
        VisualElement _focused;

        // State of the print in progress.
        List<string> _lines;
        List<Target> _building;
        readonly Stack<Target> _enclosing = new Stack<Target>();

        /// <summary>At most this many rows of one list are printed.</summary>
        public int MaxRows { get; set; } = 100;

        public Screen(HeadlessHost host)
        {
            _host = host;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, OnAlert);
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, OnActionSheet);
            MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, OnPrompt);
        }

        internal void Detach()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
            MessagingCenter.Unsubscribe<Page, PromptArguments>(this, Page.PromptSignalName);
        }

        T OnLoop<T>(Func<T> f) => _host.Loop.Invoke(f);
        void OnLoop(Action a) => _host.Loop.Invoke(a);

        // ---------------------------------------------------------------- what is shown

        /// <summary>The numbered elements of the last print.</summary>
        public IReadOnlyList<Target> Targets => _targets;

        public Target this[int number] =>
            number >= 1 && number <= _targets.Count ? _targets[number - 1] : throw new ArgumentException($"There is no [{number}] on the screen.");

        public IReadOnlyList<Dialog> Dialogs => OnLoop(() => _dialogs.ToList());

        public IReadOnlyList<PopupPage> Popups => OnLoop(() => PopupNavigation.Instance.PopupStack);

        /// <summary>The page that fills the screen: the top popup, else the top modal page, else MainPage.</summary>
        public Page TopPage => OnLoop(() =>
        {
            var popups = PopupNavigation.Instance.PopupStack;
            return popups.Count > 0 ? popups[popups.Count - 1] : BaseRoot();
        });

        /// <summary>The innermost page shown: TopPage through navigation, tabs, carousel and flyout detail.</summary>
        public Page CurrentPage => OnLoop(() =>
        {
            var popups = PopupNavigation.Instance.PopupStack;
            return Innermost(popups.Count > 0 ? popups[popups.Count - 1] : BaseRoot());
        });

        static Page BaseRoot()
        {
            var app = Application.Current;
            if (app == null) return null;
            return app.NavigationProxy.ModalStack.LastOrDefault() ?? app.MainPage;
        }

        static Page Innermost(Page page)
        {
            while (true)
            {
                Page next = page switch
                {
                    NavigationPage n => n.CurrentPage,
                    TabbedPage t => t.CurrentPage,
                    CarouselPage c => c.CurrentPage,
                    FlyoutPage f => f.IsPresented && f.Flyout != null ? f.Flyout : f.Detail,
                    _ => null
                };
                if (next == null) return page;
                page = next;
            }
        }

        /// <summary>
        /// Teaches the screen a control type (checked before the built-in ones, so it can change how a
        /// derived control prints). describe returns the line to print (null: not handled by this rule);
        /// with tap, type or number the element gets a number; children: also print its children.
        /// </summary>
        public void AddRule<T>(Func<T, string> describe, Action<T> tap = null, Action<T, string> type = null,
            bool number = false, bool children = false) where T : Element
        {
            _rules.Insert(0, new Rule
            {
                Type = typeof(T),
                Describe = e => describe((T)e),
                Tap = tap == null ? null : e => tap((T)e),
                Type_ = type == null ? null : (e, s) => type((T)e, s),
                Number = number || tap != null || type != null,
                Children = children
            });
        }

        /// <summary>Prints the screen and numbers its elements (Targets).</summary>
        public string Render() => OnLoop(() =>
        {
            _lines = new List<string>();
            _building = new List<Target>();
            _enclosing.Clear();
            try
            {
                RenderScreen();
            }
            catch (Exception ex)
            {
                _lines.Add("(the screen could not be printed: " + ex.GetType().Name + ": " + ex.Message + ")");
            }
            _targets = _building;
            return string.Join(Environment.NewLine, _lines);
        });

        void RenderScreen()
        {
            var app = Application.Current;
            if (app == null)
            {
                _lines.Add("(no application)");
                return;
            }
            var basePage = BaseRoot();
            var popups = PopupNavigation.Instance.PopupStack;
            Page under = Innermost(popups.Count > 0 ? popups[popups.Count - 1] : basePage);
            if (_dialogs.Count > 0)
            {
                RenderDialog(_dialogs[_dialogs.Count - 1], under);
                return;
            }
            var context = new List<string>();
            var chrome = new List<Action<int>>();
            if (popups.Count > 0)
            {
                var popup = popups[popups.Count - 1];
                context.Add("popup over " + Name(Innermost(basePage)));
                if (popup.CloseWhenBackgroundIsClicked)
                    chrome.Add(d => Add(d, "outside", "(around the popup)", popup, tap: () => Observe(popup.SendBackgroundClickAsync())));
                RenderPage(popup, context, chrome);
                return;
            }
            var modals = app.NavigationProxy.ModalStack.Count;
            if (modals > 0) context.Add("modal " + modals);
            if (basePage == null) _lines.Add("(no page)");
            else RenderPage(basePage, context, chrome);
        }

        void RenderPage(Page page, List<string> context, List<Action<int>> chrome)
        {
            if (page.IsBusy) context.Add("busy");
            AddToolbar(page, chrome);
            switch (page)
            {
                case NavigationPage nav when nav.CurrentPage != null:
                    context.Add("nav " + nav.StackDepth + (nav.StackDepth > 1 && NavigationPage.GetHasBackButton(nav.CurrentPage) ? ", back ←" : ""));
                    RenderPage(nav.CurrentPage, context, chrome);
                    return;
                case TabbedPage tabs when tabs.CurrentPage != null:
                    chrome.Add(d =>
                    {
                        foreach (var child in tabs.Children)
                            Add(d, "tab", Q(child.Title) + (child == tabs.CurrentPage ? " (current)" : ""), child, tap: () => tabs.CurrentPage = child);
                    });
                    RenderPage(tabs.CurrentPage, context, chrome);
                    return;
                case CarouselPage carousel when carousel.CurrentPage != null:
                    context.Add($"page {carousel.Children.IndexOf(carousel.CurrentPage) + 1}/{carousel.Children.Count}");
                    RenderPage(carousel.CurrentPage, context, chrome);
                    return;
                case FlyoutPage flyout when flyout.Detail != null:
                    if (flyout.Flyout != null && !flyout.IsPresented)
                        chrome.Add(d => Add(d, "flyout", "☰ (open the menu)", flyout, tap: () => flyout.IsPresented = true));
                    if (flyout.Flyout != null && flyout.IsPresented)
                    {
                        Header(flyout.Flyout, context.Concat(new[] { "flyout open over " + Name(Innermost(flyout.Detail)) }));
                        foreach (var c in chrome) c(1);
                        VisitChildren(flyout.Flyout, 1);
                        return;
                    }
                    RenderPage(flyout.Detail, context, chrome);
                    return;
            }
            Header(page, context);
            foreach (var c in chrome) c(1);
            VisitChildren(page, 1);
        }

        void Header(Page page, IEnumerable<string> context)
        {
            var ctx = string.Join(", ", context);
            _lines.Add($"== {Name(page)}" + (ctx.Length > 0 ? $" ({ctx})" : "") + " ==");
        }

        static string Name(Page page) =>
            page == null ? "(nothing)" : page.GetType().Name + (string.IsNullOrEmpty(page.Title) ? "" : " " + Q(page.Title));

        void AddToolbar(Page page, List<Action<int>> chrome)
        {
            var items = page.ToolbarItems.ToList();
            // Outside a NavigationPage the attached HasNavigationBar value still defaults to true,
            // so a plain page's toolbar items are numbered and tappable here, although Android
            // shows no bar for them there.
            if (items.Count == 0 || !NavigationPage.GetHasNavigationBar(page)) return; // no bar, no toolbar
            chrome.Add(d =>
            {
                foreach (var item in items)
                    Add(d, "toolbar", Q(item.Text) + (item.Order == ToolbarItemOrder.Secondary ? " (in ⋮)" : ""), item,
                        enabled: item.IsEnabled, tap: () => ((IMenuItemController)item).Activate());
            });
        }

        void RenderDialog(Dialog dialog, Page under)
        {
            _lines.Add($"== {dialog.Kind}{(string.IsNullOrEmpty(dialog.Title) ? "" : " " + Q(dialog.Title))} (over {Name(under)}) ==");
            if (!string.IsNullOrEmpty(dialog.Message)) Line(1, Q(dialog.Message));
            if (dialog.Prompt != null)
                Add(1, "entry", $"[{dialog.Prompt.Placeholder}] {Q(dialog.Input)}", null, type: s => dialog.Input = s);
            foreach (var (text, act) in dialog.Buttons)
                Add(1, "button", Q(text), null, tap: act);
        }

        // ---------------------------------------------------------------- the tree

        void Line(int depth, string text)
        {
            _lines.Add(new string(' ', depth * 2) + text);
            if (_enclosing.Count > 0) _enclosing.Peek().Texts.Add(text);
        }

        Target Add(int depth, string kind, string text, Element element, Action tap = null, Action<string> type = null,
            Action<string> pick = null, Action toggle = null, bool enabled = true, object item = null)
        {
            var t = new Target
            {
                Number = _building.Count + 1, Kind = kind, Text = text, Element = element, Item = item, Enabled = enabled,
                TapAction = tap, TypeAction = type, PickAction = pick, ToggleAction = toggle
            };
            _building.Add(t);
            if (_enclosing.Count > 0) _enclosing.Peek().Texts.Add(text);
            _lines.Add(new string(' ', depth * 2) + $"[{t.Number}] {kind}" + (text.Length > 0 ? " " + text : "") + (enabled ? "" : " (disabled)"));
            return t;
        }

        /// <summary>A row or tappable container: its children go below it, or on its line when they are plain text.</summary>
        void Container(int depth, string kind, Element element, Action tap, Action<int> children, bool enabled = true, object item = null, string note = "")
        {
            int line = _lines.Count, targets = _building.Count;
            Target t = null;
            if (tap != null) t = Add(depth, kind, "", element, tap: tap, enabled: enabled, item: item);
            else _lines.Add(new string(' ', depth * 2) + kind);
            if (t != null) _enclosing.Push(t);
            children(depth + 1);
            if (t != null) _enclosing.Pop();
            int childLines = _lines.Count - line - 1;
            var inner = _lines.Skip(line + 1).Select(s => s.Trim()).ToList();
            string summary = string.Join(" | ", inner);
            if (_building.Count == targets + (t == null ? 0 : 1) && childLines <= 4 && summary.Length <= 160)
            {
                _lines.RemoveRange(line + 1, childLines);
                if (summary.Length == 0) summary = "<" + element.GetType().Name + ">";
                if (t != null) t.Text = summary;
                _lines[line] = new string(' ', depth * 2) + (t != null ? $"[{t.Number}] " : "") + kind + ": " + summary + note + (enabled ? "" : " (disabled)");
            }
            else
            {
                if (t != null) t.Text = string.Join(" | ", t.Texts);
                _lines[line] += note;
            }
        }

        void VisitChildren(Element element, int depth)
        {
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                Visit(child, depth);
        }

        void Visit(Element e, int d)
        {
            if (e == null) return;
            if (e is VisualElement ve && (!ve.IsVisible || ve.Opacity <= 0)) return;
            // As on Android, a disabled layout takes the touches meant for what it holds.
            bool enabled = true;
            for (var up = e; up != null && enabled; up = up.Parent)
                enabled = !(up is VisualElement v2) || v2.IsEnabled;

            foreach (var rule in _rules)
            {
                if (!rule.Type.IsInstanceOfType(e)) continue;
                var text = rule.Describe(e);
                if (text == null) continue;
                if (rule.Number)
                    Add(d, text, "", e, enabled: enabled,
                        tap: rule.Tap == null ? null : () => rule.Tap(e),
                        type: rule.Type_ == null ? null : s => rule.Type_(e, s));
                else Line(d, text);
                if (rule.Children) VisitChildren(e, d + 1);
                return;
            }

            var tap = TapOf(e);
            switch (e)
            {
                case Label label:
                    VisitLabel(label, d, tap, enabled);
                    return;
                case Button button:
                    Add(d, "button", Q(button.UpdateFormsText(button.Text, button.TextTransform)) + ImageNote(button.ImageSource), button, enabled: enabled,
                        tap: () => { button.SendPressed(); button.SendReleased(); button.SendClicked(); });
                    return;
                case ImageButton imageButton:
                    Add(d, "image-button", Source(imageButton.Source), imageButton, enabled: enabled,
                        tap: () => { imageButton.SendPressed(); imageButton.SendReleased(); imageButton.SendClicked(); });
                    return;
                case Image image:
                    if (tap != null) Add(d, "image", Source(image.Source) + " (tap)", image, tap: tap, enabled: enabled);
                    else Line(d, "image " + Source(image.Source));
                    return;
                case Entry entry:
                    Add(d, "entry", InputText(entry), entry, enabled: enabled && !entry.IsReadOnly,
                        tap: () => Focus(entry), type: s => TypeInto(entry, s));
                    return;
                case Editor editor:
                    Add(d, "editor", InputText(editor), editor, enabled: enabled && !editor.IsReadOnly,
                        tap: () => Focus(editor), type: s => TypeInto(editor, s));
                    return;
                case SearchBar search:
                    Add(d, "search", InputText(search), search, enabled: enabled,
                        tap: () => Focus(search), type: s => TypeInto(search, s));
                    return;
                case Switch sw:
                    Add(d, "switch", sw.IsToggled ? "on" : "off", sw, enabled: enabled,
                        tap: () => sw.IsToggled = !sw.IsToggled, toggle: () => sw.IsToggled = !sw.IsToggled);
                    return;
                case CheckBox check:
                    Add(d, "checkbox", check.IsChecked ? "[x]" : "[ ]", check, enabled: enabled,
                        tap: () => check.IsChecked = !check.IsChecked, toggle: () => check.IsChecked = !check.IsChecked);
                    return;
                case RadioButton radio:
                    Add(d, "radio", (radio.IsChecked ? "(•) " : "( ) ") + Q(radio.ContentAsString()), radio, enabled: enabled,
                        tap: () => radio.IsChecked = true, toggle: () => radio.IsChecked = true);
                    return;
                case Picker picker:
                    VisitPicker(picker, d, enabled);
                    return;
                case DatePicker date:
                    Add(d, "date", date.Date.ToString(string.IsNullOrEmpty(date.Format) ? "d" : date.Format, CultureInfo.CurrentCulture), date, enabled: enabled,
                        pick: s => Picked(date, () => date.Date = ParseDate(s)), type: s => Picked(date, () => date.Date = ParseDate(s)));
                    return;
                case TimePicker time:
                    Add(d, "time", DateTime.Today.Add(time.Time).ToString(string.IsNullOrEmpty(time.Format) ? "t" : time.Format, CultureInfo.CurrentCulture), time, enabled: enabled,
                        pick: s => Picked(time, () => time.Time = TimeSpan.Parse(s, CultureInfo.InvariantCulture)), type: s => Picked(time, () => time.Time = TimeSpan.Parse(s, CultureInfo.InvariantCulture)));
                    return;
                case Slider slider:
                    Add(d, "slider", $"{slider.Value:0.##} ({slider.Minimum:0.##}..{slider.Maximum:0.##})", slider, enabled: enabled,
                        pick: s => slider.Value = double.Parse(s, CultureInfo.InvariantCulture));
                    return;
                case Stepper stepper:
                    Add(d, "stepper", $"{stepper.Value:0.##} ({stepper.Minimum:0.##}..{stepper.Maximum:0.##})", stepper, enabled: enabled,
                        pick: s => stepper.Value = double.Parse(s, CultureInfo.InvariantCulture));
                    return;
                case ActivityIndicator spinner:
                    if (spinner.IsRunning) Line(d, "(spinner)");
                    return;
                case ProgressBar progress:
                    Line(d, $"progress {progress.Progress:P0}");
                    return;
                case WebView web:
                    // The web view loads nothing here. Only its URL, or the length of its HTML, is
                    // printed, whereas a real WebView fetches and shows the page.
                    Line(d, "web " + (web.Source is UrlWebViewSource url ? url.Url : web.Source is HtmlWebViewSource html ? $"(html, {html.Html?.Length ?? 0} chars)" : "(empty)"));
                    return;
                case BoxView _:
                    return;
                case ListView list:
                    VisitListView(list, d);
                    return;
                case CarouselView carousel:
                    VisitCarousel(carousel, d);
                    return;
                case ItemsView items:
                    VisitItemsView(items, d);
                    return;
                case SwipeView swipe:
                    VisitSwipeView(swipe, d, tap, enabled);
                    return;
                case RefreshView refresh:
                    if (refresh.IsRefreshing) Line(d, "(refreshing)");
                    else if (refresh.Command != null)
                        Add(d, "refresh", "(pull down to refresh)", refresh, enabled: enabled, tap: () => refresh.IsRefreshing = true);
                    VisitChildren(refresh, d);
                    return;
            }
            if (tap != null) Container(d, "tap", e, tap, dd => VisitChildren(e, dd), enabled);
            else VisitChildren(e, d);
        }

        static Action TapOf(Element e)
        {
            if (!(e is View view)) return null;
            var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            if (taps.Count == 0) return null;
            // A recognizer that needs two or more taps fires on this one tap whenever the view has
            // no single-tap recognizer, unlike Android, where it waits for that many taps. When
            // both kinds are present, only the single-tap ones fire.
            var single = taps.Where(t => t.NumberOfTapsRequired <= 1).ToList();
            var chosen = single.Count > 0 ? single : taps;
            return () => { foreach (var t in chosen) t.SendTapped(view); };
        }

        void VisitLabel(Label label, int d, Action tap, bool enabled)
        {
            string text = label.FormattedText != null
                ? string.Concat(label.FormattedText.Spans.Select(s => s.Text))
                : label.Text;
            text = label.UpdateFormsText(text, label.TextTransform);
            if (tap != null) Add(d, "link", Q(text), label, tap: tap, enabled: enabled);
            else if (!string.IsNullOrEmpty(text)) Line(d, Q(text));
            if (label.FormattedText == null) return;
            foreach (var span in label.FormattedText.Spans)
            {
                var spanTaps = span.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
                if (spanTaps.Count > 0)
                    Add(d + 1, "link", Q(span.Text), span, enabled: enabled, tap: () => { foreach (var t in spanTaps) t.SendTapped(label); });
            }
        }

        void VisitPicker(Picker picker, int d, bool enabled)
        {
            var items = picker.Items.ToList();
            string selected = picker.SelectedIndex >= 0 && picker.SelectedIndex < items.Count ? Q(items[picker.SelectedIndex]) : "(none)";
            string options = items.Count == 0 ? "{}" : "{" + string.Join("|", items.Take(12)) + (items.Count > 12 ? $"|… {items.Count} in all" : "") + "}";
            Add(d, "picker", $"{Q(picker.Title)}: {selected} {options}", picker, enabled: enabled,
                pick: s => picker.SelectedIndex = Choose(items, s));
        }

        /// <summary>Finds an item by its text (exact, then unique prefix or part) or by its 1-based position.</summary>
        static int Choose(IList<string> items, string wanted)
        {
            wanted = (wanted ?? "").Trim();
            for (int i = 0; i < items.Count; i++)
                if (string.Equals(items[i]?.Trim(), wanted, StringComparison.OrdinalIgnoreCase)) return i;
            var partial = Enumerable.Range(0, items.Count)
                .Where(i => (items[i] ?? "").IndexOf(wanted, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            if (partial.Count == 1) return partial[0];
            if (int.TryParse(wanted, out int n) && n >= 1 && n <= items.Count) return n - 1;
            throw new ArgumentException(partial.Count > 1
                ? $"\"{wanted}\" matches {partial.Count} items: {string.Join(", ", partial.Select(i => Q(items[i])))}"
                : $"there is no item \"{wanted}\"");
        }

        static DateTime ParseDate(string s)
        {
            s = s.Trim();
            if (DateTime.TryParseExact(s, new[] { "yyyy-MM-dd", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)) return d;
            return DateTime.Parse(s, CultureInfo.CurrentCulture);
        }

        // ---------------------------------------------------------------- lists

        void VisitListView(ListView list, int d)
        {
            var templated = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            Line(d, "list" + (list.IsRefreshing ? " (refreshing)" : ""));
            if (list.IsPullToRefreshEnabled && list.RefreshAllowed && !list.IsRefreshing)
                Add(d + 1, "refresh", "(pull down to refresh)", list, enabled: list.IsEnabled, tap: () => { list.IsRefreshing = true; list.SendRefreshing(); });
            if (list.HeaderElement != null) Visit(list.HeaderElement, d + 1);
            int rows = 0;
            void Row(Cell cell, int group, int index)
            {
                // Rows past MaxRows are neither printed nor numbered, so they cannot be tapped,
                // unlike a real ListView, where the user scrolls to any row. With MaxRows 100 and
                // 130 items, rows 101 to 130 are only counted, which gives the line "… 30 more
                // rows".
                if (++rows > MaxRows) return;
                bool selected = list.SelectedItem != null && Equals(list.SelectedItem, cell.BindingContext);
                Container(d + 1, "row", cell, list.IsEnabled && cell.IsEnabled ? () => list.NotifyRowTapped(group, index, cell) : null,
                    dd => VisitCell(cell, dd), item: cell.BindingContext, note: selected ? " (selected)" : "");
                foreach (var menu in cell.ContextActions)
                    Add(d + 2, "menu", Q(menu.Text) + " (long press)", menu, enabled: menu.IsEnabled, tap: () => ((IMenuItemController)menu).Activate());
            }
            if (list.IsGroupingEnabled)
            {
                for (int g = 0; g < templated.Count; g++)
                {
                    var group = templated.GetGroup(g);
                    Container(d + 1, "group", group.HeaderContent, null, dd => VisitCell(group.HeaderContent, dd));
                    for (int i = 0; i < group.Count; i++) Row(group[i], g, i);
                }
            }
            else
                for (int i = 0; i < templated.Count; i++) Row(templated[i], 0, i);
            if (rows == 0) Line(d + 1, "(no rows)");
            if (rows > MaxRows) Line(d + 1, $"… {rows - MaxRows} more rows");
            if (list.FooterElement != null) Visit(list.FooterElement, d + 1);
        }

        void VisitCell(Cell cell, int d)
        {
            if (cell == null) return;
            switch (cell)
            {
                case ViewCell viewCell:
                    Visit(viewCell.View, d);
                    break;
                case SwitchCell switchCell:
                    Add(d, "switch", Q(switchCell.Text) + (switchCell.On ? " on" : " off"), switchCell, enabled: switchCell.IsEnabled,
                        tap: () => switchCell.On = !switchCell.On, toggle: () => switchCell.On = !switchCell.On);
                    break;
                case EntryCell entryCell:
                    Add(d, "entry", $"{Q(entryCell.Label)} [{entryCell.Placeholder}] {Q(entryCell.Text)}", entryCell, enabled: entryCell.IsEnabled,
                        type: s => { entryCell.Text = s; entryCell.SendCompleted(); });
                    break;
                case TextCell textCell:
                    Line(d, Q(textCell.Text) + (string.IsNullOrEmpty(textCell.Detail) ? "" : " / " + Q(textCell.Detail))
                        + (textCell is ImageCell imageCell && imageCell.ImageSource != null ? " image " + Source(imageCell.ImageSource) : ""));
                    break;
                default:
                    Line(d, "<" + cell.GetType().Name + ">");
                    break;
            }
        }

        /// <summary>The view a template makes for an item of a CollectionView/CarouselView, kept while the item stays.</summary>
        View ItemView(ItemsView owner, object item, DataTemplate template)
        {
            var cache = _itemViews.GetOrCreateValue(owner);
            for (int i = 0; i < cache.Rows.Count; i++)
            {
                var row = cache.Rows[i];
                if (!row.Used && (ReferenceEquals(row.Item, item) || (item != null && item.GetType().IsValueType && item.Equals(row.Item))))
                {
                    cache.Rows[i] = (row.Item, row.View, true);
                    return row.View;
                }
            }
            if (template is DataTemplateSelector selector) template = selector.SelectTemplate(item, owner);
            var content = template?.CreateContent();
            var view = content as View ?? (content as ViewCell)?.View;
            if (view == null) return null;
            view.BindingContext = item;
            owner.AddLogicalChild(view);
            cache.Rows.Add((item, view, true));
            return view;
        }

        void BeginItems(ItemsView owner)
        {
            var cache = _itemViews.GetOrCreateValue(owner);
            for (int i = 0; i < cache.Rows.Count; i++) cache.Rows[i] = (cache.Rows[i].Item, cache.Rows[i].View, false);
        }

        void EndItems(ItemsView owner)
        {
            var cache = _itemViews.GetOrCreateValue(owner);
            foreach (var row in cache.Rows.Where(r => !r.Used).ToList())
            {
                owner.RemoveLogicalChild(row.View);
                cache.Rows.Remove(row);
            }
        }

        void VisitExtra(ItemsView owner, object content, DataTemplate template, int d)
        {
            if (content == null) return;
            if (template != null) content = ItemView(owner, content, template);
            if (content is View view)
            {
                if (view.Parent == null) owner.AddLogicalChild(view);
                Visit(view, d);
            }
            else Line(d, Q(content.ToString()));
        }

        void VisitItemsView(ItemsView items, int d)
        {
            var selectable = items as SelectableItemsView;
            var groupable = items as GroupableItemsView;
            var structured = items as StructuredItemsView;
            Line(d, "list");
            BeginItems(items);
            if (structured != null) VisitExtra(items, structured.Header, structured.HeaderTemplate, d + 1);
            int rows = 0;
            void Row(object item)
            {
                // As with ListView, items past MaxRows get no row, number or template view here,
                // while a real CollectionView lets the user scroll to them. Because their views
                // are never marked used, EndItems drops any that were cached from an earlier
                // print.
                if (++rows > MaxRows) return;
                bool canSelect = selectable != null && selectable.SelectionMode != SelectionMode.None && items.IsEnabled;
                bool selected = selectable != null && (Equals(selectable.SelectedItem, item) || selectable.SelectedItems.Contains(item));
                var view = ItemView(items, item, items.ItemTemplate);
                Container(d + 1, "row", (Element)view ?? items, canSelect ? () => Select(selectable, item) : null,
                    dd => { if (view != null) Visit(view, dd); else Line(dd, Q(item?.ToString())); },
                    item: item, note: selected ? " (selected)" : "");
            }
            var source = items.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            if (groupable != null && groupable.IsGrouped)
            {
                foreach (var group in source)
                {
                    if (groupable.GroupHeaderTemplate != null) VisitExtra(items, group, groupable.GroupHeaderTemplate, d + 1);
                    else Line(d + 1, "group " + Q(group?.ToString()));
                    if (group is IEnumerable members)
                        foreach (var item in members) Row(item);
                    if (groupable.GroupFooterTemplate != null) VisitExtra(items, group, groupable.GroupFooterTemplate, d + 1);
                }
            }
            else
                foreach (var item in source) Row(item);
            if (rows == 0)
            {
                if (items.EmptyView != null || items.EmptyViewTemplate != null) VisitExtra(items, items.EmptyView, items.EmptyViewTemplate, d + 1);
                else Line(d + 1, "(no rows)");
            }
            if (rows > MaxRows) Line(d + 1, $"… {rows - MaxRows} more rows");
            if (structured != null) VisitExtra(items, structured.Footer, structured.FooterTemplate, d + 1);
            EndItems(items);
        }

        static void Select(SelectableItemsView view, object item)
        {
            if (view.SelectionMode == SelectionMode.Multiple)
            {
                if (view.SelectedItems.Contains(item)) view.SelectedItems.Remove(item);
                else view.SelectedItems.Add(item);
            }
            else view.SelectedItem = item;
        }

        void VisitCarousel(CarouselView carousel, int d)
        {
            var source = carousel.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            if (source.Count == 0)
            {
                if (carousel.EmptyView != null) VisitExtra(carousel, carousel.EmptyView, carousel.EmptyViewTemplate, d);
                return;
            }
            // A renderer scrolls to the bound CurrentItem; its position is where the user stands.
            int current0 = carousel.CurrentItem == null ? -1 : source.IndexOf(carousel.CurrentItem);
            int position = Math.Max(0, Math.Min(source.Count - 1, current0 >= 0 ? current0 : carousel.Position));
            var current = source[position];
            Add(d, "carousel", $"{position + 1}/{source.Count}", carousel, enabled: carousel.IsEnabled && carousel.IsSwipeEnabled, item: current,
                pick: s =>
                {
                    // Past either end without Loop this throws ArgumentException, while a swipe on
                    // a phone just stays on the edge item. With Loop, "next" on the 5th of 5 items
                    // gives i = 5, and (5 + 5) % 5 = 0, which is the first item.
                    int i = s.Trim() == "next" ? position + 1 : s.Trim() == "prev" ? position - 1 : int.Parse(s, CultureInfo.InvariantCulture) - 1;
                    if (carousel.Loop) i = (i + source.Count) % source.Count;
                    if (i < 0 || i >= source.Count) throw new ArgumentException($"the carousel has {source.Count} items");
                    carousel.Position = i;
                    carousel.CurrentItem = source[i];
                });
            var view = ItemView(carousel, current, carousel.ItemTemplate);
            if (view != null) Visit(view, d + 1);
            else Line(d + 1, Q(current?.ToString()));
        }

        void VisitSwipeView(SwipeView swipe, int d, Action tap, bool enabled)
        {
            if (tap != null) Container(d, "tap", swipe, tap, dd => Visit(swipe.Content, dd), enabled);
            else Visit(swipe.Content, d);
            foreach (var items in new[] { swipe.LeftItems, swipe.RightItems, swipe.TopItems, swipe.BottomItems })
            {
                if (items == null) continue;
                foreach (var item in items)
                {
                    if (!item.IsVisible) continue;
                    if (item is SwipeItem si)
                        Add(d + 1, "swipe", Q(si.Text), si, enabled: si.IsEnabled, tap: () => si.OnInvoked());
                    else if (item is SwipeItemView siv)
                        Add(d + 1, "swipe", Q(string.Join(" ", siv.Descendants().OfType<Label>().Select(l => l.Text))), siv,
                            enabled: siv.IsEnabled, tap: () => siv.OnInvoked());
                }
            }
        }

        // ---------------------------------------------------------------- text helpers

        static string Q(string s) => "\"" + (s ?? "").Replace("\r", "").Replace("\n", "\\n") + "\"";

        static string InputText(InputView input)
        {
            string text = input.Text ?? "";
            if (input is Entry entry && entry.IsPassword) text = new string('•', text.Length);
            return $"[{input.Placeholder}] {Q(text)}" + (input is Entry e2 && e2.IsPassword ? " (password)" : "") + (input.IsReadOnly ? " (read-only)" : "");
        }

        static string ImageNote(ImageSource source) => source == null || source.IsEmpty ? "" : " image " + Source(source);

        static string Source(ImageSource source) => source switch
        {
            null => "(none)",
            FileImageSource file => file.File ?? "(none)",
            UriImageSource uri => uri.Uri?.ToString(),
            FontImageSource font => "glyph " + Q(font.Glyph),
            _ => "(" + source.GetType().Name + ")"
        };

        // ---------------------------------------------------------------- actions

        Target Find(int number)
        {
            if (_targets.Count == 0) Render();
            return this[number];
        }

        static void Check(Target t, Delegate action, string what)
        {
            if (action == null) throw new InvalidOperationException($"[{t.Number}] {t.Kind} can't be {what}.");
            // A disabled target throws InvalidOperationException here, while on a phone a touch on
            // a disabled control is silently ignored and the app goes on.
            if (!t.Enabled) throw new InvalidOperationException($"[{t.Number}] {t.Kind} {t.Text} is disabled.");
        }

        /// <summary>Taps numbered element N (button, link, row, tab, toolbar item, …).</summary>
        public void Tap(int number) => OnLoop(() =>
        {
            var t = Find(number);
            Check(t, t.TapAction, "tapped");
            t.TapAction();
        });

        /// <summary>
        /// Prints the screen afresh and finds what shows the text (case aside): a target whose own text is
        /// it, else the innermost row/frame/link that shows it, else the same with the text as a part.
        /// </summary>
        public Target Find(string text) => OnLoop(() =>
        {
            Render();
            string w = text.Trim();
            bool Own(Target t, Func<string, bool> m) => m(Unquote(t.Text).Trim()) || m(t.Text);
            bool Exact(string s) => string.Equals(s, w, StringComparison.OrdinalIgnoreCase);
            bool Part(string s) => s.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0;
            return _targets.FirstOrDefault(t => Own(t, Exact))
                ?? _targets.FirstOrDefault(t => t.Texts.Any(s => Exact(Unquote(s).Trim())))
                ?? _targets.FirstOrDefault(t => Own(t, Part))
                ?? _targets.FirstOrDefault(t => t.Texts.Any(Part));
        });

        /// <summary>Taps what shows the text (see Find) and returns it.</summary>
        public Target Tap(string text) => OnLoop(() =>
        {
            var match = Find(text);
            if (match == null) throw new InvalidOperationException($"nothing that can be tapped shows \"{text.Trim()}\".");
            Check(match, match.TapAction, "tapped");
            match.TapAction();
            return match;
        });

        static string Unquote(string s)
        {
            s = s ?? "";
            int a = s.IndexOf('"'), b = s.LastIndexOf('"');
            return a >= 0 && b > a ? s.Substring(a + 1, b - a - 1) : s;
        }

        /// <summary>Types text into field N (replacing what it had), as the keyboard would, and presses Done.</summary>
        public void Type(int number, string text) => OnLoop(() =>
        {
            var t = Find(number);
            Check(t, t.TypeAction, "typed into");
            t.TypeAction(text ?? "");
        });

        /// <summary>Picks an item (by text or 1-based position) in picker N, a date in a date picker, a position in a carousel.</summary>
        public void Pick(int number, string item) => OnLoop(() =>
        {
            var t = Find(number);
            Check(t, t.PickAction, "picked from");
            t.PickAction(item ?? "");
        });

        /// <summary>Toggles switch or checkbox N.</summary>
        public void Toggle(int number) => OnLoop(() =>
        {
            var t = Find(number);
            Check(t, t.ToggleAction, "toggled");
            t.ToggleAction();
        });

        /// <summary>
        /// Android's back button: closes the open dialog, else the top popup (unless it handles the press),
        /// else gives the press to the top modal page or MainPage (navigation pops, flyout closes, modal pops).
        /// False: nothing handled it (Android would put the app in the background).
        /// </summary>
        public bool Back() => OnLoop(() =>
        {
            if (_dialogs.Count > 0)
            {
                _dialogs[_dialogs.Count - 1].Cancel();
                return true;
            }
            var popups = PopupNavigation.Instance.PopupStack;
            if (popups.Count > 0)
            {
                var top = popups[popups.Count - 1];
                if (!top.SendBackButtonPressed())
                    Observe(PopupNavigation.Instance.RemovePageAsync(top));
                return true;
            }
            return BaseRoot()?.SendBackButtonPressed() ?? false;
        });

        // IsFocused is read-only outside Xamarin.Forms; renderers set it through this internal key.
        static readonly BindablePropertyKey IsFocusedKey = (BindablePropertyKey)typeof(VisualElement)
            .GetField("IsFocusedPropertyKey", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null);

        // A date or time is picked in a dialog that holds the focus while it is open, as on Android.
        void Picked(VisualElement picker, Action set)
        {
            Focus(picker);
            set();
            Unfocus();
        }

        void Focus(VisualElement element)
        {
            if (_focused == element) return;
            Unfocus();
            _focused = element;
            if (IsFocusedKey != null) ((IElementController)element).SetValueFromRenderer(IsFocusedKey, true);
        }

        void Unfocus()
        {
            var was = _focused;
            _focused = null;
            if (was != null && IsFocusedKey != null) ((IElementController)was).SetValueFromRenderer(IsFocusedKey, false);
        }

        void TypeInto(InputView input, string text)
        {
            if (input.MaxLength >= 0 && text.Length > input.MaxLength) text = text.Substring(0, input.MaxLength);
            Focus(input);
            // The whole text arrives in one assignment, so TextChanged fires once with the full
            // value. A phone keyboard usually changes the text key by key, raising it for each
            // character.
            input.Text = text;
            // Done on the keyboard: Android clears the focus and the field reports Completed.
            Unfocus();
            switch (input)
            {
                case Entry entry: entry.SendCompleted(); break;
                case Editor editor: editor.SendCompleted(); break;
                case SearchBar search: search.OnSearchButtonPressed(); break;
            }
        }

        void Observe(Task task) =>
            task.ContinueWith(t => _host.ReportError(t.Exception.GetBaseException()), TaskContinuationOptions.OnlyOnFaulted);

        // ---------------------------------------------------------------- dialogs

        void Open(Dialog dialog)
        {
            _dialogs.Add(dialog);
            _host.Loop.UserWaits++;
        }

        void Close(Dialog dialog)
        {
            if (_dialogs.Remove(dialog)) _host.Loop.UserWaits--;
        }

        void OnAlert(Page page, AlertArguments args)
        {
            var dialog = new Dialog { Kind = "alert", Title = args.Title, Message = args.Message, Page = page };
            dialog.Cancel = () => { Close(dialog); args.SetResult(false); };
            if (args.Cancel != null) dialog.Buttons.Add((args.Cancel, dialog.Cancel));
            if (args.Accept != null) dialog.Buttons.Add((args.Accept, () => { Close(dialog); args.SetResult(true); }));
            Open(dialog);
        }

        void OnActionSheet(Page page, ActionSheetArguments args)
        {
            var dialog = new Dialog { Kind = "action sheet", Title = args.Title, Page = page };
            dialog.Cancel = () => { Close(dialog); args.SetResult(null); };
            foreach (var button in args.Buttons ?? Enumerable.Empty<string>())
                dialog.Buttons.Add((button, () => { Close(dialog); args.SetResult(button); }));
            if (args.Destruction != null) dialog.Buttons.Add((args.Destruction, () => { Close(dialog); args.SetResult(args.Destruction); }));
            if (args.Cancel != null) dialog.Buttons.Add((args.Cancel, () => { Close(dialog); args.SetResult(args.Cancel); }));
            Open(dialog);
        }

        void OnPrompt(Page page, PromptArguments args)
        {
            var dialog = new Dialog { Kind = "prompt", Title = args.Title, Message = args.Message, Prompt = args, Input = args.InitialValue ?? "", Page = page };
            dialog.Cancel = () => { Close(dialog); args.SetResult(null); };
            dialog.Buttons.Add((args.Cancel ?? "Cancel", dialog.Cancel));
            dialog.Buttons.Add((args.Accept ?? "OK", () => { Close(dialog); args.SetResult(dialog.Input); }));
            Open(dialog);
        }

        // ---------------------------------------------------------------- Appearing / Disappearing

        /// <summary>
        /// Raises Disappearing on pages that left the screen and Appearing on pages that came on it (the
        /// top modal page or MainPage, down through navigation, tabs and flyout), as Android's renderers do.
        /// Popups raise their own (the popup stack does it). Runs on the UI loop whenever it goes idle,
        /// and then also tells the loop how many popups ask the user something.
        /// </summary>
        internal void OnIdle()
        {
            UpdateAppearing();
            _host.Loop.PopupWaits = PopupNavigation.Instance.PopupStack.Count(AsksUser);
        }

        static bool AsksUser(Page popup) =>
            popup.Descendants().OfType<View>().Any(v => v.IsVisible && (v is Button || v is ImageButton || v is InputView
                || v is Picker || v is DatePicker || v is TimePicker || v is Switch || v is CheckBox || v is RadioButton
                || v is ListView || v is ItemsView || v.GestureRecognizers.OfType<TapGestureRecognizer>().Any()));

        void UpdateAppearing()
        {
            var now = new List<Page>();
            void Collect(Page p)
            {
                if (p == null || now.Contains(p)) return;
                now.Add(p);
                switch (p)
                {
                    case NavigationPage n: Collect(n.CurrentPage); break;
                    case TabbedPage t: Collect(t.CurrentPage); break;
                    case CarouselPage c: Collect(c.CurrentPage); break;
                    case FlyoutPage f: Collect(f.Flyout); Collect(f.Detail); break;
                }
            }
            Collect(BaseRoot());
            // A page gets a renderer when it is shown: from then on it is "platform enabled", which (among
            // other things) lets its DisplayAlert/DisplayActionSheet requests through.
            foreach (var p in now.Concat(PopupNavigation.Instance.PopupStack))
                if (!p.IsPlatformEnabled) Safe(() => p.IsPlatformEnabled = true);
            var before = _visible;
            _visible = now;
            foreach (var p in Enumerable.Reverse(before))
                if (!now.Contains(p)) Safe(p.SendDisappearing);
            foreach (var p in now)
                if (!before.Contains(p)) Safe(p.SendAppearing);
            // Nothing is laid out or scrolled here: a requested scroll is finished at once, as a renderer would.
            foreach (var scroll in now.Concat(PopupNavigation.Instance.PopupStack).SelectMany(p => p.Descendants()).OfType<ScrollView>())
                Safe(((IScrollViewController)scroll).SendScrollFinished);
        }

        void Safe(Action action)
        {
            // An exception from Appearing, Disappearing or the platform switch is recorded with
            // ReportError, and the remaining pages still get their calls. On a phone the same
            // exception would escape the renderer instead.
            try { action(); }
            catch (Exception ex) { _host.ReportError(ex); }
        }
    }
}
