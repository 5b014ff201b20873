/*
 * Parameters read from the activity JSON to close a browser.
 */
using System;

namespace SelectorsWebEvents.CloseBrowser
{
    public class CloseBrowserParameters
    {
        public string Browser { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
    }
}
