/*
 * Defines a page that hands out its message TextBlock so callers can set the text a dialog shows,
 * plus a command that runs a given action. RelayCommand always reports that it can execute and
 * never raises CanExecuteChanged, so controls bound to it stay enabled.
 */
using System.Windows.Input;
using Windows.Graphics;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Windows.UI;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Input;
using WinRT;

namespace Launcher
{
    public sealed partial class LinkContentDialog : Page
    {
        /// <summary>
        /// LinkContentDialog
        /// </summary>
        public LinkContentDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// GetTextBlock メソッド
        /// </summary>
        /// <returns>コンテンツダイアログに表示するテキスト</returns>
        public TextBlock GetTextBlock()
        {
            // Returns the TextBlock named MessageText in the page's XAML, so callers can fill in
            // its text directly.
            return MessageText;
        }
    }

    public sealed class RelayCommand : ICommand
    {
        private readonly Action _action;

        public RelayCommand(Action action)
        {
            _action = action;
        }

        public bool CanExecute(object? parameter)
        {
            return true;
        }

        public void Execute(object? parameter)
        {
            // Ignores the parameter and runs the action given to the constructor.
            _action.Invoke();
        }

        public event EventHandler? CanExecuteChanged;

    }
}
