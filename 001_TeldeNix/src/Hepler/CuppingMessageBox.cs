/*
 * Modal WPF message box with two layouts: a single large OK button, or a yes/no pair whose choice
 * goes back to the caller. Each static Show builds a new window, stores it in the shared static
 * field, sets the message text and blocks in ShowDialog until a button handler closes it.
 */
using System;
using System.Windows;

namespace TeldeNix.Hepler
{
    /// <summary>
    /// Cupping message box.
    /// </summary>
    public partial class CuppingMessageBox : Window
    {
        /// <summary>
        /// Holds the most recently shown box; every Show call replaces it.
        /// </summary>
        static CuppingMessageBox cuppingMessageBox;
        public CuppingMessageBox()
        {
            InitializeComponent();
            this.largeOK.Visibility = Visibility.Visible;
            this.yesNoStack.Visibility = Visibility.Hidden;
        }

        public CuppingMessageBox(int type)
        {
            InitializeComponent();
            // Only type 1 switches to the yes/no layout; any other value leaves both panels as the
            // markup declares them.
            if (type == 1) 
            {
                this.largeOK.Visibility = Visibility.Hidden;
                this.yesNoStack.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Shows the specified message.
        /// </summary>
        /// <param name="msg">Message.</param>
        public static void Show(String msg)
        {
            cuppingMessageBox = new CuppingMessageBox();
            cuppingMessageBox.msgName.Text = msg;

            cuppingMessageBox.ShowDialog();
        }

        public static bool? Show(string msg, int type)
        {
            cuppingMessageBox = new CuppingMessageBox(type);
            cuppingMessageBox.msgName.Text = msg;

            return cuppingMessageBox.ShowDialog();
        }

        /// <summary>
        /// Closes without setting DialogResult, so ShowDialog reports false.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void CancelCloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// OK is the only path that makes Show(msg, type) return true.
        /// </summary>
        private void OKCloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
    }
}
