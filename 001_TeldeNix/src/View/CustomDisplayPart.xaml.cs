using System.Windows;
using System.Windows.Input;

namespace TeldeNix.View
{
    /// <summary>
    /// 다른 프로그램이 앞에 있을 때 보이는 새 주문 알림 창
    /// </summary>
    public partial class CustomDisplayPart : Window
    {
        public CustomDisplayPart()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 클릭하면 메인 창을 앞으로 가져오고 알림 창을 닫는다.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private void Window_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            (Application.Current.MainWindow as MainWindow).SetActivate();
            this.Close();
        }
    }
}
