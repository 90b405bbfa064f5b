/*
 * Data types for plan pricing. PlanPricingData carries a plan's fields, with its text lines held
 * both as six separate properties and as the lstText collection. PlanPricingResultModel wraps one
 * PlanPricingData with a result flag and a message. PlanPricingTextModel is one bindable text row
 * whose separator visibility raises a change notification, so a view can show or hide a row's
 * divider after the rows are built.
 */
using RenmeTo.ViewModels.BaseViewModels;
using System.Collections.ObjectModel;

namespace RenmeTo
{
    public class PlanPricingModel : BaseNotify
    {
        public PlanPricingModel()
        {
        }
        public int Mode { get; set; }
    }
    public class PlanPricingData
    {
        public PlanPricingData()
        {
            // The constructor creates lstText, so a newly built instance has an empty, non-null
            // collection that lines can be added to at once.
            lstText = new ObservableCollection<string>();
        }
        public string NoOfRooms { get; set; }
        public string NoOfTours { get; set; }
        public string Time { get; set; }
        public string Price { get; set; }
        public string Description { get; set; }
        public string UserID { get; set; }
        public int Mode { get; set; }
        public bool Res { get; set; }
        public string Messsage { get; set; }

        public string Text1 { get; set; }
        public string Text2 { get; set; }
        public string Text3 { get; set; }
        public string Text4 { get; set; }
        public string Text5 { get; set; }
        public string Text6 { get; set; }
        public ObservableCollection<string> lstText { get; set; }
    }
    public class PlanPricingResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
        public bool IsEmailExists { get; set; }
        public PlanPricingData Data { get; set; }
        public int RecordCount { get; set; }
        public bool GetRecords { get; set; }
    }
    public class PlanPricingTextModel : BaseNotify
    {
        public string Text { get; set; }
        /// <summary>
        /// The separator is visible by default. Only an explicit false hides it, and the setter
        /// notifies bindings either way.
        /// </summary>
        private bool _IsSaperatorVisible { get; set; } = true;
        public bool IsSaperatorVisible
        {
            get
            {
                return _IsSaperatorVisible;
            }
            set
            {
                _IsSaperatorVisible = value;
                SetPropertyChanged(nameof(IsSaperatorVisible));
            }

        }
    }
}
