/*
 * Every media address the app plays or shows in these tests is expected to start with this prefix.
 */
using System.Linq;
using Handset;
using Prism.Navigation;
using weldebex.ViewModels;
using weldebex.Views;
using Xamarin.Forms;
using Xunit;

namespace weldebex.Tests
{
    /// <summary>One test a feature, as a user runs it on the phone.</summary>
    public class FeatureTests : AppTest
    {
        const string Media = "https://media.weldebex.example";

        [Fact]
        public void DestaquesListsTheFeaturedVideosAndRetriesAfterAnError()
        {
            UseDeadApi();
            var screen = Phone.Start();
            Assert.Contains("Ops! Ocorreu um problema.", screen);

            UseApi();
            screen = Tap(screen, "Tente novamente");
            Assert.Contains("Mãos que Falam - A Praça | 24 min", screen);
            Assert.Contains("Cozinha Visual - Pão Caseiro | 10 min", screen);
            Assert.DoesNotContain("A Feira", screen);
            // After the retry the error view must be gone, not just covered by the loaded list.
            Assert.DoesNotContain("Ops!", screen);
        }

        [Fact]
        public void TappingAVideoOpensItsDetailWithTheVideosThatShareItsTags()
        {
            // The detail fields are rendered as a label, two spaces and a value, and each related
            // video is a row framed by '|' characters.
            var screen = Tap(Phone.Start(), "O Farol");

            Assert.Contains("Dois irmãos cuidam do velho farol.", screen);
            Assert.Contains("Duração:  26 min", screen);
            Assert.Contains("Ano:  2025", screen);
            Assert.Contains("Publicação:  12-04-2026", screen);
            Assert.Contains("| Ciência em Sinais - O Mar |", screen);
            Assert.Contains("| Cozinha Visual - Pão Caseiro |", screen);
            Assert.DoesNotContain("Vulcões", screen);

            // Tapping the full framed row text makes the match hit the related row, not some other
            // line that holds "O Mar".
            screen = Tap(screen, "| Ciência em Sinais - O Mar |");
            Assert.Contains("A vida nas profundezas do oceano.", screen);
        }

        [Fact]
        public void PlayOnTheDetailPlaysTheVideo()
        {
            var screen = Tap(Phone.Start(), "Vulcões");
            Tap(screen, "img_play");

            // The 360p file is the lowest quality, as VideoUrlIsTheLowestListedQuality in
            // RuleTests requires.
            Assert.True(Logged("play " + Media + "/videos/201/360p.mp4"));
        }

        [Fact]
        public void ShareOnTheDetailAsksThePhonesShare()
        {
            Tap(Tap(Phone.Start(), "Vulcões"), "icon_share_line");

            // Sharing reaches a Xamarin.Essentials call that throws
            // NotImplementedInReferenceAssemblyException outside a device platform, so the logged
            // exception is the only proof that the app asked to share.
            Assert.Contains(Phone.Log, line => line.StartsWith("raised NotImplementedInReferenceAssemblyException"));
        }

        [Fact]
        public void ProgramasOpensTheVideosOfTheTappedSeries()
        {
            Phone.Start();
            // Tab 2 is Programas; each series is tapped by its image file name.
            var screen = Tap(Phone.Run("tab 2"), "series/2.jpg");

            // Opening a series tracks its name in capitals after "SERIE - ".
            Assert.True(Logged("track SERIE - CIÊNCIA EM SINAIS"));
            Assert.Contains("== Ciência em Sinais ==", screen);
            Assert.Contains("| Ciência em Sinais - Vulcões |", screen);
            Assert.DoesNotContain("Mãos que Falam", screen);
            Assert.Contains("A vida nas profundezas do oceano.", Tap(screen, "O Mar"));
        }

        [Fact]
        public void ProgramacaoShowsTheDaysCollapsedAndOpensAProgrammesVideo()
        {
            Phone.Start();
            var screen = Phone.Run("tab 3");
            Assert.Contains("HOJE - ", screen);
            // The days start collapsed: the day header shows, but none of its programmes do.
            Assert.DoesNotContain("Vulcões", screen);

            screen = Tap(screen, "HOJE");
            // Only today's list marks a programme AGORA, and exactly one.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(screen, "AGORA"));
            Assert.Contains("Como nascem", Tap(screen, "Vulcões"));

            // Back from the detail returns to the expanded schedule, where the Inédito programme
            // is tapped.
            screen = Phone.Run("back");
            Tap(screen, "Inédito");
            // The Inédito programme opens nothing; it only raises this alert.
            Assert.True(Logged("alert Indisponível: Programa inedito não pode ser exibido."));
        }

        [Fact]
        public void QuemSomosPlaysTheInstitutionalVideoAndOpensTheLinks()
        {
            Phone.Start();
            var screen = Phone.Run("tab 4");
            Assert.Contains("A Weldebex é a TV pública em língua de sinais", screen);
            Assert.Contains("image " + Media + "/institucional.jpg", screen);

            Tap(screen, "img_play");
            // The leading space keeps the match off the "media.weldebex.example" image line.
            Tap(screen, " weldebex.example");
            Tap(screen, "institutoexemplo.example");
            Assert.True(Logged("play " + Media + "/institucional/360p.mp4"));
            // The links open these addresses, not the texts that were tapped.
            Assert.True(Logged("open http://channel.example/"));
            Assert.True(Logged("open http://institute.example/"));

            // Tapping the video before its address has come plays nothing.
            UseDeadApi();
            // The view model gets a null navigation service and no assertion follows, so this line
            // fails only if Execute throws.
            new QuemSomosSmallPageViewModel(null).TapVideoInsticutional.Execute(null);
        }

        [Fact]
        public void SearchSuggestsTermsAndListsTheVideosFound()
        {
            var screen = Tap(Phone.Start(), "lupa");
            Assert.Contains("== Busca ==", screen);

            // Four typed characters bring the suggestion Cidade (see
            // SearchSuggestsAtFourSevenTenCharactersAndHidesUnderTwo). Tapping it runs the search
            // and tracks the term in capitals.
            screen = Tap(Phone.Run("type Cida"), "Cidade");
            Assert.True(Logged("track BUSCA POR: CIDADE"));
            Assert.Contains("| Mãos que Falam - A Praça |", screen);
            Assert.Contains("| Mãos que Falam - A Feira |", screen);
            Assert.DoesNotContain("O Farol", screen);

            Assert.Contains("Sabores e conversas na feira de domingo.", Tap(screen, "A Feira"));
            Phone.Run("back");
            // The first back leaves the video detail and the second leaves the search, landing on
            // Destaques.
            Assert.Contains("== Destaques ==", Phone.Run("back"));
        }

        [Fact]
        public void LivePlaysTheStreamFromTheMainPageTheDetailAndASeries()
        {
            const string live = "play " + Media + "/live/stream.m3u8";
            var screen = Phone.Start();
            // noar is the live button on the main page, and it also logs a LIVE track event.
            Tap(screen, "noar");
            Assert.True(Logged("track LIVE"));
            Assert.True(Logged(live));

            // The log is cleared between the three places, so each check sees only its own play
            // line.
            Phone.Log.Clear();
            Tap(Tap(screen, "Vulcões"), "live");
            Assert.True(Logged(live));

            Phone.Log.Clear();
            Phone.Run("back");
            Tap(Tap(Phone.Run("tab 2"), "series/1.jpg"), "live.png");
            Assert.True(Logged(live));
        }

        [Theory]
        [InlineData(false, typeof(VideoDetalheSmallPage))]
        [InlineData(true, typeof(VideoDetalheLargePage))]
        public void APushWithAVideoOpensItsDetailAndOneWithoutDoesNothing(bool tablet, System.Type detail)
        {
            // The idiom decides which detail page type the push opens.
            Phone.Start(tablet);
            // A push without a video id leaves the app on Destaques.
            Assert.Contains("== Destaques ==", Phone.Run("notify"));

            var screen = Phone.Run("notify 302");
            Assert.Contains("Receita de festa junina.", screen);
            // The detail opens modally inside a NavigationPage, so exactly one modal page must be
            // on the stack.
            var modal = (NavigationPage)Assert.Single(Phone.App.MainPage.Navigation.ModalStack);
            Assert.IsType(detail, modal.CurrentPage);
        }

        [Fact]
        public void GoingOfflineAlertsAndAPageComingOnTopOfflineAlerts()
        {
            Phone.Start();
            try
            {
                Phone.Run("offline");
                Assert.True(Logged("alert Error: Sem internet"));
                // This counts the alerts raised while only the start pages were open; going
                // offline again later must add exactly as many.
                var alerts = Phone.Log.Count(line => line == "alert Error: Sem internet");
                Phone.Run("tab 2");
                // A page opened while offline alerts at once; the text after "Error: " is not
                // checked.
                Assert.True(Logged("alert Error: "));

                // Pages that were opened and closed alert no more.
                Phone.Run("online");
                Tap(Phone.Run("show"), "series/1.jpg");
                Phone.Run("back");
                Tap(Phone.Run("tab 1"), "Vulcões");
                Phone.Run("back");
                Tap(Phone.Run("show"), "lupa");
                Phone.Run("back");
                Phone.Log.Clear();
                Phone.Run("offline");
                Assert.Equal(alerts, Phone.Log.Count(line => line == "alert Error: Sem internet"));
            }
            finally
            {
                // Going back online here keeps a failed assertion from leaving later tests
                // offline.
                Phone.Run("online");
            }
        }

        [Fact]
        public void ChangingTabTracksItsTitle()
        {
            Phone.Start();
            Phone.Run("tab 4");

            // The track name is the tab title in capitals after "MENU - ".
            Assert.True(Logged("track MENU - QUEM SOMOS"));
        }

        [Fact]
        public void WebPageShowsTheUrlItIsGiven()
        {
            Phone.Start();
            // With a null page the stub sets Application.Current.MainPage. With a null resolver,
            // WebPage must have a parameterless constructor.
            var navigation = new PageNavigationService(null, null);

            // Not awaited: with no page, the stub's NavigateAsync reaches no await, so it finishes
            // before the next line runs.
            navigation.NavigateAsync("NavigationPage/WebPage", new NavigationParameters { { "url", "https://weldebex.example/" } });

            Assert.Contains("web https://weldebex.example/", Phone.Run("show"));
        }
    }
}
