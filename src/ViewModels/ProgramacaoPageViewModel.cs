/*
 * Shows the broadcast schedule as collapsible day groups. LoadDataAsync fetches the schedule into
 * _allGroups, one Grade of Programa items per day, all collapsed. UpdateListContent then rebuilds
 * ExpandedGroups, the bound list, with one group per day in the same order but programs only for
 * expanded days. ClickExpand flips a day's Expanded flag by index and rebuilds the list. A tapped
 * program fetches its video before the detail page opens.
 */
using Prism.Navigation;
using Prism.Services;
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using weldebex.Interfaces;
using weldebex.Models;
using weldebex.Moldels;
using weldebex.Services;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace weldebex.ViewModels
{
    public class ProgramacaoPageViewModel: BaseViewModel
    {
        /// <summary>
        /// Holds every program; ExpandedGroups is derived from it and must keep the same order so
        /// index lookups line up.
        /// </summary>
        ObservableCollection<Grade> _allGroups;

        private readonly INavigationService _navigationService;
        private readonly IPageDialogService _pageDialogService;

        public VideoService ws;

        /// <summary>
        /// Set once the current program has been relabeled and not cleared here, so AGORA is
        /// applied at most once in this view model's life.
        /// </summary>
        bool _acheiHora;

        public Command ClickExpand { get; set; }

        public ObservableCollection<Grade> ExpandedGroups { get; set; }

        public Programa SelectItemGrade { get; set; }

        
        public Video VideoSelecionado
        {
            get { return _videoSelecionado; }
            set { SetProperty(ref _videoSelecionado, value); }
        }

        public ProgramacaoPageViewModel(IPageDialogService pageDialogService, INavigationService navigationService)
        {
            ws = new VideoService();
            _navigationService = navigationService;
            _pageDialogService = pageDialogService;
            _allGroups = new ObservableCollection<Grade>();
            ExpandedGroups = new ObservableCollection<Grade>();
            ClickExpand = new Command(ClickExpandExecute);
            TapDetalheCommand = new Command(ExecuteGoDetalheVideo);
            TapCommandRetry = new Command(ExecuteLoadData);
            VideoSelecionado = new Video();
            Busy = true;
            ListNull = false;
            LoadDataAsync();

        }

        private void ExecuteLoadData(object obj)
        {
            LoadDataAsync();
        }

        void ExecuteGoDetalheVideo(Object obj)
        {
            var programa = (Programa)obj;
            GetVideo(programa);
        }

        /// <summary>
        /// Busy stays true while the video is fetched by the program's UriVideo. A program with no
        /// UriVideo gets an unavailable alert instead of the detail page, and any failure is
        /// swallowed.
        /// </summary>
        async Task GetVideo(Programa programa)
        {
            try
            {
                Busy = true;
                VideoSelecionado = await ws.GetVideoUriAsync(programa.UriVideo);

                if (programa.UriVideo == null)
                {
                    _pageDialogService.DisplayAlertAsync("Indisponível", "Programa inedito não pode ser exibido.", "Ok");
                }
                else
                {
                    var navigationParams = new NavigationParameters();
                    navigationParams.Add("video", VideoSelecionado);
                    _navigationService.NavigateAsync(GetVideoDetalhePage(false), navigationParams);

                }
            }
            catch (Exception e)
            {

            }
            finally
            {
                Busy = false;
            }

        }

        private void ClickExpandExecute(object obj)
        {
            try
            {
                // The tapped group is a copy from ExpandedGroups, so its position there finds the
                // original in _allGroups. A group that is not found gives -1, and the resulting
                // exception is swallowed.
                int selectedIndex = ExpandedGroups.IndexOf((Grade)obj);
                _allGroups[selectedIndex].Expanded = !_allGroups[selectedIndex].Expanded;

                UpdateListContent();
            }
            catch (Exception e)
            {

            }

        }

        public async Task LoadDataAsync()
        {
            // A retry starts again from no days, so a day loaded before the failure is not shown twice.
            _allGroups.Clear();
            ws = new VideoService();
            var programacaoService = new ProgramacaoService();
            try
            {
                var programacoes =  await programacaoService.GetProgramacaoGradeAsync();
                int i = 0;
                foreach (var programacao in programacoes)
                {
                  
                    // Title and short name are both the day's Data; the group starts collapsed,
                    // and i records its position.
                    var grade = new Grade(programacao.Data, programacao.Data, false, i);

                    foreach (var programa in programacao.Programas)
                    {
                        grade.Add(programa);
                        SelectItemGrade = programa;
                    }

                    _allGroups.Add(grade);
                    i++;
                }

                UpdateListContent();

                Busy = false;
                ListNull = false;
            }
            catch (Exception e)
            {
                ListNull = true;

            }
            finally
            {
                Busy = false;
            }

        }

        /// <summary>
        /// Builds a fresh Grade for each day. GradeCount carries the real program count even when a
        /// collapsed group holds none.
        /// </summary>
        void UpdateListContent()
        {
            ExpandedGroups.Clear();
            try
            {
                int i = 0;
                // The ordinal comparison below orders correctly only when Inicio uses this same
                // fixed-width layout, which sorts in time order. With starts at 10:00, 11:00 and
                // 12:00 today and the time now 11:30, the 11:00 program is taken.
                var hora = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

                foreach (Grade group in _allGroups)
                {
                    var newGroup = new Grade(group.Title, group.ShortName, group.Expanded, i);
                    newGroup.GradeCount = group.Count;

                    if (group.Expanded)
                    {

                        // Only a day whose formatted title contains HOJE has its current program
                        // marked.
                        if (newGroup.FormatedTitle.Contains("HOJE"))
                        {
                            // The program on now is the last one that has started.
                            var atual = group.LastOrDefault(p => string.CompareOrdinal(p.Inicio, hora) <= 0);
                            foreach (Programa programa in group)
                            {
                                if (programa == atual)
                                {
                                    if (!_acheiHora)
                                    {
                                        // The Programa object is shared with _allGroups, so the
                                        // new label stays on it in later rebuilds.
                                        programa.Inicio = "AGORA";
                                        _acheiHora = true;
                                    }
                                }


                                newGroup.Add(programa);
                            }
                        }
                        else
                        {
                            foreach (Programa programa in group)
                            {
                                newGroup.Add(programa);
                            }
                        }


                    }

                    ExpandedGroups.Add(newGroup);
                    i++;
                }
            }
            catch(Exception e)
            {

            }


        }
    }
}
