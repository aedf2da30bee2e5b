/*
 * Declares playback controls for the new-order notification sound.
 */
namespace TeldeNix
{
    /// <summary>
    /// 알림음 재생
    /// </summary>
    public interface IMediaService
    {
        void Play();

        void Volume(double vol);

        void Pause();

        void Stop();

        void Rewind();

        void FastForward();
    }
}
