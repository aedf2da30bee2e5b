using System.Windows;
using GalaSoft.MvvmLight;

namespace TeldeNix.ViewModel
{
    /// <summary>
    /// 메인 화면 뷰모델
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        private WindowState thisWindowState;
        private object contentWindow;
        private Visibility settingButtonVisibility;
        private Visibility busyIndicatorVisibility = Visibility.Collapsed;
        private int busyIndicatorAngle;
        private bool isMainWindowActive;

        /// <summary>
        /// 메인 창 상태
        /// </summary>
        public WindowState ThisWindowState
        {
            get => this.thisWindowState;
            set => this.Set(ref this.thisWindowState, value);
        }

        /// <summary>
        /// 브라우저 위에 덮어 보이는 화면(연결 끊김 화면), 없으면 null
        /// </summary>
        public object ContentWindow
        {
            get => this.contentWindow;
            set => this.Set(ref this.contentWindow, value);
        }

        /// <summary>
        /// 설정 버튼 표시 여부
        /// </summary>
        public Visibility SettingButtonVisibility
        {
            get => this.settingButtonVisibility;
            set => this.Set(ref this.settingButtonVisibility, value);
        }

        /// <summary>
        /// 재연결 중 표시 여부
        /// </summary>
        public Visibility BusyIndicatorVisibility
        {
            get => this.busyIndicatorVisibility;
            set => this.Set(ref this.busyIndicatorVisibility, value);
        }

        /// <summary>
        /// 재연결 중 표시의 회전 각도
        /// </summary>
        public int BusyIndicatorAngle
        {
            get => this.busyIndicatorAngle;
            set => this.Set(ref this.busyIndicatorAngle, value);
        }

        /// <summary>
        /// 메인 창이 활성 상태인지 여부
        /// </summary>
        public bool IsMainWindowActive
        {
            get => this.isMainWindowActive;
            set => this.Set(ref this.isMainWindowActive, value);
        }
    }
}
