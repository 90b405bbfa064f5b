using System.Collections.ObjectModel;

namespace RenmeTo
{
    /// <summary>
    /// One option of the tour form; SubOption names the icon shown beside it.
    /// </summary>
    public class SubOptionsModel
    {
        public string SubOption { get; set; }
    }

    /// <summary>
    /// Response wrapper carrying the options of one title.
    /// </summary>
    public class ListSubOptionsResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
        public ObservableCollection<SubOptionsModel> Data { get; set; }
    }
}
