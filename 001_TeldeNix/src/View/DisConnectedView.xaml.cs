using System.Windows.Controls;

namespace TeldeNix.View
{
    /// <summary>
    /// 주문 서버와 연결이 끊어진 동안 브라우저 위에 보이는 화면
    /// </summary>
    public partial class DisConnectedView : UserControl
    {
        public DisConnectedView()
        {
            this.InitializeComponent();
        }
    }
}
