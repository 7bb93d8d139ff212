/*
 * Holds three bindable options (override, merge and generate report) and raises change
 * notifications so that bound controls update when any of them is set.
 */
using GalaSoft.MvvmLight;

namespace Localizer.ViewModel
{
    public class HandleReportViewModel : ObservableObject
    {
        private bool overrideCheck ;
        
        private bool mergeChecked ;
        
        private bool generateReportChecked ;

        /// <summary>
        /// Starts with merge selected and override cleared, while the report option keeps the bool
        /// default of false.
        /// </summary>
        public HandleReportViewModel()
        {
            MergeChecked = true;
            OverrideChecked = false;
        }
        public bool OverrideChecked
        {
            get
            {
                return overrideCheck;
            }
            set
            {
                // The value is stored and the notification raised on every assignment, even when
                // the value has not changed.
                overrideCheck = value;
                RaisePropertyChanged(() => OverrideChecked);
            }
        }

        public bool MergeChecked
        {
            get
            {
                return mergeChecked;
            }
            set
            {
                mergeChecked = value;
                RaisePropertyChanged(() => MergeChecked);
            }
        }

        public bool GenerateReportChecked
        {
            get
            {
                return generateReportChecked;
            }
            set
            {
                generateReportChecked = value;
                RaisePropertyChanged(() => GenerateReportChecked);
            }
        }
    }
}
