/*
 * Keeps the process-wide list of chart view models, each identified by a ContentId string that
 * links it to a docked LayoutDocument. New charts get a fresh ContentId from AddViewModel. Closing
 * their document runs LayoutDocument_Closed, which drops and disposes the matching model and
 * detaches it from its ChartView. Serialize and Deserialize turn the whole list into XML and back
 * through XmlChartModelSerializer, and Deserialize swaps in a new list.
 */
using DradaRex.Core;
using DradaRex.Terminal.Model;
using DradaRex.Terminal.Model.Serialization;
using DradaRex.Terminal.View;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xceed.Wpf.AvalonDock.Layout;

namespace DradaRex.Terminal.Controllers
{
    class ChartsController
    {
        /// <summary>
        /// Created eagerly on type initialization; the private constructor seeds two default EURUSD
        /// and USDCAD charts.
        /// </summary>
        private static ChartsController _instance = new ChartsController();
        
        private List<ChartViewModel> _chartViewModels;

        private ChartsController()
        {
            _chartViewModels = new List<ChartViewModel>();
            ResetViewModels();
        }

        public static ChartsController Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Appends to the list without clearing it. The two models carry fixed ContentIds, so they
        /// keep the same identifiers on every run, unlike those from AddViewModel.
        /// </summary>
        public void ResetViewModels()
        {
            _chartViewModels.Add(new ChartViewModel()
            {
                ContentId = "chart:953D2628-D2E8-485E-9C89-6F96A7953B27",
                Symbol = "EURUSD",
                ChartType = ChartType.FilledCandlestick,
                Period = HistoryPeriod.M5
            });

            _chartViewModels.Add(new ChartViewModel()
            {
                ContentId = "chart:FBC80548-97C2-4C08-9EB9-94DD59E44496",
                Symbol = "USDCAD",
                ChartType = ChartType.FilledCandlestick,
                Period = HistoryPeriod.M5
            });                        
        }

        public ChartViewModel AddViewModel(string symbol, ChartType chartType, HistoryPeriod period)
        {
            ChartViewModel viewModel = new ChartViewModel() 
            { 
                Symbol = symbol, 
                ChartType = chartType, 
                Period = period
            };

            // Produces ids such as "chart:" followed by a 36-character hyphenated GUID, so each
            // added chart gets a distinct id.
            viewModel.ContentId = "chart:" +  Guid.NewGuid().ToString();

            _chartViewModels.Add(viewModel);

            return viewModel;
        }

        public void RemoveViewModel(string contentId)
        {
            // Unknown ids are ignored; a found model leaves the list before it is disposed.
            ChartViewModel viewModel = FindViewModel(contentId);
            if (viewModel != null)
            {
                _chartViewModels.Remove(viewModel);
                viewModel.Dispose();
            }
        }

        public ChartViewModel FindViewModel(string contentId)
        {
            return _chartViewModels.FirstOrDefault<ChartViewModel>(v => v.ContentId == contentId);            
        }

        public void LayoutDocument_Closed(object sender, EventArgs e)
        {
            // The sender must be a LayoutDocument. Unsubscribing first means each document raises
            // this handler only once.
            LayoutDocument layoutDoc = sender as LayoutDocument;
            layoutDoc.Closed -= this.LayoutDocument_Closed;
            RemoveViewModel(layoutDoc.ContentId);
            if (layoutDoc.Content is ChartView)
            {
                (layoutDoc.Content as ChartView).SetChartViewModel(null);
            }
        }

        public string Serialize()
        {
            XmlChartModelSerializer serializer = new XmlChartModelSerializer();
            StringBuilder sb = new StringBuilder();
            using (StringWriter sw = new StringWriter(sb))
            {
                serializer.Serialize(sw, _chartViewModels);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Replaces the list and disposes the view models it held.
        /// </summary>
        public void Deserialize(string xmlString)
        {
            XmlChartModelSerializer serializer = new XmlChartModelSerializer();
            using (StringReader sr = new StringReader(xmlString))
            {
                // A parse error throws here, before any model is disposed, so the existing list
                // survives a failed load.
                List<ChartViewModel> viewModels = new List<ChartViewModel>(serializer.Deserialize(sr));
                if (viewModels != null)
                {
                   _chartViewModels.ForEach(v => v.Dispose());
                   _chartViewModels = viewModels;
                }
            }
        }
    }
}
