namespace RenmeTo.Models.Common
{
    /// <summary>
    /// One line of the side menu: its text and the key BaseViewModel.Menu_Click acts on.
    /// </summary>
    public class MenuItemModel
    {
        public string ItemText { get; set; }
        public string ItemCommandParameter { get; set; }
    }
}
