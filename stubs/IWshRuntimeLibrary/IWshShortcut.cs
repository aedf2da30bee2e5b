// Stand-in for the Windows Script Host COM interop's IWshShortcut (no registry here serves the interop assembly). Like the
// interop it only declares the interface; Windows' own COM server does the work.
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
