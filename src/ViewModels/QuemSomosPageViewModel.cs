/*
 * Loads the institutional data when it is constructed and again on retry, setting ListNull when
 * the call fails or returns null. Its commands open two fixed web addresses and play the 360p
 * institutional video through the platform video player.
 */
using Prism.Mvvm;
using System;
using weldebex.Interfaces;
using weldebex.Moldels;
using weldebex.Services;

using weldebex.Views;
using Xamarin.Forms;
using static Prism.Mvvm.BindableBase;
using System.Threading.Tasks;
using Prism.Navigation;

namespace weldebex.ViewModels
{
    public class QuemSomosPageViewModel: BaseViewModel
    {
        iInstitucionalService<Institucional> ws;

        Institucional _dadosInstitucionais;
        private readonly INavigationService _navigationService;

        public Command TapLinkWeldebex { get; set; }

        public Command TapLinkInes { get; set; }

        public Command TapVideoInsticutional { get; set; }

        public Institucional DadosInstitucionais
        {
            get { return _dadosInstitucionais; }
            set { SetProperty(ref _dadosInstitucionais, value); }
        }

        public QuemSomosPageViewModel(INavigationService navigationService)
        {

            _navigationService = navigationService;
            ws = new InstitucionalService();
            DadosInstitucionais = new Institucional();
            Busy = true;
            ListNull = false;
            // Not awaited; the commands are assigned while the request runs.
            LoadDados();
            TapLinkInes = new Command(TapLinkInesExecute);
            TapLinkWeldebex = new Command(TapLinkWeldebexExecute);
            TapVideoInsticutional = new Command(TapVideoInsticutionalExecute);
            TapCommandRetry = new Command(ExecuteLoadData);
        }

        private void ExecuteLoadData(object obj)
        {
            LoadDados();
        }

        private void TapVideoInsticutionalExecute(object obj)
        {
            // Does nothing while the data or its Resolucoes is missing, for example after a failed load.
            if(DadosInstitucionais?.Resolucoes?.Resolution360p != null) { 
                string uri = DadosInstitucionais.Resolucoes.Resolution360p;
                DependencyService.Get<iVideoPlayer>().videoSource(uri);

            }
        }

        private void TapLinkWeldebexExecute(object obj)
        {
            // Device.OpenUri hands the address to the platform, which opens it outside the app.
            Device.OpenUri(new Uri("http://channel.example/"));
        }

        private void TapLinkInesExecute(object obj)
        {
            Device.OpenUri(new Uri("http://institute.example/"));
        }

        async Task LoadDados()
        {
            try
            {
                // A null result is treated like a failure below. If the call throws,
                // DadosInstitucionais keeps its previous value, which after a first failure is the
                // empty object from the constructor.
                DadosInstitucionais = await ws.GetInstitucionalAsync();
                Busy = false;

                if(DadosInstitucionais == null)
                {
                    ListNull = true;
                }
                else
                {
                    ListNull = false;
                }

                

            }catch(Exception e)
            {
                ListNull = true;

            }
            finally
            {
                // Busy is cleared on every path, including after an exception.
                Busy = false;
            }
            

        }
    }
}
