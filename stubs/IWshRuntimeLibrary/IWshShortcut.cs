// Stand-in for the Windows Script Host COM interop's IWshShortcut (no registry here serves the interop assembly). It only
// declares the interface so that MainWindow.CreateDesktopShortcut compiles (nothing calls it); without the interop's
// COM attributes the COM object cannot be cast to it. On Windows, build against the real interop instead: a COM
// reference to the Windows Script Host Object Model.
namespace IWshRuntimeLibrary
{
    /// <summary>
    /// 바탕화면 바로가기
    /// </summary>
    public interface IWshShortcut
    {
        string TargetPath { get; set; }

        string IconLocation { get; set; }

        string Description { get; set; }

        /// <summary>
        /// 바로가기 파일을 쓴다.
        /// </summary>
        void Save();
    }
}
