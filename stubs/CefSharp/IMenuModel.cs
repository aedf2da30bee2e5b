// Stand-in for CefSharp's IMenuModel (the Chromium browser, which no registry here serves): the browser hands it in.
namespace CefSharp
{
    /// <summary>
    /// 오른쪽 클릭 메뉴의 항목들
    /// </summary>
    public interface IMenuModel
    {
        /// <summary>
        /// 모든 항목을 지운다.
        /// </summary>
        bool Clear();
    }
}
