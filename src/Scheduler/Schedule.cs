namespace Scheduler
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// The privileges that a task runs with.
    /// </summary>
    public enum TaskRunLevel
    {
        /// <summary>
        /// The privileges of a limited user account.
        /// </summary>
        LUA = 0,

        /// <summary>
        /// The highest privileges of the user.
        /// </summary>
        Highest = 1,
    }

    /// <summary>
    /// A time or event that starts a schedule's task.
    /// </summary>
    [Serializable]
    public class Trigger
    {
    }

    /// <summary>
    /// The settings of a task for the Windows Task Scheduler, saved with the profile that holds it.
    /// It registers nothing with the Task Scheduler itself.
    /// </summary>
    [Serializable]
    public abstract class Schedule : ISerializable
    {
        /// <summary>
        /// Starts every string empty, so a new instance never hands GetObjectData a null password
        /// to encode.
        /// </summary>
        protected Schedule()
        {
            TaskName = Name = Description = UserName = Password = string.Empty;
            Triggers = new List<Trigger>();
        }

        /// <summary>
        /// Reads back the keys that GetObjectData writes, so the names on both sides must stay in
        /// step. Derived schedules must chain to this constructor.
        /// </summary>
        protected Schedule(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            TaskName = info.GetString("TaskName");
            Name = info.GetString("Name");
            Description = info.GetString("Description");
            Enabled = info.GetBoolean("Enabled");
            RunLevel = (TaskRunLevel)info.GetValue("RunLevel", typeof(TaskRunLevel));
            RunIfComputerIsOnACPower = info.GetBoolean("RunIfComputerIsOnACPower");
            WakeComputerToRun = info.GetBoolean("WakeComputerToRun");
            RunEvenIfNotLoggedOn = info.GetBoolean("RunEvenIfNotLoggedOn");
            UserName = info.GetString("UserName");
            // The password is saved encrypted for the current user; a string is a password saved before it was encrypted.
            var password = info.GetValue("Password", typeof(object));
            // The bytes were protected for the current Windows user. A file loaded under another
            // account cannot be decrypted here, and the call throws.
            Password = password as string ?? Encoding.UTF8.GetString(ProtectedData.Unprotect((byte[])password, null, DataProtectionScope.CurrentUser));
            Triggers = (List<Trigger>)info.GetValue("Triggers", typeof(List<Trigger>));
        }

        public abstract string ProductShortName { get; }

        public abstract string ProductLongName { get; }

        public string TaskName { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool Enabled { get; set; }

        public TaskRunLevel RunLevel { get; set; }

        public bool RunIfComputerIsOnACPower { get; set; }

        public bool WakeComputerToRun { get; set; }

        public bool RunEvenIfNotLoggedOn { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public List<Trigger> Triggers { get; private set; }

        /// <summary>
        /// Derived schedules that add values must override this, call the base, and read those
        /// values back in their own deserialization constructor.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("TaskName", TaskName);
            info.AddValue("Name", Name);
            info.AddValue("Description", Description);
            info.AddValue("Enabled", Enabled);
            info.AddValue("RunLevel", RunLevel);
            info.AddValue("RunIfComputerIsOnACPower", RunIfComputerIsOnACPower);
            info.AddValue("WakeComputerToRun", WakeComputerToRun);
            info.AddValue("RunEvenIfNotLoggedOn", RunEvenIfNotLoggedOn);
            info.AddValue("UserName", UserName);
            // No extra entropy is used, matching the null passed to Unprotect when loading.
            info.AddValue("Password", ProtectedData.Protect(Encoding.UTF8.GetBytes(Password), null, DataProtectionScope.CurrentUser));
            info.AddValue("Triggers", Triggers);
        }
    }
}
