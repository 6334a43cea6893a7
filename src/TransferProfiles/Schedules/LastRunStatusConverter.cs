/*
 * Turns a LastRunStatus into display text for WPF bindings and parses such text back into the
 * enum. Convert delegates to ConvertEnumToString, which maps each status to a localized string
 * from Strings. Binding back through ConvertBack is not supported; ConvertStringToEnum is called
 * directly instead and accepts either the fixed English names or the localized texts.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using TransferProfiles.StringResources;

namespace TransferProfiles.Schedules
{
    /// <summary>
    /// Use to convert the LastRunStatus from enum to string and vice versa
    /// </summary>
    public class LastRunStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value throws NullReferenceException on unboxing, and any other type throws
            // InvalidCastException.
            return ConvertEnumToString((LastRunStatus) value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public static string ConvertEnumToString(LastRunStatus lastRunStatus)
        {
            switch (lastRunStatus)
            {
                // Empty maps to an empty string, so the cell shows nothing.
                case LastRunStatus.Empty:
                    return string.Empty;
                case LastRunStatus.Running:
                    return Strings.Running;
                case LastRunStatus.Completed:
                    return Strings.Completed;
                case LastRunStatus.StoppedManually:
                    return Strings.StoppedManually;
                case LastRunStatus.ApplicationClosedByWindows:
                    return Strings.ApplicationClosedByWindows;
                case LastRunStatus.MonitoringSkipped:
                    return Strings.MonitoringSkippedStatusMsg;
                case LastRunStatus.SkippedTransferInProgress:
                    return Strings.SkippedPreviousTransferWasInProgress;

                default:
                    // Any value without a case, such as LastRunStatus.None, lands here and throws.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public static LastRunStatus ConvertStringToEnum(string lastRunStatus)
        {
            // A null argument throws NullReferenceException here, since Equals is called on it.
            if (lastRunStatus.Equals(string.Empty))
            {
                return LastRunStatus.Empty;
            }

            // Each check accepts both the enum name and the text for the current UI culture, so
            // "Running" parses even when the interface shows a translated word.
            if (lastRunStatus.Equals("Running") || lastRunStatus.Equals(Strings.Running))
            {
                return LastRunStatus.Running;
            }

            if (lastRunStatus.Equals("Completed") || lastRunStatus.Equals(Strings.Completed))
            {
                return LastRunStatus.Completed;
            }

            if (lastRunStatus.Equals("StoppedManually") || lastRunStatus.Equals(Strings.StoppedManually))
            {
                return LastRunStatus.StoppedManually;
            }

            if (lastRunStatus.Equals("ApplicationClosedByWindows") || lastRunStatus.Equals(Strings.ApplicationClosedByWindows))
            {
                return LastRunStatus.ApplicationClosedByWindows;
            }

            // The two skipped states match on a substring, so longer messages containing the
            // phrase still parse. This check runs first, so text containing both phrases becomes
            // MonitoringSkipped.
            if (lastRunStatus.Contains("Monitoring skipped") || lastRunStatus.Equals(Strings.MonitoringSkippedStatusMsg))
            {
                return LastRunStatus.MonitoringSkipped;
            }

            if (lastRunStatus.Contains("skipped and will try again later") || lastRunStatus.Equals(Strings.SkippedPreviousTransferWasInProgress))
            {
                return LastRunStatus.SkippedTransferInProgress;
            }

            // Unrecognised text yields None rather than throwing; note that None cannot be turned
            // back into text by ConvertEnumToString.
            return LastRunStatus.None;
        }
    }
}
