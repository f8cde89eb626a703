// Stand-in for the phone's screen and touch: it starts the app as a phone's head does, prints the page on
// top with a number on everything that can be tapped, and takes the typed commands of the README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Com.OneSignal;
using Plugin.Connectivity;
using weldebex;
using weldebex.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Handset
{
    public static class Phone
    {
        static MainThread _main;
        static Page _shown;
        static Rectangle _screen;
        static readonly List<Action> Tappables = new List<Action>();

        /// <summary>Everything the phone printed besides the screen: play, track, open, alert.</summary>
        public static List<string> Log { get; } = new List<string>();

        public static App App { get; private set; }

        public static void Print(string line)
        {
            Log.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>Starts the app as a phone's head does and answers the first screen.</summary>
        public static string Start(bool tablet = false)
        {
            if (_main == null)
            {
                Device.PlatformServices = new PlatformServices();
                Network.Watch();
                DependencyService.Register<ISystemResourcesProvider, SystemResources>();
                DependencyService.Register<iVideoPlayer, VideoPlayer>();
                DependencyService.Register<iGAService, GAService>();
                // Every alert is printed and answered at once with true, as if its accept button
                // were pressed; a phone shows a dialog and waits for the user's choice.
                MessagingCenter.Subscribe<Page, AlertArguments>(Log, Page.AlertSignalName, (page, alert) =>
                {
                    Print("alert " + alert.Title + ": " + alert.Message);
                    alert.SetResult(true);
                });
            }
            Device.SetIdiom(tablet ? TargetIdiom.Tablet : TargetIdiom.Phone);
            // The screen sizes are fixed; a real device reports its own size and orientation.
            _screen = tablet ? new Rectangle(0, 0, 1280, 800) : new Rectangle(0, 0, 360, 640);
            _main = new MainThread();
            _shown = null;
            Log.Clear();
            return OnMain(() =>
            {
                App = new App();
                App.SendStart();
            });
        }

        /// <summary>Runs one typed command and answers the screen after it.</summary>
        public static string Run(string command)
        {
            var words = command.Trim().Split(' ', 2);
            var argument = words.Length > 1 ? words[1] : "";
            return OnMain(() =>
            {
                switch (words[0])
                {
                    case "show": break;
                    case "tap": Tappables[int.Parse(argument) - 1](); break;
                    case "tab": var tabs = Chain().OfType<TabbedPage>().First(); tabs.CurrentPage = tabs.Children[int.Parse(argument) - 1]; break;
                    // The whole text is set in one step, so TextChanged fires once and
                    // SearchButtonPressed never fires. A phone's keyboard changes the text letter
                    // by letter and can send the search key.
                    case "type": Find<SearchBar>(Top()).First().Text = argument; break;
                    case "back": Back(); break;
                    case "notify": Notify(argument); break;
                    case "offline": CrossConnectivity.Current.SetConnected(false); break;
                    case "online": CrossConnectivity.Current.SetConnected(true); break;
                    default: Console.WriteLine("commands: show, tap N, tab N, type TEXT, back, notify ID, offline, online, quit"); break;
                }
            });
        }

        static void Notify(string id) =>
            OneSignal.Current.Deliver(id == "" ? new Dictionary<string, object>() : new Dictionary<string, object> { ["idVideo"] = id });

        /// <summary>
        /// This pops directly without Page.SendBackButtonPressed, so a page's OnBackButtonPressed
        /// override is not consulted, as it is for Android's back button.
        /// </summary>
        static void Back()
        {
            var navigation = App.MainPage.Navigation;
            if (navigation.ModalStack.Count > 0)
                navigation.PopModalAsync();
            else
                Chain().OfType<NavigationPage>().Last(n => n.Navigation.NavigationStack.Count > 1).PopAsync();
        }

        /// <summary>Runs the work on the UI thread, then lets the app settle and answers the screen.</summary>
        static string OnMain(Action work)
        {
            var before = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(_main);
            try
            {
                Catch(work);
                Settle();
                return Render();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(before);
            }
        }

        static void Catch(Action work)
        {
            try
            {
                work();
            }
            catch (Exception e)
            {
                Print("raised " + e.GetType().Name + ": " + e.Message);
            }
        }

        /// <summary>
        /// Runs what the app's awaits hand back until no request is under way, nothing comes for a moment and
        /// the page on top is not busy; a page that comes on top gets the screen's size and Appearing, as a platform gives them.
        /// </summary>
        static void Settle()
        {
            var until = DateTime.Now.AddSeconds(10);
            while (true)
            {
                bool ran = false;
                Catch(() => ran = _main.RunOne(150));
                if (ran || ((Network.Busy || Busy(Top())) && DateTime.Now < until))
                    continue;
                var top = Top();
                if (top == _shown)
                    return;
                _shown?.SendDisappearing();
                var appearing = _shown == null ? App.MainPage : top;
                _shown = top;
                foreach (var page in Chain())
                    page.IsPlatformEnabled = true;
                top.Layout(_screen);
                Catch(appearing.SendAppearing);
            }
        }

        static bool Busy(Page page) => page.BindingContext?.GetType().GetProperty("Busy")?.GetValue(page.BindingContext) is true;

        static IEnumerable<Page> Chain()
        {
            var modal = App.MainPage.Navigation.ModalStack;
            for (Page page = modal.Count > 0 ? modal.Last() : App.MainPage; page != null;)
            {
                yield return page;
                page = page is NavigationPage navigation ? navigation.CurrentPage : (page as TabbedPage)?.CurrentPage;
            }
        }

        static Page Top() => Chain().Last();

        static IEnumerable<T> Find<T>(Element element) =>
            (element is T found ? new[] { found } : new T[0]).Concat(((IElementController)element).LogicalChildren.SelectMany(Find<T>));

        static string Render()
        {
            Tappables.Clear();
            var lines = new List<string> { "== " + Top().Title + " ==" };
            var tools = Chain().SelectMany(p => p.ToolbarItems).OrderByDescending(t => t.Priority).Select(t => Number(((IMenuItemController)t).Activate) + (t.Text ?? Name(t.IconImageSource)));
            lines.Add("toolbar: " + string.Join("  ", tools));
            var tabs = Chain().OfType<TabbedPage>().FirstOrDefault();
            if (tabs != null)
                lines.Add("tabs: " + string.Join("  ", tabs.Children.Select((p, i) => (i + 1) + " " + p.Title + (p == tabs.CurrentPage ? "*" : ""))));
            foreach (var line in Texts(Top()))
                lines.Add("  " + line);
            return string.Join(Environment.NewLine, lines);
        }

        static string Number(Action tap)
        {
            Tappables.Add(tap);
            return "[" + Tappables.Count + "] ";
        }

        static string Name(ImageSource source) => source switch
        {
            FileImageSource file => file.File,
            UriImageSource uri => uri.Uri.ToString(),
            _ => null
        };

        /// <summary>The texts that a view shows, one a line; a list's row, or a tappable view, is one line.</summary>
        static IEnumerable<string> Texts(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return new string[0];
            var taps = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            if (taps?.Count > 0)
            {
                var tap = taps[0];
                // Only the first tap recognizer is fired, and only once, whatever its
                // NumberOfTapsRequired; a phone needs that number of taps.
                var number = Number(() => tap.SendTapped((View)element));
                return new[] { number + string.Join(" | ", Inner(element)) };
            }
            return Inner(element);
        }

        static IEnumerable<string> Inner(Element element)
        {
            switch (element)
            {
                case Label label: return string.IsNullOrEmpty(label.Text) ? new string[0] : new[] { label.Text };
                case Button button: return new[] { Number(((IButtonController)button).SendClicked) + (button.Text ?? Name(button.ImageSource)) };
                case SearchBar search: return new[] { "search: " + search.Text };
                case Image image: return Name(image.Source) == null ? new string[0] : new[] { "image " + Name(image.Source) };
                case WebView web: return new[] { "web " + (web.Source as UrlWebViewSource)?.Url };
                case ListView list: return Rows(list);
                case StackLayout row when row.Orientation == StackOrientation.Horizontal:
                    return new[] { string.Join(" ", row.Children.SelectMany(Texts)) }.Where(line => line != "");
                default: return ((IElementController)element).LogicalChildren.SelectMany(Texts).ToList();
            }
        }

        static IEnumerable<string> Rows(ListView list)
        {
            var lines = list.HeaderElement == null ? new List<string>() : Texts(list.HeaderElement).ToList();
            foreach (var item in list.ItemsSource ?? new object[0])
            {
                if (list.IsGroupingEnabled)
                {
                    lines.Add(Row(list, list.GroupHeaderTemplate, item));
                    lines.AddRange(((IEnumerable)item).Cast<object>().Select(child => "  " + Row(list, list.ItemTemplate, child)));
                }
                else
                    lines.Add(Row(list, list.ItemTemplate, item));
            }
            return lines;
        }

        static string Row(ListView list, DataTemplate template, object item)
        {
            var cell = (ViewCell)template.CreateContent();
            cell.BindingContext = item;
            cell.Parent = list;
            return "- " + string.Join(" | ", Texts(cell.View));
        }
    }
}
