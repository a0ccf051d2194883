/*
 * Maps a transfer status name to Chinese display text. The value's ToString result is matched
 * exactly, so an enum value works as long as its names match these cases. "None" and "Unknown" map
 * to the same text. Blank text and unlisted names give an empty string, and ConvertBack throws
 * NotSupportedException.
 */
using System;
using Windows.UI.Xaml.Data;

namespace VelveNix.View.Behavior
{
    public class TransferStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // A null value throws NullReferenceException here, before the blank check below can
            // apply.
            string transferStatus = value.ToString();

            string transferStatusString = "";
            // This skips the switch for text that is empty or only whitespace, leaving the empty
            // default.
            if (!string.IsNullOrWhiteSpace(transferStatus))
            {
                // Matching is case-sensitive, so "completed" matches no case and the result stays
                // "".
                switch (transferStatus)
                {
                    case "Completed":
                        transferStatusString = "完成离线";
                        break;
                    case "None":
                        transferStatusString = "离线失败";
                        break;
                    case "Paused":
                        transferStatusString = "已暂停";
                        break;
                    case "Transferring":
                        transferStatusString = "离线中";
                        break;
                    case "Unknown":
                        transferStatusString = "离线失败";
                        break;
                    case "Waiting":
                        transferStatusString = "等待中...";
                        break;
                    case "WaitingForExternalPower":
                        transferStatusString = "等待外部电源接入";
                        break;
                    case "WaitingForExternalPowerDueToBatterySaverMode":
                        transferStatusString = "等待外部电源接入以关闭节电模式";
                        break;
                    case "WaitingForNoneVoiceBlockingNetwork":
                        transferStatusString = "等待网络无声提示";
                        break;
                    case "WaitingForWiFi":
                        transferStatusString = "等待wifi接入";
                        break;
                }
            }


            return transferStatusString;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }
}
