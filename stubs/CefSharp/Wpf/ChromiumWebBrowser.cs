// Stand-in for CefSharp.Wpf's ChromiumWebBrowser (the Chromium renderer, which no registry here serves): a plain WPF
// control that keeps what TeldeNix hands it, shows no page, makes no requests and so raises none of its events.
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    /// <summary>
    /// 웹 페이지를 보이는 브라우저 컨트롤
    /// </summary>
    public class ChromiumWebBrowser : Control, IDisposable
    {
        private readonly Dictionary<string, object> jsObjects = new Dictionary<string, object>();

#pragma warning disable CS0067 // 페이지를 열지 않으므로 일어나지 않는다.
        public event EventHandler FrameLoadEnd;

        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;
#pragma warning restore CS0067

        public IRequestHandler RequestHandler { get; set; }

        public IContextMenuHandler MenuHandler { get; set; }

        public BrowserSettings BrowserSettings { get; } = new BrowserSettings();

        /// <summary>
        /// 보일 페이지 주소
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 페이지의 자바스크립트에 name으로 .NET 객체를 건넨다.
        /// </summary>
        public void RegisterJsObject(string name, object objectToBind, bool camelCaseJavascriptNames = true)
        {
            this.jsObjects[name] = objectToBind;
        }

        public void Dispose()
        {
            this.jsObjects.Clear();
        }
    }
}
