#pragma warning disable 1591

namespace weldebex {
    
    
    // Generated from: App.xaml
    public partial class App : Prism.Unity.PrismApplication {
    }
}
#pragma warning restore 1591
