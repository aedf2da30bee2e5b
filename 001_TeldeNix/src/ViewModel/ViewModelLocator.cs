using GalaSoft.MvvmLight.Ioc;

namespace TeldeNix.ViewModel
{
    /// <summary>
    /// 뷰모델을 찾아주는 Locator. App.xaml의 리소스 "Locator"로 등록되어 있다.
    /// </summary>
    public class ViewModelLocator
    {
        static ViewModelLocator()
        {
            SimpleIoc.Default.Register<MainViewModel>();
            SimpleIoc.Default.Register<SettingViewModel>();
        }

        /// <summary>
        /// 메인 화면 뷰모델
        /// </summary>
        public MainViewModel Main => SimpleIoc.Default.GetInstance<MainViewModel>();

        /// <summary>
        /// 설정 뷰모델
        /// </summary>
        public SettingViewModel Setting => SimpleIoc.Default.GetInstance<SettingViewModel>();
    }
}
