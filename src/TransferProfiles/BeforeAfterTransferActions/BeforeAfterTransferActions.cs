namespace TransferProfiles.BeforeAfterTransferActions
{
    using System;
    using System.Diagnostics;
    using SettingsContract;

    public enum Action
    {
        None = 0,
        RunProgram = 1,
        TurnOffComputer = 2,
        CloseApplication = 3,
    }

    public enum Phase
    {
        None = 0,
        Before = 1,
        After = 2,
    }

    public interface IActionToPerform : ISettings, ICloneable, IEquatable<ISettings>
    {
        string Guid { get; }

        Action Action { get; }

        Phase Phase { get; }

        IRunProgramSettings RunProgramSettings { get; }

        string GetActionDetails();

        string GetActionPhase();
    }

    public interface IRunProgramSettings : ISettings, ICloneable, IEquatable<ISettings>
    {
        string ProgramFullPath { get; set; }

        string Parameter { get; set; }

        string StartProgramInPath { get; set; }

        ProcessWindowStyle ProgramWindowStyle { get; set; }

        bool DoNotLaunchAgain { get; set; }
    }
}
