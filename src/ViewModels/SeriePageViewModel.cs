/*
 * Lists the series in ListaSeries, loaded when it is constructed and again on retry. A tapped
 * series is tracked, then opens VideosPage with the series as the serieSelecionada parameter.
 */
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using weldebex.Interfaces;
using weldebex.Models;
using weldebex.Moldels;
using weldebex.Services;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Prism.Navigation;
using static Prism.Mvvm.BindableBase;

namespace weldebex.ViewModels
{
    public class SeriePageViewModel : BaseViewModel      
    {

        iSerieService<Serie> _wsSerie;

        public Serie _serieSelecionada;

        private readonly INavigationService _navigationService;
      

        /// <summary>
        /// Has no change notification; the single collection made in the constructor is filled in
        /// place, and the ObservableCollection reports the added items.
        /// </summary>
        public ObservableCollection<Serie> ListaSeries
        {
            get;
            set;

        }

        public SeriePageViewModel(INavigationService navigationService)
        {
            _navigationService = navigationService;
            ListNull = false;
            Busy = true;
            ListaSeries = new ObservableCollection<Serie>();

            _wsSerie = new SerieService();
            LoadData();

            TapDetalheCommand = new Command(ExecuteGoVideosSerie);
            TapCommandRetry = new Command(ExecuteLoadData);

        }

        private void ExecuteLoadData(object obj)
        {
 
                LoadData();
 
           

        }

        void ExecuteGoVideosSerie(Object obj)
        {
            
            _serieSelecionada = (Serie)obj;

            // Tracked as SERIE - followed by the uppercased Nome, before navigating.
            GASConnect.Track_App_Page("SERIE - " + _serieSelecionada.Nome.ToUpper());

            var navigationParams = new NavigationParameters();
            navigationParams.Add("serieSelecionada", _serieSelecionada);
            _navigationService.NavigateAsync("VideosPage", navigationParams);



        }

        public async Task LoadData()
        {

            try
            {
                var resultadoSerie = await _wsSerie.GetSeries();

                
                    // Items are appended to the current ListaSeries, which is not cleared first.
                    foreach (var item in resultadoSerie)
                    {
                        ListaSeries.Add(item);
                
                    }

                    ListNull = false;

              
            }
            catch (Exception e)
            {
                // On failure, items added before the error stay in the list.
                ListNull = true;

            }
            finally
            {
                // Busy is cleared on every path.
                Busy = false;
            }


        }


    }
}
