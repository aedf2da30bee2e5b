using System;

namespace TeldeNix.Message
{
    /// <summary>
    /// Browser message.
    /// </summary>
    public class BrowserMessage
    {
        /// <summary>
        /// Gets or sets the name of the browser.
        /// </summary>
        /// <value>The name of the browser.</value>
        public String BrowserName { get; set; }

        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>The URL.</value>
        public Uri Url { get; set; }
    }

    /// <summary>
    /// Tutorial start message.
    /// </summary>
    public class TutorialStartMessage
    {
        /// <summary>
        /// Gets or sets whether the tutorial can start.
        /// </summary>
        /// <value><c>true</c> if the tutorial can start.</value>
        public bool CanStart { get; set; }
    }
}
