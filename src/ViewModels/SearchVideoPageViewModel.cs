/*
 * Drives the search page. Typing into SearchText requests autocomplete terms at some lengths, a
 * tapped term fetches matching videos, and a tapped video opens the detail page. CaixaListaTermos
 * and CaixaListaVideo choose which of the two result lists is shown. ModoInicioBusca hides both
 * lists and sets Busy before a request, and ModoFimBusca shows one list afterwards.
 */
using Prism.Navigation;
using System;
using System.Collections.Generic;
using weldebex.Interfaces;
using weldebex.Models;
using weldebex.Moldels;
using weldebex.Services;
using Xamarin.Forms;
using System.Threading.Tasks;

namespace weldebex.ViewModels
{
    public class SearchVideoPageViewModel : BaseViewModel
    {

        private readonly INavigationService _navigationService;

        private iUtilService<String> ws;


        private iVideoService<Video> ws_video;


        bool _caixaListaVideo, _caixaListaTermos;
        List<Video> _videos;
        List<string> _lista;
        /// <summary>
        /// Counts autocomplete requests, so a reply can tell whether a newer request has started.
        /// </summary>
        int _autocompletes;

        public Command TextChangedCommand { get; set; }
        public Command TapSelectItemCommand { get; set; }


        public bool CaixaListaVideo
        {
            get { return _caixaListaVideo; }
            set { SetProperty(ref _caixaListaVideo, value); }
        }


        public bool CaixaListaTermos
        {
            get { return _caixaListaTermos; }
            set { SetProperty(ref _caixaListaTermos, value); }
        }

        public List<Video> Videos
        {
            get { return _videos; }
            set { SetProperty(ref _videos, value); }
        }

        public List<string> Lista
        {
            get { return _lista; }
            set { SetProperty(ref _lista, value); }
        }

        string _searchText;
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                // Only a real change runs the search logic; setting the same text again does
                // nothing.
                if (_searchText != value)
                {

                    SetProperty(ref _searchText, value);
                    if (_searchText != null)
                    {
                        GoSearchText();
                    }

                    if (_searchText != null)
                    {
                        // Below two characters both lists are hidden; GoSearchText never queries
                        // at such lengths.
                        if (_searchText.Length < 2)
                        {
                            CaixaListaVideo = false;
                            CaixaListaTermos = false;
                        }
                    }
                }
            }
        }

        public SearchVideoPageViewModel(INavigationService navigationService)
        {
            _navigationService = navigationService;
            ListNull = false;
            // Goes through the setter: the empty text runs no query and hides both lists, which is
            // why the term list is switched back on a few lines below.
            SearchText = "";
            Videos = new List<Video>();
            ws = new UtilService();
            ws_video = new VideoService();
            TapSelectItemCommand = new Command(TapSelectItemCommandExecute);
            TapDetalheCommand = new Command(ExecuteGoDetalheVideo);
            TapCommandRetry = new Command(ExecuteLoadData);

            CaixaListaVideo = false;
            CaixaListaTermos = true;
            Busy = false;
        }

        private void ExecuteLoadData(object obj)
        {

        }

        void GoSearchText()
        {
            // Queries at lengths 4, 7, 10 and so on, one request per three typed characters:
            // typing abcdefg asks at abcd and again at abcdefg.
            if (SearchText.Length % 3 == 1 && SearchText.Length > 3)
            {
                GetAutocomplete();
            }

        }

        public void ModoInicioBusca()
        {
            CaixaListaVideo = false;
            CaixaListaTermos = false;
            Busy = true;
        }

        public void ModoFimBusca(string tipo)
        {

            // Only the exact string termo shows the term list; any other value shows the video
            // list.
            if (tipo.Equals("termo"))
            {
                CaixaListaVideo = false;
                CaixaListaTermos = true;
            }
            else
            {
                CaixaListaVideo = true;
                CaixaListaTermos = false;
            }

            Busy = false;

        }


        void TapSelectItemCommandExecute(object obj)
        {
            // The command parameter is the tapped term. GetVideos is not awaited, so the page is
            // tracked while the search runs.
            var texto = (String)obj;
            GetVideos(texto);
            GASConnect.Track_App_Page("BUSCA POR: "+texto.ToUpper());

        }


        async Task GetVideos(String texto)
        {
            try
            {
                ModoInicioBusca();

                var parametros = new Dictionary<string, string>();
                // The term is sent lowercased under the key termo.
                parametros.Add("termo", texto.ToLower());

                Videos = await ws_video.GetVideosBuscaAsync(parametros);
                // The term suggestions are emptied once videos arrive.
                Lista = new List<string>();
                ModoFimBusca("video");
            }
            catch (Exception e)
            {

            }
            finally
            {
                // Runs even after a failure, so the video list is shown, possibly with earlier
                // results.
                ModoFimBusca("video");
            }
        }

        async Task GetAutocomplete()
        {
            try
            {
                ModoInicioBusca();
                var pedido = ++_autocompletes;

                var parametros = new Dictionary<string, string>();
                parametros.Add("termo", SearchText.ToLower());

                // Only the latest call's results go to Lista; an earlier call that finishes later
                // is dropped.
                var lista = await ws.GetAutocompleate(parametros);
                if (pedido == _autocompletes)
                    Lista = lista;
                ModoFimBusca("termo");

            }
            catch (Exception e)
            {
                
            }
            finally
            {
                // Runs on failure as well, so the term list comes back with its last accepted
                // suggestions.
                ModoFimBusca("termo");
            }

        }

        void ExecuteGoDetalheVideo(Object obj)
        {


            _videoSelecionado = (Video)obj;

            var navigationParams = new NavigationParameters();
            navigationParams.Add("video", _videoSelecionado);
            // false gives the bare page name, with no NavigationPage/ prefix.
            _navigationService.NavigateAsync(GetVideoDetalhePage(false), navigationParams);
        }



        void TextChangedCommandExecute(object obj)
        {
        }

    }
}
