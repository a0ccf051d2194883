/*
 * Wraps one shared MessageDialog in awaitable Show calls that return a MessageBoxResult. Each Show
 * first runs an InitMessageBox overload to reset the text, title, commands and result, then awaits
 * ShowAsync. The chosen command's handler writes its mapped value to the static _result, which
 * Show returns once the await completes.
 */
using System;
using System.Threading.Tasks;
using Windows.UI.Popups;

namespace BrareRo.Controls
{
    public class MessageBox
    {
        /// <summary>
        /// One dialog instance is shared by every call, and each Init resets its content, title,
        /// commands and result.
        /// </summary>
        static MessageDialog _msg;
        /// <summary>
        /// Result of the latest dialog. CommandInvokedHandler writes it and Show reads it after
        /// ShowAsync finishes.
        /// </summary>
        static MessageBoxResult _result;

        /// <summary>
        /// Adds no commands, so nothing routes to CommandInvokedHandler and this form's Show
        /// returns None.
        /// </summary>
        static void InitMessageBox(string messageBoxText)
        {
            if (_msg == null)
            {
                _msg = new MessageDialog(messageBoxText);
            }
            _msg.Content = messageBoxText;
            _msg.Title = string.Empty;
            _msg.Commands.Clear();
            _result = MessageBoxResult.None;
        }
        static void InitMessageBox(string messageBoxText, string caption, MessageBoxButton button)
        {
            if (_msg == null)
            {
                _msg = new MessageDialog(messageBoxText, caption);
            }
            _msg.Content = messageBoxText;
            _msg.Title = caption;
            _msg.Commands.Clear();
            // A dialog left without a command (e.g. by the back key) answers None.
            _result = MessageBoxResult.None;
            // Only OKCancel and OfflineExit add buttons. Any other MessageBoxButton value leaves
            // the command list empty and yields None, as with the one-argument form.
            if (button == MessageBoxButton.OKCancel)
            {
                _msg.Commands.Add(new UICommand("确定", CommandInvokedHandler, "ok"));
                _msg.Commands.Add(new UICommand("取消", CommandInvokedHandler, "cancel"));
            }
            else if (button == MessageBoxButton.OfflineExit)
            {
                _msg.Commands.Add(new UICommand("退出", CommandInvokedHandler, "exit"));
                _msg.Commands.Add(new UICommand("离线观看", CommandInvokedHandler, "offline"));
            }
        }
        static void CommandInvokedHandler(IUICommand command)
        {
            // Ids are compared as strings, and an id outside the four known ones leaves _result at
            // None.
            if ((command.Id as string) == "ok")
            {
                _result = MessageBoxResult.OK;
            }
            else if ((command.Id as string) == "cancel")
            {
                _result = MessageBoxResult.Cancel;
            }
            else if ((command.Id as string) == "offline")
            {
                _result = MessageBoxResult.Offline;
            }
            else if ((command.Id as string) == "exit")
            {
                _result = MessageBoxResult.Exit;
            }
        }

        public static async Task<MessageBoxResult> Show(string messageBoxText)
        {
            InitMessageBox(messageBoxText);
            await _msg.ShowAsync();
            return _result;
        }

        public static async Task<MessageBoxResult> Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            InitMessageBox(messageBoxText, caption, button);
            await _msg.ShowAsync();
            return _result;
        }
    }
}
