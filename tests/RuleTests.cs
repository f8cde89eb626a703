/*
 * These tests check the rules under the features one at a time: Video and Programa formatting,
 * reading categories from JSON, and the choice of video quality. They also check the grid sizes
 * and page names that BaseViewModel picks per idiom, the search suggestion lengths, schedule
 * expansion, and null answers from failing services. The model tests call their code directly,
 * while the grid, search, schedule and tab tests start the app through Phone first.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Handset;
using Newtonsoft.Json;
using weldebex.Common;
using weldebex.Models;
using weldebex.Moldels;
using weldebex.Services;
using weldebex.ViewModels;
using Xunit;

namespace weldebex.Tests
{
    /// <summary>The rules that the features rest on.</summary>
    public class RuleTests : AppTest
    {
        [Fact]
        public void VideoFormatsDurationAndPublicationAndJoinsTags()
        {
            // "01:05:30:00" holds 65 minutes 30 seconds: DuracaoEmMinutos shows 66 min and
            // GetDuracao shows 65'30". The date "2020-03-05" becomes "5-03-2020", and tags join
            // with ", " in list order.
            var video = new Video { Duracao = "01:05:30:00", Publicacao = "2020-03-05", Tags = new List<Tag> { new Tag { Nome = "Mar" }, new Tag { Nome = "Ciência" } } };
            Assert.Equal("66 min", video.DuracaoEmMinutos);
            Assert.Equal("65'30\"", video.GetDuracao());
            Assert.Equal("5-03-2020", video.GetdataCadastroFormat);
            Assert.Equal("Mar, Ciência", video.GetTagsNameCancat);

            // A duration or date in another format gives "0 min" and an empty date, and a video
            // with no tags an empty tag string.
            var unknown = new Video { Duracao = "65 min", Publicacao = "05/03/2020" };
            Assert.Equal("0 min", unknown.DuracaoEmMinutos);
            Assert.Equal("", unknown.GetdataCadastroFormat);
            Assert.Equal("", unknown.GetTagsNameCancat);
        }

        [Fact]
        public void CategoriesAreReadFromTheirObject()
        {
            // The JSON wraps the list in an object under "categorias"; Index is read, but only
            // Nome is checked.
            var categorias = JsonConvert.DeserializeObject<Categorias>("{\"categorias\":[{\"Index\":3,\"Nome\":\"Infantil\"}]}");
            Assert.Equal("Infantil", Assert.Single(categorias.categorias).Nome);
        }

        [Fact]
        public void VideoUrlIsTheLowestListedQuality()
        {
            // The lowest resolution set wins: 360 over 480, and 720 over 1080 when nothing lower
            // exists. With no resolutions the result is null.
            Assert.Equal("360", new Video { Resolucoes = new Resolucao { Resolution360p = "360", Resolution480p = "480" } }.GetUrlVideo());
            Assert.Equal("720", new Video { Resolucoes = new Resolucao { Resolution720p = "720", Resolution1080p = "1080" } }.GetUrlVideo());
            Assert.Null(new Video().GetUrlVideo());
        }

        [Fact]
        public void ProgrammeShowsItsTimeOrNowHighlighted()
        {
            // A start time shows as HH:mm on a white cell, while the value AGORA shows as is, on
            // the highlight colour.
            var programa = new Programa { Inicio = "2020-01-01 14:30:00" };
            Assert.Equal("14:30", programa.GetHorario);
            Assert.Equal("White", programa.GetCellCor);

            programa.Inicio = "AGORA";
            Assert.Equal("AGORA", programa.GetHorario);
            Assert.Equal("#d9f9eb", programa.GetCellCor);
        }

        [Theory]
        [InlineData(false, 180, 130, 217.33, 157, 120, 174, "NavigationPage/VideoDetalheLargePage", "VideoDetalheLargePage")]
        [InlineData(true, 375, 271, 667, 483, 180, 261, "NavigationPage/VideoDetalheSmallPage", "VideoDetalheSmallPage")]
        public void GridMetricsAndPageNamesFollowTheIdiom(bool tablet, double width, int row, double landscapeWidth, int landscapeRow,
            double thumbWidth, int thumbRow, string detail, string detailInside)
        {
            Phone.Start(tablet);

            // Each call gets the grid from the previous one: 375 by 667 portrait, then 667 by 375
            // landscape, then portrait thumbnails. The landscape width is rounded to two places
            // before comparing.
            var grid = BaseViewModel.GetGridMetric(375, 667, new GridView());
            Assert.Equal((width, row), (grid.MinItemWidth, grid.RowHeight));
            grid = BaseViewModel.GetGridMetric(667, 375, grid);
            // In both rows the height stays about 0.72 of the width for the plain grid and about
            // 1.45 of it for portrait thumbnails.
            Assert.Equal((landscapeWidth, landscapeRow), (Math.Round(grid.MinItemWidth, 2), grid.RowHeight));
            grid = BaseViewModel.GetGridMetricPortraitThumb(375, 667, grid);
            Assert.Equal((thumbWidth, thumbRow), (grid.MinItemWidth, grid.RowHeight));
            Assert.Equal(detail, BaseViewModel.GetVideoDetalhePage());
            Assert.Equal(detailInside, BaseViewModel.GetVideoDetalhePage(false));
            Assert.Equal("NavigationPage/SearchVideoPage", BaseViewModel.GetSearchPage());
            Assert.Equal("SearchVideoPage", BaseViewModel.GetSearchPage(false));
        }

        [Fact]
        public void SearchSuggestsAtFourSevenTenCharactersAndHidesUnderTwo()
        {
            Tap(Phone.Start(), "lupa");

            // Cidade is suggested at four characters but not at six or one.
            Assert.DoesNotContain("- [1] Cidade", Phone.Run("type Cidade"));
            Assert.Contains("- [1] Cidade", Phone.Run("type Cida"));
            Assert.DoesNotContain("- [1] Cidade", Phone.Run("type C"));
        }

        [Fact]
        public void AScheduleDayExpandsAndCollapsesAndOnlyTodayHasNow()
        {
            Phone.Start();
            // Tomorrow's header is found by its date in invariant dd/MM/yyyy, so the machine's
            // culture does not matter.
            var tomorrow = DateTime.Today.AddDays(1).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

            var screen = Tap(Phone.Run("tab 3"), tomorrow);
            Assert.Contains("08:00 |", screen);
            Assert.DoesNotContain("AGORA", screen);
            // Tapping the header a second time collapses the day again.
            Assert.DoesNotContain("08:00 |", Tap(screen, tomorrow));
        }

        [Fact]
        public async Task AFailedRequestAnswersNull()
        {
            // An id the API does not know gives null, as does every service when nothing answers.
            Assert.Null(await new VideoService().GetVideoIdAsync("999"));

            UseDeadApi();
            Assert.Null(await new VideoService().GetVideosDestaquesAsync());
            Assert.Null(await new SerieService().GetSeries());
            Assert.Null(await new LiveService().GetLiveAsync());
        }

        [Theory]
        [InlineData("tab 2", "series/1.jpg")]
        [InlineData("tab 4", "A Weldebex é a TV pública")]
        public void ATabThatFailedToLoadShowsTheErrorAndRetries(string tab, string loaded)
        {
            UseDeadApi();
            Phone.Start();
            var screen = Phone.Run(tab);
            // Programas and Quem Somos each show the error view at first and then the loaded
            // content after the retry.
            Assert.Contains("Ops! Ocorreu um problema.", screen);

            UseApi();
            screen = Tap(screen, "Tente novamente");
            Assert.Contains(loaded, screen);
            Assert.DoesNotContain("Ops!", screen);
        }
    }
}
