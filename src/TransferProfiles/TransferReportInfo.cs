using System;

namespace TransferProfiles
{
    /// <summary>
    /// Instances are serialized by field, and auto-property backing fields take their names from
    /// the properties, so renaming a property breaks reports already saved.
    /// </summary>
    [Serializable]
    public class TransferReportInfo
    {
        /// <summary>
        /// Creation date time of the report.
        /// </summary>
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Report file path.
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Report file location.
        /// </summary>
        public TransferReportLocation LocationNew { get; set; }

        /// <summary>
        /// Profile name, under which report was created.
        /// </summary>
        public string ProfileName { get; set; }

        /// <summary>
        /// Report HTML string.
        /// </summary>
        public string Report { get; set; }

        /// <summary>
        /// Indicates whether this report was never saved in a file.
        /// </summary>
        public bool IsFailedToSave { get; set; }

        /// <summary>
        /// Failure reason if report was save unsuccessfully.
        /// </summary>
        public string FailureReason { get; set; }
        public string ProfileGuid { get; set; }
        public string ReportFileFullPath { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransferReportInfo"/> class.
        /// </summary>
        public TransferReportInfo()
        {
            // A new report has an empty path, not null, until one is assigned.
            ReportFileFullPath = string.Empty;
        }
    }
}
