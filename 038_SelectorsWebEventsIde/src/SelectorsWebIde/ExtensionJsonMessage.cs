/*
 * A plain property bag describing one page element: string locators, its image and opening tag,
 * and clickable, editable and selectable flags. It has no behavior of its own.
 */
namespace SelectorsWebEventsIde.SelectorsWebIde
{
    public class ExtensionJsonMessage
    {
        /// <summary>
        /// Unset strings stay null.
        /// </summary>
        public string Url { get; set; }
        public string TagType { get; set; }
        public string Id { get; set; }
        public string Class { get; set; }
        public string Xpath { get; set; }
        public string CssSelector { get; set; }
        public string ShortXpath { get; set; }
        public string Img { get; set; }
        public string OpeningTag { get; set; }
        public bool IsClickable { get; set; }
        public bool IsEditable { get; set; }
        public bool IsSelectable { get; set; }
    }
}
