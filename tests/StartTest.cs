/*
 * Starting the app, on a phone or a tablet, puts the four tabs in a NavigationPage, registers for
 * push, and starts App Center.
 */
using System.Linq;
using Com.OneSignal;
using Handset;
using Microsoft.AppCenter;
using weldebex.Views;
using Xamarin.Forms;
using Xunit;

namespace weldebex.Tests
{
    public class StartTest : AppTest
    {
        [Theory]
        [InlineData(false, typeof(QuemSomosSmallPage))]
        [InlineData(true, typeof(QuemSomosLargePage))]
        public void StartOpensTheTabsInANavigationPageAndRegistersForPush(bool tablet, System.Type quemSomos)
        {
            var screen = Phone.Start(tablet);

            var tabs = (MainTabbedPage)((NavigationPage)Phone.App.MainPage).CurrentPage;
            // The Quem Somos tab is the idiom's variant; the other three tabs are the same types
            // on both.
            Assert.Equal(new[] { typeof(DestaquesPage), typeof(SeriePage), typeof(ProgramacaoPage), quemSomos }, tabs.Children.Select(p => p.GetType()));
            Assert.Contains("tabs: 1 Destaques*  2 Programas  3 Programação  4 Quem Somos", screen);
            Assert.True(OneSignal.Current.Registered);
            Assert.NotNull(AppCenter.Services);
        }
    }
}
