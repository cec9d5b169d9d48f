namespace NorviBex
{
    /// <summary>
    /// Plain data for one menu entry; it holds no behaviour.
    /// </summary>
    public class MenuItemViewModel
    {
        public string Name { get; set; }
        public string Image { get; set; }
    }
}
