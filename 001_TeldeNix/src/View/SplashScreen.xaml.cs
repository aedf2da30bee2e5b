using System.Windows;

namespace TeldeNix.View
{
    /// <summary>
    /// 시작 화면. 홈 페이지가 로드되면 MainWindow가 닫는다.
    /// </summary>
    public partial class SplashScreen : Window
    {
        public SplashScreen()
        {
            this.InitializeComponent();
        }
    }
}
