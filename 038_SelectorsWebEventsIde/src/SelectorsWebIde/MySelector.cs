/*
 * Groups a selection's tab URL, opening tag, base64 image and thumbnail, three interaction flags
 * and its Target list.
 */
using SelectorsWebEvents;

namespace SelectorsWebEventsIde.SelectorsWebIde
{
    public class MySelector
    {
        public string TabUrl { get; set; }

        public string OpeningTag { get; set; }

        public string ImageBase64 { get; set; }

        public string ThumbnailBase64 { get; set; }

        public bool IsClickable { get; set; }

        public bool IsEditable { get; set; }

        public bool IsSelectable { get; set; }

        /// <summary>
        /// Starts as an empty list rather than null, so callers can add to it directly.
        /// </summary>
        public List<Target> Targets { get; set; } = [];
    }
}
