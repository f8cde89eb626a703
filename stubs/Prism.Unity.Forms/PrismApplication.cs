// Stand-in for Prism.Unity.Forms: a Prism application on the Unity dependency-injection container.
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Unity;
using Unity.Resolution;
using Xamarin.Forms;

namespace Prism.Unity
{
    public abstract class PrismApplication : Application
    {
        public IUnityContainer Container { get; } = new UnityContainer();

        protected INavigationService NavigationService { get; }

        protected PrismApplication(IPlatformInitializer initializer = null)
        {
            // Only the dialog service is registered here; Prism also registers its navigation,
            // event and other services.
            Container.RegisterSingleton<IPageDialogService, PageDialogService>();
            var registry = new ContainerRegistry();
            initializer?.RegisterTypes(registry);
            RegisterTypes(registry);
            ViewModelLocator.ViewModelFactory = (page, type) =>
                Container.Resolve(type, new DependencyOverride<INavigationService>(new PageNavigationService(page, t => Container.Resolve(t))));
            NavigationService = new PageNavigationService(null, t => Container.Resolve(t));
            OnInitialized();
        }

        protected abstract void OnInitialized();

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        class ContainerRegistry : IContainerRegistry
        {
            public void RegisterForNavigation<TView>() where TView : Page =>
                PageNavigationService.Pages[typeof(TView).Name] = typeof(TView);
        }
    }
}
