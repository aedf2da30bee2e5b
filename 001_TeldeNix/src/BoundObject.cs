using System;

namespace TeldeNix
{
    /// <summary>
    /// 웹 페이지의 자바스크립트에 "boundObject"로 등록되는 객체(js 와 통신할 핸들러)
    /// </summary>
    public class BoundObject
    {
        private readonly MainWindow mainWindow;

        public BoundObject(MainWindow mainWindow)
        {
            this.mainWindow = mainWindow;
        }

        /// <summary>
        /// 페이지에서 로그아웃을 누르면 불린다(자바스크립트에서는 signout).
        /// </summary>
        public void Signout()
        {
            this.mainWindow.Dispatcher.Invoke(new Action(this.mainWindow.Signout));
        }
    }
}
