// Stand-in for the Windows Script Host COM interop's WshShell (no registry here serves the interop assembly). It only
// declares the interface so that MainWindow.CreateDesktopShortcut compiles (nothing calls it); without the interop's
// COM attributes the COM object cannot be cast to it. On Windows, build against the real interop instead: a COM
// reference to the Windows Script Host Object Model.
namespace IWshRuntimeLibrary
{
    /// <summary>
    /// Windows Script Host 셸
    /// </summary>
    public interface WshShell
    {
        /// <summary>
        /// 바로가기를 만든다. 돌려받은 IWshShortcut의 Save로 파일에 쓴다.
        /// </summary>
        /// <param name="pathLink">.lnk 파일 경로</param>
        object CreateShortcut(string pathLink);
    }
}
