// Stand-in for the Prism.Forms library (MVVM, navigation, dialogs): only what weldebex calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Prism.Ioc;
using Prism.Mvvm;
using Xamarin.Forms;

namespace Prism
{
    public interface IPlatformInitializer
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
    }
}

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        void RegisterForNavigation<TView>() where TView : Page;
    }
}

namespace Prism.Mvvm
{
    public class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value)) return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public static class ViewModelLocator
    {
        public static readonly BindableProperty AutowireViewModelProperty =
            BindableProperty.CreateAttached("AutowireViewModel", typeof(bool), typeof(ViewModelLocator), false, propertyChanged: OnAutowireChanged);

        /// <summary>Makes the view model of the given type for the given page; the application installs it.</summary>
        public static Func<Page, Type, object> ViewModelFactory { get; set; }

        public static bool GetAutowireViewModel(BindableObject bindable) => (bool)bindable.GetValue(AutowireViewModelProperty);

        public static void SetAutowireViewModel(BindableObject bindable, bool value) => bindable.SetValue(AutowireViewModelProperty, value);

        static void OnAutowireChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable.GetType();
            var name = view.FullName.Replace(".Views.", ".ViewModels.") + "ViewModel";
            var viewModel = view.Assembly.GetType(name);
            if ((bool)newValue && viewModel != null && bindable is Page page)
                page.BindingContext = ViewModelFactory(page, viewModel);
        }
    }
}

namespace Prism.Navigation
{
    public interface INavigationParameters
    {
        void Add(string key, object value);
        bool ContainsKey(string key);
        object this[string key] { get; }
    }

    public class NavigationParameters : Dictionary<string, object>, INavigationParameters
    {
    }

    public interface INavigatedAware
    {
        void OnNavigatedFrom(INavigationParameters parameters);
        void OnNavigatedTo(INavigationParameters parameters);
    }

    public interface INavigationAware : INavigatedAware
    {
        void OnNavigatingTo(INavigationParameters parameters);
    }

    public interface INavigationService
    {
        Task NavigateAsync(string name);
        Task NavigateAsync(string name, INavigationParameters parameters);
    }

    /// <summary>
    /// Navigates from its page, or from the application when the page is null. Pages are found by the names
    /// that RegisterForNavigation gave them.
    /// </summary>
    public class PageNavigationService : INavigationService
    {
        public static readonly Dictionary<string, Type> Pages = new Dictionary<string, Type>();
        readonly Page _page;
        readonly Func<Type, object> _resolve;

        public PageNavigationService(Page page, Func<Type, object> resolve)
        {
            _page = page;
            _resolve = resolve;
        }

        public Task NavigateAsync(string name) => NavigateAsync(name, new NavigationParameters());

        /// <summary>
        /// Unlike Prism, this stub never calls OnNavigatedFrom on the page being left. An
        /// unregistered name throws KeyNotFoundException from Create instead of coming back as a
        /// failed navigation result.
        /// </summary>
        public async Task NavigateAsync(string name, INavigationParameters parameters)
        {
            var page = Create(name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries), 0);
            var target = page is NavigationPage navigation ? navigation.CurrentPage : page;
            (target.BindingContext as INavigationAware)?.OnNavigatingTo(parameters);
            if (_page == null)
                Application.Current.MainPage = page;
            else if (page is NavigationPage)
                await _page.Navigation.PushModalAsync(page);
            else
                await _page.Navigation.PushAsync(page);
            (target.BindingContext as INavigatedAware)?.OnNavigatedTo(parameters);
        }

        Page Create(string[] names, int index)
        {
            var type = Pages[names[index]];
            if (typeof(NavigationPage).IsAssignableFrom(type) && index + 1 < names.Length)
                return (Page)Activator.CreateInstance(type, Create(names, index + 1));
            // A page with a parameterless constructor is made directly and bypasses the container;
            // Prism resolves pages from its container.
            return (Page)(type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : _resolve(type));
        }
    }
}

namespace Prism.Services
{
    public interface IPageDialogService
    {
        Task DisplayAlertAsync(string title, string message, string cancelButton);
    }

    public class PageDialogService : IPageDialogService
    {
        public Task DisplayAlertAsync(string title, string message, string cancelButton) =>
            Application.Current.MainPage.DisplayAlert(title, message, cancelButton);
    }
}
