using CefSharp;

namespace TeldeNix
{
    /// <summary>
    /// 웹 페이지의 오른쪽 클릭 메뉴를 없앤다.
    /// </summary>
    internal class CustomMenuHandler : IContextMenuHandler
    {
        public void OnBeforeContextMenu(IMenuModel model)
        {
            model.Clear();
        }
    }
}
