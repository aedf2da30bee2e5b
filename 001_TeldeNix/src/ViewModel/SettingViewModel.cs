using System;
using GalaSoft.MvvmLight;

namespace TeldeNix.ViewModel
{
    /// <summary>
    /// 설정 뷰모델
    /// </summary>
    public class SettingViewModel : ViewModelBase
    {
        /// <summary>
        /// 설정 화면. 로그아웃시 초기화한다.
        /// </summary>
        public object settingView;

        private Uri soundUri;

        /// <summary>
        /// 알림음 파일 경로
        /// </summary>
        public Uri SoundUri
        {
            get => this.soundUri;
            set => this.Set(ref this.soundUri, value);
        }
    }
}
