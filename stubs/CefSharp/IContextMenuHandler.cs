// Stand-in for CefSharp's IContextMenuHandler (the Chromium browser, which no registry here serves).
namespace CefSharp
{
    /// <summary>
    /// 오른쪽 클릭 메뉴 처리기
    /// </summary>
    public interface IContextMenuHandler
    {
        /// <summary>
        /// 메뉴를 보이기 전에 불린다. 비운 메뉴는 보이지 않는다.
        /// </summary>
        /// <param name="model">보일 메뉴</param>
        void OnBeforeContextMenu(IMenuModel model);
    }
}
